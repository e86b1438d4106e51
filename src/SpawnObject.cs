/*
 * On Start, creates one copy of Objec at this object's position.
 */
using UnityEngine;

public class SpawnObject : MonoBehaviour {

	
	Vector3 startPosition;
	public GameObject Objec;
	public float MoveSpeed = 1f;
	public float moveDistance = 4f;
	// Use this for initialization
	void Start () {
		
		startPosition = transform.position;
		
		// Instantiate gives a top-level copy, so it does not move with this object.
		GameObject AI = (GameObject)Instantiate (Objec);
		AI.transform.position = transform.position;
	}
	
	void Update () {
	}
}
