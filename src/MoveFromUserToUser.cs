/*
 * Counts time only while the Start object has no SpringJoint2D; two seconds later it spawns the
 * effect, removes itself, unpauses and loads story if no endstory key is saved, otherwise
 * firstview.
 */
using UnityEngine;

public class MoveFromUserToUser : MonoBehaviour {
	float Count;
	public GameObject effect;
	public string nextLevelname ="ChaptersManager";
	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey("endstory"))
        {
            nextLevelname = "story";
        }
        else
        {
            nextLevelname = "firstview";
        }
	}
	
	// Update is called once per frame
	void Update () {
	if(transform.name == "Start" && GetComponent<SpringJoint2D>() == null){
			Count += Time.deltaTime;
		}
		if(Count >=2)
        {
			Instantiate(effect,transform.position,transform.localRotation);
			Destroy (gameObject);
            Application.LoadLevel(nextLevelname);
			Pause.Paused = false;

        }
    }
}
