/*
 * Shown only when GetCoinsButton.readyToshow; a click on "morecoin" sets the static ShowAdss
 * request and hides the button.
 */
using UnityEngine;

public class ShowAdsBut : MonoBehaviour {

	public static bool ShowAdss=false;

	void Start () {
		gameObject.SetActive(GetCoinsButton.readyToshow);
	}
	
	void Update () {
	
	}
	void OnMouseDown(){

		if(transform.name=="morecoin"){
			ShowAdss=true;
			gameObject.SetActive(false);
		}
	}
}
