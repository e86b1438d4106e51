using UnityEngine;
using System.Collections;

/// <summary>
/// Decides win or loss once per level for the current Timer.gametype, then shows the end texts and
/// saves progress.
/// </summary>
public class WinOrLose : MonoBehaviour {
	/// <summary>
	/// this script is responsible for when you win or lose
	/// </summary>
	int RedTileNumber=1;
	private bool Win=false;//you win.
	private int redtilenumber=0;//red tile number.
	private float spawnedObjectNumber=0;//objects spawned so far by SpawnObjct.
	private bool MethodCalled=false;
	public GameObject[] ObjectToSpawn;
	int LevelScore=10;//this will be use if you completer the level you will get score or 
	//count score.
	public TextMesh endleveltext;//when you complete the level you will get score.
	public GameObject Spawner;
	Vector3 Position;
	int textObjectNumber=0;
	TextMesh text;
	public static bool WinLose=false;

	public static int distroedItemStatic=0;//distroed item static.this for freeplay to count pone etc.
	int point2000=0;
	public static bool ForceLose=false;
	bool HieghtScore=false;
	public static int winlosenumber=0;
	// Use this for initialization
	void Start () {
		// These are static, so they keep their values across level loads and must be reset here.
		ForceLose=false;
		redtilenumber=0;
		WinLose=false;
		distroedItemStatic=0;
	}

