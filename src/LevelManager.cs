/*
 * Drives one level button on the level select screen, using PlayerPrefs for unlocks, completion
 * and coins. Start works out whether the level is open and what to show, and OnMouseDown either
 * loads the level or buys it with coins.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public int LevelNumber;
	public TextMesh LevelNumberText;
	public TextMesh CompleteProggras;
	
	public GameObject LockedIcon;
	int price;

	int x=1;
	public bool locked=true;
	// Use this for initialization
	void Start () {
		// Cost grows with the level, e.g. level 3 costs 330 coins.
		price = LevelNumber*110;
	
		LevelNumberText.text=LevelNumber.ToString();
		CompleteProggras.text="0%";
		
		// Level 1 is always open; others open once key "level"+N exists.
		if(PlayerPrefs.HasKey("level"+LevelNumber.ToString())||LevelNumber==1){
			locked=false;
			if(PlayerPrefs.HasKey("levelscore"+LevelNumber.ToString())){
				CompleteProggras.text=PlayerPrefs.GetFloat("Complete"+LevelNumber.ToString()).ToString()+"%";
			}
		}
		
		if(!locked){
			LockedIcon.SetActive(false);
		}
	}
	
	void OnMouseDown () {
		if(!locked && LevelNumber>1){
			Application.LoadLevel(LevelNumber);
			PlayerPrefs.SetInt("lastlevel",LevelNumber);
		}
		if(LevelNumber==1){
			Application.LoadLevel(LevelNumber);
			PlayerPrefs.SetInt("lastlevel",LevelNumber);
		}
		// Buying needs strictly more coins than the price, so exactly 330 coins cannot buy level
		// 3.
		if(locked&&PlayerPrefs.GetInt("Coins")>price){
			locked=false;
			PlayerPrefs.SetString("level"+LevelNumber.ToString(),"level"+LevelNumber.ToString());
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")-price);
			PlayerPrefs.SetInt("lastlevel",LevelNumber);
			Application.LoadLevel(LevelNumber);
		}
	
	}
}
