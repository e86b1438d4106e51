/*
 * Handles menu buttons by transform name: a click loads a scene, plays the clip, spends coins,
 * toggles the static Pause.Paused flag, or flips the Music and Sound settings in both PlayerPrefs
 * and the static Music flags. Update animates buttons from that shared state: Option, OptionDrag
 * and RestoreGame spin while paused, and Spain spins after purchase until a random level loads.
 * ClickBehav grows and fades a copy of the RestoreGame button, and HeartBehav pulses the Music or
 * Sound button in the Main scene and flips its setting at the peak.
 */
using UnityEngine;
using System.Collections;

public class MainIcons : MonoBehaviour {
	public GameObject effct;
	float rotation;
	float angle;
	GameObject iconClone;
	/// <summary>
	/// Growth added so far by HeartBehav; it climbs to max_size, then falls back as the negative
	/// step is added.
	/// </summary>
	float Current_Grow; 
	Vector3 Current_size;
	bool Heart_Active;
	bool StartHeart;
	public float max_size = 3;
	public float Grow_speed = 0.1f;

	// Use this for initialization
	void Start () {
		// The starting scale is the size HeartBehav shrinks back to.
		Current_size = transform.localScale;
	}

	void OnMouseDown(){
		if(transform.name == "Story"){
			if(Music.SoundOn && audio != null){
			audio.PlayOneShot(audio.clip);
			}
			Application.LoadLevel("Story");
		}
		if(transform.name == "Spain"){
			// Costs 1500 coins; once Heart_Active is set, later clicks do not charge again while
			// the spin runs.
			if(!Heart_Active && PlayerPrefs.GetInt("Coins")>1500){
				PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")-1500);
				Heart_Active = true;
				Instantiate(effct,transform.position,transform.localRotation);
				if(Music.SoundOn && audio != null){
					audio.PlayOneShot(audio.clip);
				}
			}
		}
		if(transform.name == "Information"){
			Application.LoadLevel("create");
			if(Music.SoundOn && audio != null){
					audio.PlayOneShot(audio.clip);
			}
		}
		if(transform.name == "ChooseLevel"){
			Application.LoadLevel("ChaptersManager");
			if(Music.SoundOn && audio != null){
					audio.PlayOneShot(audio.clip);
			}
		}
		if(transform.name == "KeepGoing"){
			// GetInt gives 0 for a missing key, so HasKey decides, and with no saved level scene 1
			// loads.
			int lastLevel = PlayerPrefs.GetInt("lastlevel");
			if(!PlayerPrefs.HasKey("lastlevel")){
				Application.LoadLevel("1");
			}
			else{
				Application.LoadLevel(lastLevel.ToString());
			}
			if(Music.SoundOn && audio != null){
					audio.PlayOneShot(audio.clip);
			}
		}
		if(transform.name == "NextLevel"){
			if(Music.SoundOn){
				audio.PlayOneShot(audio.clip);
			}
			Application.LoadLevel("1");
			PlayerPrefs.SetString("endstory","yes");
		}
		if(transform.name == "Quas"){
			if(Music.SoundOn){
				audio.PlayOneShot(audio.clip);
			}
			Application.LoadLevel("howtoplay");
		}
		if(transform.name == "Option"){
			if(Music.SoundOn){
				audio.PlayOneShot(audio.clip);
			}
			if(!Pause.Paused){
				Pause.Paused = true;
			}
			else if(Pause.Paused){
				Pause.Paused = false;
			}
		}
		if(transform.name == "OptionDrag"){
			if(Music.SoundOn){
				audio.PlayOneShot(audio.clip);
			}
			Application.LoadLevel("OptionScreen");
		}
		if(transform.name == "RestoreGame"){
			if(Music.SoundOn){
				audio.PlayOneShot(audio.clip);
			}
			// Allows one Restore panel at a time by looking for the instantiated copy's default
			// "(Clone)" name.
			if(GameObject.Find("Restore(Clone)") == null){
				// The copy is the ghost ClickBehav animates; its sorting order is set to 1.
				iconClone = Instantiate(gameObject) as GameObject;
				iconClone.renderer.sortingOrder = 1;
				StartCoroutine(ClickBehav());
				Instantiate(Resources.Load("Restore"));
			}
		}
		if(transform.name == "go"){
			Instantiate(effct,transform.position,transform.localRotation);
			// Wipes every saved key, coins and settings included, then removes the parent panel.
			PlayerPrefs.DeleteAll();
			Destroy(transform.parent.gameObject);
		}
		if(transform.name == "close"){
			Instantiate(effct,transform.position,transform.localRotation);
			DestroyObject(transform.parent.gameObject);
		}
		if(transform.name == "Music" || transform.name == "Sound"){
			if(Music.SoundOn){
				audio.PlayOneShot(audio.clip);
			}
			// In the Main scene the setting flips at the peak of the HeartBehav pulse; elsewhere
			// it flips at once.
			if(Application.loadedLevelName == "Main"){
				StartCoroutine(HeartBehav());
			}
			else if(Application.loadedLevelName != "Main"){
				// The color is the state: white means on, gray off; any other color leaves the
				// setting unchanged.
				if(transform.renderer.material.color == Color.white){
					transform.renderer.material.color = Color.gray;
					if(transform.name == "Music"){
						PlayerPrefs.SetString("Music","Off");
						Music.MusicOn = false;
					}
					if(transform.name == "Sound"){
						PlayerPrefs.SetString("Sound","Off");
						Music.SoundOn = false;
					}
				}
				else if(transform.renderer.material.color == Color.gray){
					transform.renderer.material.color = Color.white;
					if(transform.name == "Music"){
						PlayerPrefs.SetString("Music","On");
						Music.MusicOn = true;
					}
					if(transform.name == "Sound"){
						PlayerPrefs.SetString("Sound","On");
						Music.SoundOn = true;
					}
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if(transform.name == "Option" && Pause.Paused){
			transform.Rotate(0,0,1);
		}
		if(transform.name == "OptionDrag" && Pause.Paused){
			transform.Rotate(0,0,1);
		}
		if(transform.name == "RestoreGame" && Pause.Paused){
			transform.Rotate(0,0,-1);
		}
		if(transform.name == "Spain" && Heart_Active){
			transform.Rotate(0,0,-6);
			rotation-=6;
			// At 6 degrees a frame about 167 frames pass; the int Random.Range excludes its upper
			// bound, so a scene named 1 to 71 loads.
			if(rotation <= -1000){
				Application.LoadLevel(Random.Range(1,72).ToString());
			}
		}
		// Black below the 1500 price, white above it.
		if(transform.name == "Spain"){
			if(PlayerPrefs.GetInt("Coins")<1500){
			transform.renderer.material.color = Color.black;	
			}
			if(PlayerPrefs.GetInt("Coins")>1500){
				transform.renderer.material.color = Color.white;	
			}
		}
	}

	IEnumerator ClickBehav(){
		// Each 0.01 second step moves the copy 0.1 toward the origin, grows it by 0.03, turns it
		// 10 degrees and lowers alpha by 0.007; from an x scale of 1 it reaches 3.2 in about 74
		// steps.
		while(iconClone.transform.localScale.x < 3.2f){
			iconClone.transform.position = Vector3.MoveTowards(iconClone.transform.position,new Vector3(0,0,0),0.1f);
			// The copy needs a Rigidbody2D; kinematic keeps physics from moving it while the loop
			// sets its position.
			iconClone.transform.rigidbody2D.isKinematic = true;
			angle-=10;
			Vector3 Newscale = iconClone.transform.localScale;
			iconClone.transform.localScale = new Vector3(Newscale.x + 0.03f,Newscale.y + 0.03f,0);
			iconClone.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
			iconClone.transform.renderer.material.color = new Color(iconClone.transform.renderer.material.color.r,iconClone.transform.renderer.material.color.g,iconClone.transform.renderer.material.color.b,iconClone.transform.renderer.material.color.a - 0.007f);
			yield return new WaitForSeconds(0.01f);
		}
		if(iconClone.transform.localScale.x >= 3.2f){
			Destroy(iconClone);
		}
	}

	IEnumerator HeartBehav(){
		// Runs while growing, then after the peak until the x scale is back to the starting size.
		while(!Heart_Active || Current_size.x < transform.localScale.x){
			Vector3 Newsize = transform.localScale;
			transform.localScale = new Vector3(Newsize.x + Grow_speed,Newsize.y + Grow_speed,0);
			Current_Grow+=Grow_speed;
			// Example: max_size 3 and Grow_speed 0.1 peak after about 30 steps, then the negative
			// step shrinks the button back.
			if(Current_Grow >=max_size){
				Heart_Active = true;
				Grow_speed*=-1;
						if(transform.renderer.material.color == Color.white){
					transform.renderer.material.color = Color.gray;
					if(transform.name == "Music"){
						PlayerPrefs.SetString("Music","Off");
						Music.MusicOn = false;
					}
					if(transform.name == "Sound"){
						PlayerPrefs.SetString("Sound","Off");
						Music.SoundOn = false;
					}
				}
				else if(transform.renderer.material.color == Color.gray){
					transform.renderer.material.color = Color.white;
					if(transform.name == "Music"){
						PlayerPrefs.SetString("Music","On");
						Music.MusicOn = true;
					}
					if(transform.name == "Sound"){
						PlayerPrefs.SetString("Sound","On");
						Music.SoundOn = true;
					}
				}
			}
			yield return new WaitForSeconds(0.01f);
		}
		// Resetting both lets the next click run the same pulse from the start.
		Heart_Active = false;
		Grow_speed*=-1;
	}
	}
