using UnityEngine;

/// <summary>
/// Tells whether no shape is moving, from DragTransform's moving count, and how many shapes the
/// level holds.
/// </summary>
public class ChickSleep : MonoBehaviour {
	public static bool AllSleep;
	public static int ObjectsCount;

	void Start () {
		Update();
	}

	void Update () {
		AllSleep = DragTransform.movingObjectCount <= 0;
		ObjectsCount = GameObject.FindGameObjectsWithTag("Shape").Length;
	}
}
