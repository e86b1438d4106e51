using UnityEngine;

/// <summary>
/// Destroys its object once LifeTime seconds of game time have passed.
/// </summary>
public class KillWater : MonoBehaviour {
	public float LifeTime;
	float livedTime;

	void Update () {
		livedTime += Time.deltaTime;
		if (livedTime >= LifeTime) {
			Destroy(gameObject);
		}
	}
}
