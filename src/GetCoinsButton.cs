using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows an ad once ShowAdsBut's "morecoin" button asks for one, and adds AdCoins to the saved
/// coins when it was watched to the end.
/// </summary>
public class GetCoinsButton : MonoBehaviour {
	public static bool readyToshow;
	public int AdCoins = 100;

	void Awake () {
		readyToshow = Advertisement.IsReady();
	}

	void Update () {
		if (ShowAdsBut.ShowAdss) {
			ShowAdsBut.ShowAdss = false;
			Advertisement.Show(AdShown);
		}
	}

	void AdShown (ShowResult result) {
		if (result == ShowResult.Finished) {
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + AdCoins);
		}
	}
}
