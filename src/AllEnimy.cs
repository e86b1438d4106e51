using UnityEngine;

/// <summary>
/// Counts the objects tagged "enimy" left in the level.
/// </summary>
public class AllEnimy : MonoBehaviour {
	public static int EnimyCount;

	void Start () {
		Update();
	}

	void Update () {
		EnimyCount = GameObject.FindGameObjectsWithTag("enimy").Length;
	}
}
