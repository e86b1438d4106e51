/*
 * Acts on named menu objects entering this trigger: "Start" spawns Effect and loads FirsLevel,
 * "Option" loads OptionScreen, "Music" toggles its colour.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour {

	public string FirsLevel;
	public int i;
	public GameObject Effect;

	int waiTime = 5;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.transform.name=="Start"){
			Instantiate(Effect,transform.position,transform.rotation);
			Destroy(other.gameObject);
			
			
			Application.LoadLevel(FirsLevel);
		}
		
		if(other.transform.name=="Option"){
			Destroy(other.gameObject);
			Application.LoadLevel("OptionScreen");
		}
		
		if(other.transform.name=="Music"){
			// Any colour other than white turns white, so the toggle recovers from other colours.
			if(other.renderer.material.color == Color.white){
				other.renderer.material.color=Color.gray;
			}else{
				other.renderer.material.color=Color.white;
			}
		}

	}
}
