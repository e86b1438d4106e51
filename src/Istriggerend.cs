using UnityEngine;

/// <summary>
/// A spawned item starts as a trigger to pass what it overlaps at the spawner, and turns solid once
/// that overlap ends.
/// </summary>
public class Istriggerend : MonoBehaviour {

	void Start () {
		collider2D.isTrigger = true;
	}

	void OnTriggerExit2D (Collider2D other) {
		collider2D.isTrigger = false;
	}
}
