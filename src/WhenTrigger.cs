/*
 * Runs a timed sequence once an object named farmer_0 enters this 2D trigger. It shows obj,
 * destroys the listed AudioSources, then plays each SecondSound clip one interval apart. After
 * that it pauses the Story scene and loads leveltoload unless WinOrLose.WinLose is set.
 */
using UnityEngine;

public class WhenTrigger : MonoBehaviour {
	public string leveltoload="FirstStag";
	public GameObject obj;//when its chat or other object talking start.
	public AudioSource[] sound;
	public float timebetweenScreem=7;//screem timer.
	public AudioClip[] SecondSound; 
	private bool startscreem=false;//start screem.
	private float currenttime=0;
	private int number=0;
	// Use this for initialization
	void Start () {
		if(obj!=null)
		{
			obj.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(startscreem)
			{
			currenttime+=Time.deltaTime;
			if(currenttime>=timebetweenScreem)
				{
					if(number<SecondSound.Length)
					{
						audio.PlayOneShot(SecondSound[number]);
					}
					currenttime=0;
					number++;

				}
			}


		// With two clips and a 7 second interval, the clips play at 7 and 14 seconds and number
		// reaches 3 at 21, so the end comes one interval after the last clip.
		if(number>SecondSound.Length)
			{
			if(Application.loadedLevelName=="Story")
				{
					Pause.Paused=true;
					Time.timeScale=0;
				}
			if(!WinOrLose.WinLose)
				{
					Application.LoadLevel(leveltoload);
				}
			}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.name=="farmer_0")
		{
			if(obj!=null)
			{
				obj.SetActive(true);
			}
			foreach(AudioSource au in sound)
			{
				if(au!=null)
				{
					Destroy(au);
				}
			}
			startscreem=true;

		}
	}
}
