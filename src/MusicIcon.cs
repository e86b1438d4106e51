/*
 * Keeps the Music and Sound buttons' colors in line with the saved PlayerPrefs values: white for
 * On, gray for Off. In the Main scene this runs every frame; in other scenes only while
 * Pause.Paused is true.
 */
using UnityEngine;

public class MusicIcon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// In Main, clicks flip the saved value through HeartBehav, and this pass repaints the
		// button to match.
		if(Application.loadedLevelName == "Main"){
			if(transform.name == "Music"){
				if(PlayerPrefs.GetString("Music") == null){
					transform.renderer.material.color = Color.white;
					PlayerPrefs.SetString("Music","On");
				}
				if(PlayerPrefs.GetString("Music") == "On"){
					transform.renderer.material.color = Color.white;
				}
				else if(PlayerPrefs.GetString("Music") == "Off"){
					transform.renderer.material.color = Color.gray;
				}
			}
			if(transform.name == "Sound"){
				if(PlayerPrefs.GetString("Sound") == null){
					transform.renderer.material.color = Color.white;
				}
				if(PlayerPrefs.GetString("Sound") == "On"){
					transform.renderer.material.color = Color.white;
				}
				else if(PlayerPrefs.GetString("Sound") == "Off"){
					transform.renderer.material.color = Color.gray;
				}
			}
		}
		// Outside Main, MainIcons clicks recolor the button directly, so this pass only re-syncs
		// it while paused.
		if(Application.loadedLevelName != "Main"){
			if(Pause.Paused){
		if(transform.name == "Music"){
				if(PlayerPrefs.GetString("Music") == null){
					transform.renderer.material.color = Color.white;
				}
				if(PlayerPrefs.GetString("Music") == "On"){
					transform.renderer.material.color = Color.white;
				}
				else if(PlayerPrefs.GetString("Music") == "Off"){
					transform.renderer.material.color = Color.gray;
				}
			}
			if(transform.name == "Sound"){
				if(PlayerPrefs.GetString("Sound") == null){
					transform.renderer.material.color = Color.white;
				}
				if(PlayerPrefs.GetString("Sound") == "On"){
					transform.renderer.material.color = Color.white;
				}
				else if(PlayerPrefs.GetString("Sound") == "Off"){
					transform.renderer.material.color = Color.gray;
				}
			}
			}
		}
	}
}
