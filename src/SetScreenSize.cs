using UnityEngine;

public class SetScreenSize : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// set the correct aspect ratio for the camera
		 float screenaspect = (float)Screen.width / (float)Screen.height;
		
		 camera.aspect = screenaspect;
		
		 // Shows 12 world units of height; width follows the aspect, about 21.3 units at 16:9.
		 camera.orthographicSize = 6f;
		
		 Screen.SetResolution(Screen.width, Screen.height, false);
       
	}

}
