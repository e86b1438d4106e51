/*
 * Hides this object in Start when a "level" key for the next build index exists.
 */
using UnityEngine;

public class UserInterFaceManager : MonoBehaviour {
	bool go;
	public int Casees =1;
	// Use this for initialization
	void Start () {
        int next = Application.loadedLevel+1;
        if (PlayerPrefs.HasKey("level" + next.ToString()))
        {
            gameObject.SetActive(false);
        }
    }
}
