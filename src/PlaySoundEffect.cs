/*
 * Plays this object's sound effect on hard enough collisions, or once when another script sets
 * allowWhetCreat.
 */
using UnityEngine;

public class PlaySoundEffect : MonoBehaviour {

	public bool objectIsDrag;
	public AudioClip soundEffect;
	Vector2 preVelocity;
	public float Valu=0.005f;
	public bool allowWhetCreat=false;
	
	public string CollideTagName="Ground";
	
	void Start () {
	
	}
	
	void Update () {
		if (Drag.DragEnd) {
			objectIsDrag = false;
		}
		if(Music.SoundOn&&allowWhetCreat){

			// allowWhetCreat is a one-time request, cleared after playing.
			audio.PlayOneShot(soundEffect);
		
			allowWhetCreat=false;
		}
	}
	
	void OnCollisionEnter2D(Collision2D objectYouCollidedWith)
	
	{
		if(!Music.SoundOn){
			return;
		}
		// Volume scales with impact speed, e.g. 10 × 0.005 = 0.05.
		float volume=(objectYouCollidedWith.relativeVelocity).magnitude*Valu;
	
		if(transform.name=="Boom"||transform.name=="Boom(Clone)"){
			audio.PlayOneShot(soundEffect,volume);
			return;
		}

		

		// Needs strictly more than 0.04, so speed 8 gives 0.04 and stays silent; Boom objects skip
		// this check.
		if(volume>0.04f){
			if (objectYouCollidedWith.transform.tag == CollideTagName&& ! objectIsDrag || objectYouCollidedWith.transform.tag == "Shape" && ! objectIsDrag) {
				if(!Music.SoundOn){
					return;
				}
				audio.PlayOneShot(soundEffect,volume);
			}
		}
		
	}
}
