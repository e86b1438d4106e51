using UnityEngine;

/// <summary>
/// Loads scene "1" once this object holds Maxnumber children or more.
/// </summary>
public class FirsStag : MonoBehaviour {
	public int Maxnumber = 10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.childCount >= Maxnumber){
			Application.LoadLevel("1");
		}
	}
}
