using UnityEngine;

/// <summary>
/// Once the round ends, the body is handed to physics and its collider stops being a trigger.
/// </summary>
public class GravityOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(WinOrLose.WinLose){
				if(rigidbody2D.isKinematic){
					rigidbody2D.isKinematic = false;
					collider2D.isTrigger = false;
				}
		}
	}
}