	// Update is called once per frame
	void Update () {
		// Counts the red Ground children again every frame, so redtilenumber is cleared after it
		// is copied.
		foreach (Transform ch in transform)
		{
				if(ch.tag=="Ground")
				{
					if(ch.renderer.material.color==Color.red)
					{
						redtilenumber++;	
					}
				}
		}
		RedTileNumber=redtilenumber;
		redtilenumber=0;

		//sometime we have to finish game befor a time so when he call we here do for freegame.
		if(!WinLose && ForceLose && Timer.gametype!=Timer.PlayMood.freeZone)
		{
			WinLose=true;
			StartCoroutine(YouLose(0));
		}
		// Win can be decided before Timer.CompleteComplete is true, so the end items are retried
		// every frame until it is.
		if(WinLose && Win)
		{
			if(Timer.CompleteComplete)
			{
				SpawnEndItem(); 
			}
		}
		if(Timer.gametype==Timer.PlayMood.time || Timer.gametype==Timer.PlayMood.drag)
		{
		if(RedTileNumber==0 && Drag.DragEnd && ChickSleep.AllSleep && !WinLose)
		{
				WinLose=true;
				Win=true;

		     Timer.TimOrDragEnd=true;	
				if(Timer.CompleteComplete)
				{
					SpawnEndItem();
				}
		}
		if(Timer.TimOrDragEnd && RedTileNumber>0 && !WinLose)
		{
			WinLose=true;

			StartCoroutine(YouLose(0));
		}
		}
		else if(Timer.gametype==Timer.PlayMood.defeat)
			{//______________________________________________________________________________________
				//timer and redtile==true
				if(Timer.TimOrDragEnd && !WinLose)
				{
							WinLose=true;
							Win=true;
							if(Timer.CompleteComplete)
							{
								SpawnEndItem();
							}
				}
				if(RedTileNumber>0 && !WinLose)
				{
								WinLose=true;
								StartCoroutine(YouLose(0));
				}
			}
			else if(Timer.gametype==Timer.PlayMood.target_score)
				{//______________________________________________________________________
					//if redtile==true and timetoScore==true
					if(Timer.TimeToScore>0 && !WinLose)
					{
								WinLose=true;
								Win=true;
								if(Timer.CompleteComplete)
								{
									SpawnEndItem();
								}

					}
					if(RedTileNumber>0 && !WinLose)
				   {
						WinLose=true;
						StartCoroutine(YouLose(0));
					}
				}
				else if(Timer.gametype==Timer.PlayMood.CountDoun_Score)
				{//_________________________________________________________
					//here you must get all the score and drag finish and red tile==0
					if(Timer.TimeToScore>0 && !WinLose)
					{
						WinLose=true;
						Win=true;
						if(Timer.CompleteComplete)
						{
							SpawnEndItem();
						}
					}
					if((RedTileNumber>0 || Timer.TimOrDragEnd) && !WinLose)
				    {
						WinLose=true;
						StartCoroutine(YouLose(0));
					}
				}
				else if(Timer.gametype==Timer.PlayMood.reach_target)
				{//_______________________________________________________________________
					//reach target then you win.
					if(!WinLose && player_reach.Reachted_target_static && ChickSleep.AllSleep)
					{
						WinLose=true;
						Win=true;
						if(Timer.CompleteComplete)
						{
							SpawnEndItem();
						}

					}
					if(player_reach.Player_die || Timer.TimOrDragEnd)
					{
						if(!WinLose)
						{
							WinLose=true;
							StartCoroutine(YouLose(0));
						}
					}
				}
		else if(Timer.gametype==Timer.PlayMood.distroy_enimy) //___________________________________________
			{//if enimy equal zero you win.
				if(!WinLose)
				{
					if(AllEnimy.EnimyCount==0)
					{
						WinLose=true;
						Win=true;
						if(Timer.CompleteComplete)
						{
							SpawnEndItem();
						}
					}
				}
				if(Timer.TimOrDragEnd && AllEnimy.EnimyCount>0 && !WinLose)
				{
						WinLose=true;
						StartCoroutine(YouLose(0));
				}
			}
			else if(Timer.gametype==Timer.PlayMood.freeZone) //_________________________________________
				{
					if(!WinLose)
					{
							if(RedTileNumber>0 || ForceLose)
							{
							WinLose=true;
							FreePlayEnd();
							}
					}
				}



	}
	/// <summary>
	/// number 0 shows the loss items and number 1 saves the win. spawnedObjectNumber counts the
	/// objects already spawned, so one loss spawn (3) stops any further loss spawn.
	/// </summary>
	IEnumerator YouLose(int number)
	{
		yield return new WaitForSeconds(0.1f);
		if(number==0)
		{
			if(spawnedObjectNumber<3)
			{
				SpawnObjct(3,0);
			}
		}
		else if(number==1)
		{
			// A win can come while a shape is still held; the win is saved once it is let go.
			while(DragTransform.DragedObjectCount>0) yield return null;
			if(RedTileNumber==0 && DragTransform.DragedObjectCount==0)
			{
				yield return new WaitForSeconds(1);
				if(spawnedObjectNumber<4)
				{


					// Unlocking uses the build index. The score key is only seeded when the next
					// level is unlocked for the first time.
					int nextlevel=Application.loadedLevel+1;
					if(!PlayerPrefs.HasKey("level"+nextlevel))
					{
						PlayerPrefs.SetString("level"+nextlevel,"level"+nextlevel);
						if(!PlayerPrefs.HasKey("levelscore"+Application.loadedLevel))
						{
							PlayerPrefs.SetInt("levelscore"+Application.loadedLevel,LevelScore);
						}
					}
					// This runs after CompleteProggras has set LevelScore, because of the waits,
					// so the completion bonus is included.
					if(LevelScore>PlayerPrefs.GetInt("levelscore"+Application.loadedLevel))
					{
						PlayerPrefs.SetInt("levelscore"+Application.loadedLevel,LevelScore);
						ThrowNewHightScore();
					}

					SpawnObjct(4,1);
				}
			}
			else
			{
				yield return null;
			}
		}
	}
	/// <summary>
	/// x must not exceed ObjectToSpawn.Length. Objects are placed 0.5 apart along x. If Spawner is
	/// null, the last Position is reused.
	/// </summary>
	void SpawnObjct(int x,int winlose)
	{
		for(int i=0;i<x;i++)
		{
			if(i==0)
			{
				winlosenumber++;
				TextMesh endText=Instantiate(endleveltext) as TextMesh;
				if(winlose==0)
				{
					endText.text="Try Again!!";
					if(Application.loadedLevelName!="freeplay")
					{
						PlayerPrefs.SetInt("lastlevel",Application.loadedLevel);
					}
				}
				if(winlose==1)
				{
					endText.text="You Win!";
					// lastlevel only moves forward below build index 96.
					if(Application.loadedLevel<96 && Application.loadedLevelName!="freeplay")
					{
						PlayerPrefs.SetInt("lastlevel",Application.loadedLevel+1);
					}
				}
				if(Spawner!=null)
				{
					endText.transform.position=new Vector3(Spawner.transform.position.x+i*0.5f,Spawner.transform.position.y,Spawner.transform.position.z);
				}
			}
			if(Spawner!=null)
			{
				Position=new Vector3(Spawner.transform.position.x+i*0.5f,Spawner.transform.position.y,Spawner.transform.position.z);
			}
			GameObject endItem=Instantiate(ObjectToSpawn[i]) as GameObject;
			endItem.transform.position=Position;spawnedObjectNumber=spawnedObjectNumber+1;
		}
		// winlosenumber wraps back to 0 at 5.
		if(winlosenumber>=5)
		{
			winlosenumber=0;
		}
	}
	/// <summary>
	/// textObjectNumber goes from 0 to 1 with the score text and from 1 to 2 with the +2000 text.
	/// In freeplay it stays at 1, so CompleteProggras never runs its block.
	/// </summary>
	void Score()
	{
		if(textObjectNumber==0)
		{
			text=Instantiate(endleveltext) as TextMesh;
			text.text="Score:";
			text.transform.position=new Vector3(Spawner.transform.position.x,Spawner.transform.position.y,Spawner.transform.position.z);
			textObjectNumber++;
		}
		text.text="Score:"+Timer.LevelScore;
		LevelScore=(int)Timer.LevelScore;

		if(textObjectNumber==1 && Application.loadedLevelName!="freeplay")
		{

				TextMesh bonusText=Instantiate(endleveltext) as TextMesh;
			bonusText.text="+2000 Point To Score";
				bonusText.transform.position=new Vector3(Spawner.transform.position.x-6,Spawner.transform.position.y,Spawner.transform.position.z);
				bonusText.color=Color.green;
				LevelScore=LevelScore+2000;
												// the box collider2D will be cross the screem so we resize the box collider.
				BoxCollider2D box=bonusText.collider2D as BoxCollider2D;
				// A wider box with its centre moved by half the extra width keeps the left edge
				// fixed. For example, size 2 at centre 0 (-1..1) becomes size 10 at centre 4
				// (-1..9).
				if(box!=null)
				{
					box.size=new Vector2(box.size.x+8,box.size.y);
					box.center=new Vector2(box.center.x+4,box.center.y);
				}

			textObjectNumber++;
		}
	}
	void SpawnEndItem()
	{

		Score();
		CompleteProggras();
	}
	void CompleteProggras()
	{
		if(Timer.CompleteComplete)
		{
			if(textObjectNumber==2)
			{
				TextMesh completeText=Instantiate(endleveltext) as TextMesh;
				StartCoroutine(YouLose(1));
				BoxCollider2D box=completeText.collider2D as BoxCollider2D;
				if(box!=null)
				{
					box.size=new Vector2(box.size.x+4,box.size.y);
					box.center=new Vector2(box.center.x+2,box.center.y);
				}
				// For example, 35.7 gives f=75.7, and (int)f*100 adds 7500 to LevelScore, which
				// already holds Timer.LevelScore and the 2000.
				float f=Timer.CompleteProggrasOnTime+40;
				LevelScore=LevelScore+(int)f*100;
				text.text="Score: "+LevelScore;

				// Coins are level index*100 the first time and level index*1 on each better
				// completion. Level 5 gives 500, then 5.
				if(!PlayerPrefs.HasKey("Complete"+Application.loadedLevel))
				{
					PlayerPrefs.SetFloat("Complete"+Application.loadedLevel,f);
					PlayerPrefs.SetInt("Coins",Application.loadedLevel*100+PlayerPrefs.GetInt("Coins"));
				}
				else if(PlayerPrefs.GetFloat("Complete"+Application.loadedLevel)<f)
				{
					PlayerPrefs.SetFloat("Complete"+Application.loadedLevel,f);
					PlayerPrefs.SetInt("Coins",Application.loadedLevel*1+PlayerPrefs.GetInt("Coins"));
				}

				completeText.text="Complete:"+f+"%";
				completeText.transform.position=new Vector3(Spawner.transform.position.x-6,Spawner.transform.position.y,Spawner.transform.position.z);
				completeText.color=Color.blue;
				textObjectNumber++;
				// Clearing this ends the per-frame retry in Update and blocks a second completion
				// text.
				Timer.CompleteComplete=false;
			}
		}
	}

	void ThrowNewHightScore()
	{
		// HieghtScore makes the high score text appear at most once for this object.
		if(!HieghtScore)
		{
			TextMesh highScoreText=Instantiate(endleveltext) as TextMesh;
			highScoreText.text="Hight Score";
			highScoreText.transform.position=new Vector3(Spawner.transform.position.x-6,Spawner.transform.position.y,Spawner.transform.position.z);
			highScoreText.color=Color.yellow;
			HieghtScore=true;
		}
	}
	void FreePlayEnd()
	{
		if(PlayerPrefs.GetInt("freeplay")<(int)Timer.LevelScore)
		{
			PlayerPrefs.SetInt("freeplay",(int)Timer.LevelScore);
			ThrowNewHightScore();
		}
		// Coins are 10% of the score, truncated, so 1234 gives 123.
		PlayerPrefs.SetInt("Coins",(int)(Timer.LevelScore*0.1f)+PlayerPrefs.GetInt("Coins"));
		Score();
		StartCoroutine(YouLose(0));
	}
}
