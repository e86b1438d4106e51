using UnityEngine;

public class MusicInOtherScene : MonoBehaviour {
	/// <summary>
	/// Per-instance flag, separate from Music.MusicOn and not read from saved settings.
	/// </summary>
	public bool MusicOn=true;
	void Awake () {
		// Kept alive across scene loads, so music keeps playing between scenes.
		DontDestroyOnLoad(gameObject);
		GameObject g = GameObject.Find("Music1");
		// Back in its own scene, the copy kept from before plays on and this one goes.
		if(g!=null && g!=gameObject){
			Destroy(gameObject);
		}
	}
	// Use this for initialization
	
	void Start () {
		
		if(audio!=null && MusicOn){
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!MusicOn){
			return;
		}
		// Follows Pause.Paused; Update assumes an AudioSource is attached.
		if(audio.isPlaying && Pause.Paused){
			audio.Pause();
		}
		
		if(!audio.isPlaying && !Pause.Paused){
			audio.Play();
		}
	}
}
