using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public Texture loadingTexture;
	/// <summary>
	/// Starts true so the texture covers the first frame before Update runs.
	/// </summary>
	bool loading=true;
	// Use this for initialization
	void Start () {
		loading = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.isLoadingLevel) {
			loading=true;
		}else{
			loading=false;
		}
	
	}
	
	void OnGUI(){
			
			// Stretched over the whole screen while a scene load is in progress.
			if(loading){
		 GUI.DrawTexture(new Rect( 0f, 0f,Screen.width,Screen.height), loadingTexture, ScaleMode.StretchToFill);
		}	
	}
}
