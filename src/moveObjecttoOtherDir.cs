/*
 * Slides the object along x by speed every 0.02 seconds until moveDistance is covered, then each
 * frame stops its audio and makes the camera's Rigidbody2D dynamic.
 */
using UnityEngine;
using System.Collections;

public class moveObjecttoOtherDir : MonoBehaviour {
	float currentDistanceMoved;
	public float speed =1f;
	public float moveDistance = 5f;
	public AudioClip sound;
	float MoveSpeed;
	bool MoveAllDistance;
	public GameObject camera;
	// Use this for initialization
	void Start () {
		if(speed>0){
			MoveSpeed = speed;
		}else if(speed<0){
			MoveSpeed = speed* -1;
		}
		StartCoroutine(move());
	}
	
	// Update is called once per frame
	void Update () {
		if(MoveAllDistance){
			if(audio != null){
			audio.Stop();
			}
			camera.rigidbody2D.isKinematic = false;
		}
	}
	
	IEnumerator move()
	{
		while(!MoveAllDistance){
		// The check comes before the step, so speed 1 with distance 5 moves 6 units.
		if(currentDistanceMoved >= moveDistance){
			MoveAllDistance = true;
		}
		transform.position = new Vector3(transform.position.x + speed,transform.position.y, transform.position.z);
		currentDistanceMoved += MoveSpeed;
			yield return new WaitForSeconds(0.02f);
		}
	}
}
