/*
 * Keeps the static MusicOn and SoundOn flags, which other scripts read, in step with the "Music"
 * and "Sound" PlayerPrefs strings and plays or pauses this object's AudioSource to match. Only
 * "On" or "Off" change a flag; any other stored value leaves it as it was.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public static bool MusicOn=true;
	public static bool SoundOn=true;
	void Awake () {
	}
	// Use this for initialization
	
	void Start () {
		if(PlayerPrefs.GetString("Music")=="On"){

			MusicOn=true;
		}
		if(PlayerPrefs.GetString("Music")=="Off"){

			MusicOn=false;
		}
		
		if(PlayerPrefs.GetString("Sound")=="On"){

			SoundOn=true;
		}
		if(PlayerPrefs.GetString("Sound")=="Off"){

			SoundOn=false;
		}
	
		if(audio!=null&&MusicOn){
			audio.Play();
		}
	}

	// Update is called once per frame
	void Update () {


		// Settings are re-read only in the Main scene or while paused.
		if(Application.loadedLevelName=="Main"||Pause.Paused){
			if(PlayerPrefs.GetString("Music")=="On"){

				MusicOn=true;
			}
			if(PlayerPrefs.GetString("Music")=="Off"){

				MusicOn=false;
			}
			
			if(PlayerPrefs.GetString("Sound")=="On"){

				SoundOn=true;
			}
			if(PlayerPrefs.GetString("Sound")=="Off"){

				SoundOn=false;
			}
		}
		
		
		
			if(audio==null){
				return;
			}
			if(!MusicOn){
			if(audio.isPlaying && audio!=null && !MusicOn){
				audio.Pause();
			}
			return;
		}
			// Outside Main, playback follows the game's pause state.
			if(Application.loadedLevelName!="Main"){
			if(audio.isPlaying && Pause.Paused && audio!=null){
				audio.Pause();
			}
			
			if(!audio.isPlaying && !Pause.Paused && audio!=null){
				audio.Play();
			}
		}
		// In Main, playback follows the music setting alone.
		if(Application.loadedLevelName=="Main"){
			if(audio.isPlaying && audio!=null&& !MusicOn){
				audio.Pause();
			}
			
			if(!audio.isPlaying && audio!=null && MusicOn){
				audio.Play();
			}
		}
	}
}
