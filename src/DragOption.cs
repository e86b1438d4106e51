/*
 * Keeps two option groups in PlayerPrefs: clicking Center or CenterOff saves Center as On or Off,
 * and clicking D1, D2 or D3 saves Drag as 1, 2 or 3. Every frame each object reads those keys back
 * and paints itself green when it matches the saved choice and gray otherwise, so the other
 * buttons of a group change on their own next Update. Each object's role comes only from its
 * transform name.
 */
using UnityEngine;

public class DragOption : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Colors only the clicked object; its siblings turn gray in their own Update.
	/// </summary>
	void OnMouseDown(){
		if(transform.name == "Center"){
			transform.renderer.material.color = Color.green;
			PlayerPrefs.SetString("Center","On");
		}
		if(transform.name == "CenterOff"){
			transform.renderer.material.color = Color.green;
			PlayerPrefs.SetString("Center","Off");
		}
		if(transform.name == "D1"){
			transform.renderer.material.color = Color.green;
			PlayerPrefs.SetString("Drag","1");
		}
		if(transform.name == "D2"){
			transform.renderer.material.color = Color.green;
			PlayerPrefs.SetString("Drag","2");
		}
		if(transform.name == "D3"){
			transform.renderer.material.color = Color.green;
			PlayerPrefs.SetString("Drag","3");
		}
	}
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.HasKey("Center")){
			if(PlayerPrefs.GetString("Center") == "Off"){
				if(transform.name == "CenterOff"){
					transform.renderer.material.color = Color.green;
				}
				if(transform.name == "Center"){
					transform.renderer.material.color = Color.gray;
				}
			}
		  // A saved value other than On or Off leaves both buttons' colors as they are.
		  if(PlayerPrefs.GetString("Center") == "On"){
				if(transform.name == "CenterOff"){
					transform.renderer.material.color = Color.gray;
				}
				if(transform.name == "Center"){
					transform.renderer.material.color = Color.green;
				}
			}
		}
		else if(!PlayerPrefs.HasKey("Center")){
			if(transform.name == "CenterOff"){
				transform.renderer.material.color = Color.green;
			}
			if(transform.name == "Center"){
				transform.renderer.material.color = Color.gray;
			}
		}
		if(PlayerPrefs.HasKey("Drag")){
			if(PlayerPrefs.GetString("Drag") == "1"){
				if(transform.name == "D1"){
					transform.renderer.material.color = Color.green;
				}
				if(transform.name == "D2"){
					transform.renderer.material.color = Color.gray;
				}
				if(transform.name == "D3"){
					transform.renderer.material.color = Color.gray;
				}
			}
		  if(PlayerPrefs.GetString("Drag") == "2"){
				if(transform.name == "D1"){
					transform.renderer.material.color = Color.gray;
				}
				if(transform.name == "D2"){
					transform.renderer.material.color = Color.green;
				}
				if(transform.name == "D3"){
					transform.renderer.material.color = Color.gray;
				}
			}
		  if(PlayerPrefs.GetString("Drag") == "3"){
				if(transform.name == "D1"){
					transform.renderer.material.color = Color.gray;
				}
				if(transform.name == "D2"){
					transform.renderer.material.color = Color.gray;
				}
				if(transform.name == "D3"){
					transform.renderer.material.color = Color.green;
				}
			}
		}
		else if(!PlayerPrefs.HasKey("Drag")){
			if(transform.name == "D1"){
					transform.renderer.material.color = Color.gray;
				}
				if(transform.name == "D2"){
					transform.renderer.material.color = Color.green;
				}
				if(transform.name == "D3"){
					transform.renderer.material.color = Color.gray;
				}
		}
	}
}
