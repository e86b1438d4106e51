/*
 * Pulses the object's scale: a coroutine adds or subtracts GrowSpeed on x and y every 0.03
 * seconds, and Update flips the shared GoUp flag once x leaves the MinSize to MaxSize band, so
 * each turn can overshoot by one step.
 */
using UnityEngine;
using System.Collections;

public class DancingObject : MonoBehaviour {
	public bool StopDance = false;
	public float MaxSize = 2f;
	public float MinSize = 0.2f;
	public float GrowSpeed = 0.1f;
	bool GoUp = true;
	// Use this for initialization
	void Start () {
		StartCoroutine(DanceObj());
	}
	
	// Update is called once per frame
	void Update () {
	if(transform.localScale.x > MaxSize){
			GoUp = false;
		}
		if(transform.localScale.x < MinSize){
			GoUp = true;
		}
	}
	IEnumerator DanceObj(){
		// Once StopDance is seen true the loop ends for good; setting it back to false does not
		// restart the dance.
		while(!StopDance){
			if(GoUp){
				transform.localScale = new Vector3(transform.localScale.x + GrowSpeed,transform.localScale.y + GrowSpeed,0);
			}
			if(!GoUp){
				transform.localScale = new Vector3(transform.localScale.x - GrowSpeed,transform.localScale.y - GrowSpeed,0);
			}
			yield return new WaitForSeconds(0.03f);
		}
	}
}
