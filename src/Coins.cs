using UnityEngine;

/// <summary>
/// Re-reads the saved total every frame so spending shows at once; no saved key shows 0.
/// </summary>
public class Coins : MonoBehaviour {
	public TextMesh CoinsCount; 
	// Use this for initialization
	void Start () {
		CoinsCount.text = PlayerPrefs.GetInt("Coins").ToString();
	}
	
	// Update is called once per frame
	void Update () {
		CoinsCount.text = PlayerPrefs.GetInt("Coins").ToString();
	}
}
