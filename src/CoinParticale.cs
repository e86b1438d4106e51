using UnityEngine;

/// <summary>
/// Removes the object once its particle system stops; it needs a ParticleSystem on the same object.
/// </summary>
public class CoinParticale : MonoBehaviour
{
    private ParticleSystem _particale;
    // Use this for initialization
    public void Start()
    {
        _particale = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    public void Update()
    {
        if (_particale.isPlaying)
        {
            return;
        }
        Destroy(gameObject);
    }
}
