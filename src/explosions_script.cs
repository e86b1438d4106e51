using UnityEngine;

public class explosions_script : MonoBehaviour {
	//this script play bonus sound.
	// Use this for initialization
	void Start () {
		// The sound only plays when it is switched on, and the object may have no AudioSource.
		if(audio!=null && Music.SoundOn)
			audio.Play();
	}
}
