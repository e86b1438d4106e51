/*
 * Shows the loaded scene's name, prefixed "level__", in a TextMesh.
 */
using UnityEngine;

public class CurrentLevelNumber : MonoBehaviour {

	public TextMesh text;
	void Start () {
		text.text="level__"+Application.loadedLevelName;
	}
	
	void Update () {
	}
}
