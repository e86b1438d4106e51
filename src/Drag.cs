using UnityEngine;

/// <summary>
/// Counts the drags made in this level from DragTransform's held count, and tells whether no shape
/// is held.
/// </summary>
public class Drag : MonoBehaviour {
	public static int DragCounter;
	public static bool DragEnd;
	int heldBefore;

	void Start () {
		DragCounter = 0;
		heldBefore = 0;
		DragEnd = true;
	}

	void Update () {
		// Each rise of the held count is a shape taken with the mouse.
		if (DragTransform.DragedObjectCount > heldBefore) {
			DragCounter += DragTransform.DragedObjectCount - heldBefore;
		}
		heldBefore = DragTransform.DragedObjectCount;
		DragEnd = heldBefore == 0;
	}
}
