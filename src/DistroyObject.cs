using UnityEngine;

public class DistroyObject : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		// Once WinLose is set, every object with this script is removed and the pause is cleared.
		if (WinOrLose.WinLose == true) 
		{
			Object.DestroyObject(gameObject);
			if (Pause.Paused == true) 
			{
				Pause.Paused = false;

			}
		}

	}
}
