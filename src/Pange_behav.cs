using UnityEngine;

/// <summary>
/// A shot held by a SpringJoint2D: dragged with the mouse while held, and let go on release, when
/// the joint is removed and it flies back past where it was held.
/// </summary>
public class Pange_behav : MonoBehaviour {
	public static bool SpringConected;
	public float Power = 5f;
	bool dragging;
	Vector3 startPosition;

	void Start () {
		startPosition = transform.position;
	}

	void OnMouseDown () {
		dragging = GetComponent<SpringJoint2D>() != null;
	}

	void Update () {
		if (dragging) {
			Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(mouse.x, mouse.y, transform.position.z);
		}
	}

	void OnMouseUp () {
		if (!dragging) {
			return;
		}
		dragging = false;
		rigidbody2D.isKinematic = false;
		rigidbody2D.velocity = (startPosition - transform.position) * Power;
		Destroy(GetComponent<SpringJoint2D>());
	}
}
