/*
 * Steps a slideshow: every timeToMove seconds the object's own SpriteRenderer takes the next array
 * sprite, stopping on the last.
 */
using UnityEngine;

public class StoryLine : MonoBehaviour {

	public SpriteRenderer[] sprite;
	public int currentSpriteNumber;
	int SpriteNumberAll;
	float currentTime;
	public float timeToMove = 2f;
	// Use this for initialization
	void Start () {
		SpriteNumberAll = sprite.Length;
		currentSpriteNumber = 0;
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		// Example: with 4 sprites and 2 seconds the last shows after about 6 seconds.
		if(currentSpriteNumber < SpriteNumberAll-1 && currentTime > timeToMove){
			currentSpriteNumber++;
			transform.GetComponent<SpriteRenderer>().sprite = sprite[currentSpriteNumber].sprite;
			currentTime = 0;
		}
	}
}
