/*
 * The Start and back buttons move trans 20 units along x per page and leave for the Story or Main
 * scene past the ends.
 */
using UnityEngine;

public class learn : MonoBehaviour {
	bool go=false;
	Vector3 from;
	public Transform trans;
	Vector3 toposition;

	private void OnMouseDown()
	{

		if(transform.name=="Start")
		{
			if(Music.SoundOn)
				audio.PlayOneShot(audio.clip);
				// From x 0, Start moves to 20 and then 40, and at 40 it loads Story.
				if(trans.position.x<40)
				{
					trans.position=new Vector3(trans.position.x+20,trans.position.y,-10);
				}
				else if(trans.position.x>=40)
				{

					Pause.Paused=false;
					Application.LoadLevel("Story");
				}
		}
		if(transform.name=="back")
		{
			if(Music.SoundOn)
				audio.PlayOneShot(audio.clip);
			if(trans.position.x>0)
			{
				trans.position=new Vector3(trans.position.x-20,trans.position.y,-10);
			}
			else if(trans.position.x<=0)
			{
				Application.LoadLevel("Main");
			}
		}
	}

	// Use this for initialization
	void Start () {
		from=trans.position;
	}
}
