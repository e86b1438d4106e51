/*
 * Drives a chapter button: Start decides from PlayerPrefs whether the chapter is open and shows
 * its price, and a click loads the scene named Levelname or buys it with coins.
 */
using UnityEngine;

public class MoveToLevel : MonoBehaviour {
	public string Levelname;
	public GameObject lockedicon;
	public TextMesh text;
	public int chapternumber=1;

	public bool locked=true;
	public int price=100;
	// Use this for initialization
	void Start () {
		
		if(Levelname=="c1"){
			locked=false;
			transform.rigidbody2D.isKinematic=false;
			
		}
		
		// A chapter also counts as open once its first level is unlocked, e.g. chapternumber 2
		// checks "level13".
		if(PlayerPrefs.HasKey("chapter"+Levelname)|| PlayerPrefs.HasKey("level"+((chapternumber-1)*12+1).ToString())){
			locked=false;

		}
		
		if(!locked){
			if(lockedicon!=null)
			lockedicon.SetActive(false);
			transform.rigidbody2D.isKinematic=false;
		}

		// Replaces the Inspector price, e.g. chapter 2 costs 30000.
		price=chapternumber*15000;
		if(text!=null){
			text.text=price.ToString();
		}

	}
	
	void OnMouseDown () {
		if(!locked){
			Application.LoadLevel(Levelname);
			
		}
		
		// Needs strictly more coins than the price.
		if(locked&&PlayerPrefs.GetInt("Coins")>price){
			locked=false;
			PlayerPrefs.SetString("chapter"+Levelname,"level"+Levelname);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")-price);
			Application.LoadLevel(Levelname);
			
		}
	
	}
}
