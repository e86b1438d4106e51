/*
 * Handles menu buttons, choosing what to do from the clicked object's name. Pausing sets
 * Time.timeScale to 0 and the static Paused flag that the music and sound scripts read.
 */
using UnityEngine;
using System.Collections;

public class Pause : MonoBehaviour {
	public static bool Paused=false;
	int x=1;
	public Vector3 position;
	public float angle;
	
	public string MoveToScene="Main";
	void OnMouseDown () {
		if(transform.name=="Pause"){
			Time.timeScale=0;
			Paused=true;
		}
		if(transform.name=="Start"){
			Time.timeScale=1;
			Paused=false;
		}
		if(transform.name=="Restart"){
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevelName);
			
			Paused=false;
		}
		if(transform.name=="Home"){
			Time.timeScale=1;
			Application.LoadLevel("Main");
			Paused=false;
			// Clears the static flags of Timer and WinOrLose before returning to Main.
			Timer.TimOrDragEnd=false;
			WinOrLose.WinLose=false;
			Paused=false;
		}
		if(transform.name=="back"){
			if(Music.SoundOn){
				audio.PlayOneShot(audio.clip);
			}
			StartCoroutine(OtherScreen());
			
		}
		
		if(transform.name=="RestarGame"){
			// Wipes every saved preference, including coins, unlocks and sound settings.
			PlayerPrefs.DeleteAll();
			StartCoroutine(IconEffect());
			
		}
		
		
		
	}
	
	/// <summary>
	/// Slides the button 0.3 units per step toward position, then loads MoveToScene. x never
	/// changes, so the loop runs until the loaded scene replaces this object.
	/// </summary>
	IEnumerator OtherScreen  () {
	
	while(x != 0){
			transform.position=Vector3.MoveTowards(transform.position,position,0.3f);
			
			if(transform.position==position){
				Application.LoadLevel(MoveToScene);
			}
			yield return new WaitForSeconds(0.01f);
		}
}
IEnumerator IconEffect () {
	
	// From angle 0 this takes 200 steps of 5 degrees.
	while( angle > -1000){
			transform.rotation=Quaternion.Euler(new Vector3(0,0,angle));
			angle-=5f;
			yield return new WaitForSeconds(0.01f);
		}
		// Reset so a later press spins again.
		angle=0f;
		yield return null;
}
}
