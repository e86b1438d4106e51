/*
 * Runs one level's on-screen timer or counter and works out the level's final score. Start resets
 * the shared static fields and starts the countdown coroutine. The coroutine picks one loop by
 * playType, ticks once a second (twice a second for drag), updates the two TextMesh labels and
 * keeps leftTime and current_score current. Update watches WinOrLose.WinLose, and once it is set
 * EndTheGame runs CheckPrograss and then WinTheGame a single time. That order matters because
 * WinTheGame adds the CompleteProggrasOnTime that CheckPrograss sets into the final score.
 */
using System.Collections;
using UnityEngine;

public class Timer : MonoBehaviour {
	public enum PlayMood{time, drag,defeat,target_score ,CountDoun_Score ,reach_target,distroy_enimy,freeZone};
	public PlayMood playType;

	public int ScoreNeeded;
	int current_score=0;
 	public int timeOrDrag;
	public int timeRequToComplete;
	public int DragRequToComplete;
	public TextMesh timer;
	public TextMesh Score;
	/// <summary>
	/// Update sets this whenever the count is at or below zero, and each loop in countdown clears
	/// it at the top of its next pass.
	/// </summary>
	public static bool TimOrDragEnd;
	public static int TimeToScore;
	public static int leftTime;
	public static int plus_score;
	public static PlayMood gametype;
	public static float LevelScore;
	public static float CompleteProggrasOnTime = 0;
	float  finalScore;
	float currectTimer;
	/// <summary>
	/// Guards EndTheGame, because Update keeps calling it on every frame after WinLose is set.
	/// </summary>
	private bool WinTheGameIsCalled;
	public static bool CompleteComplete;
	/// <summary>
	/// Holds the starting value of timeOrDrag so that elapsed time and the defeat bonus can be
	/// worked out later.
	/// </summary>
	int StartTimeOrDrag;
	int EndTime;
	// Use this for initialization
	void Start () {
		Boxing.The_X_Score = 1;
		CompleteProggrasOnTime = 0;
		TimOrDragEnd   =  false;
		// The coroutine runs up to its first yield inside this call, and no branch writes leftTime
		// before that yield, so the resets below are not overwritten.
		StartCoroutine(countdown());
		leftTime = 0;
		TimeToScore = 0;
		CompleteComplete = false;
		StartTimeOrDrag = timeOrDrag;
		gametype = playType;
		LevelScore = 0;
		timer.transform.localScale = new Vector3(timer.transform.localScale.x+0.5f,timer.transform.localScale.y+0.5f,0);
	}
	
	// Update is called once per frame
	void Update () {
		if (WinOrLose.WinLose)
		{
			EndTheGame();
		}
		if (timeOrDrag <= 0)
		{
			TimOrDragEnd = true; 
		}
	}

	 IEnumerator countdown() 
	{
		if (playType == PlayMood.time ||playType == PlayMood.defeat || playType == PlayMood.reach_target)
		{
			// The loop ends only once timeOrDrag has reached zero and WinOrLose.WinLose is set.
			while (timeOrDrag > 0 || !WinOrLose.WinLose)
			{
				if (TimOrDragEnd)
				{
					TimOrDragEnd = false; 
				}
				yield return new WaitForSeconds (1); 
				// The label is written before the decrement, so it shows the value from the
				// previous tick.
				timer.text = "Time: " + timeOrDrag.ToString()+"(s)"; 
				if (!WinOrLose.WinLose)
				{
					timeOrDrag -- ; 
				}
				currectTimer += 1;
				// Elapsed time counts on after WinLose is set, but timeOrDrag stops. For example,
				// a start of 60 after 5 ticks gives 55.
				leftTime = StartTimeOrDrag - (int)	currectTimer ;
				// Under 10 seconds the label switches between red and white on each tick. Any
				// other colour is left as it is.
				if (timeOrDrag <10)
				{
					if (timer.color == Color.red)
					{
						timer.color = Color.white;
					}else if (timer.color == Color.white)
					{
						timer.color = Color.red;
					}
				}
			}
		}
		if (playType == PlayMood.drag)
		{
			int StartItem = timeOrDrag;
			while (timeOrDrag > 0 || !WinOrLose.WinLose)
			{
				if (TimOrDragEnd)
				{
					TimOrDragEnd = false; 
				}
				yield return new WaitForSeconds (0.5f); 
				currectTimer += 0.5f;
				timer.text = "Drag: " + timeOrDrag.ToString()+"x"; 
				// Remaining drags are the start value minus the drags made. For example, 10 at the
				// start and 3 drags give 7.
				timeOrDrag = StartItem - Drag.DragCounter ;
				leftTime = timeOrDrag;
			}
		}
		if (playType == PlayMood.target_score)
		{
			while (!WinOrLose.WinLose)
			{
				if (TimOrDragEnd)
				{
					TimOrDragEnd = false;
				}
				yield return new WaitForSeconds (1);
				if (!WinOrLose.WinLose) {
					// In this mode timeOrDrag counts up rather than down.
					timeOrDrag++;
				}
				timer.text = "Shoot: " + CreatMiniCatapult.SHootsRemaind.ToString () + "x";
				Score.text = "Score: " + (Spawner.SpawnedItemStatic * 100).ToString () + "/" + ScoreNeeded.ToString ();
				current_score = Spawner.SpawnedItemStatic * 100;
				currectTimer += 1;
				leftTime = (int)currectTimer;
				// Once the score reaches ScoreNeeded, TimeToScore grows by one on each later tick.
				// For example, 4 spawned items make 400.
				if (Spawner.SpawnedItemStatic * 100 >= ScoreNeeded) {
					TimeToScore++;
					TimOrDragEnd = true;
				}
			}
		}
		if (playType == PlayMood.CountDoun_Score)
		{
			while (timeOrDrag > 0 || !WinOrLose.WinLose)
			{
				if (TimOrDragEnd)
				{
					TimOrDragEnd = false; 
				}
				yield return new WaitForSeconds (1); 
				timer.text = "Time: " + timeOrDrag.ToString()+"(s)"; 
				if (!WinOrLose.WinLose)
				{
					timeOrDrag -- ; 
				}
				currectTimer += 1;
				leftTime = StartTimeOrDrag - (int)	currectTimer ;
				if (timeOrDrag <10)
				{
					if (timer.color == Color.red)
					{
						timer.color = Color.white;
					}else if (timer.color == Color.white)
					{
						timer.color = Color.red;
					}
				}
				Score.text = "Score: " + (Spawner.SpawnedItemStatic * 100).ToString () + "/" + ScoreNeeded.ToString ();
				current_score = Spawner.SpawnedItemStatic * 100;
				// In this mode currectTimer advances twice per second, so leftTime is set again
				// from the seconds left.
				currectTimer += 1;
				leftTime = timeOrDrag;
				if (Spawner.SpawnedItemStatic * 100 >= ScoreNeeded) {
					TimeToScore++;
					TimOrDragEnd = true;
				}
			}
		}
		if (playType == PlayMood.distroy_enimy)
		{
			while (!WinOrLose.WinLose)
			{
				if (TimOrDragEnd)
				{
					TimOrDragEnd = false;
				}
				yield return new WaitForSeconds (1);
				if (!WinOrLose.WinLose) {
					timeOrDrag--;
				}
				timer.text = "time: " + timeOrDrag.ToString ();
				Score.text = "Enimy: " + AllEnimy.EnimyCount.ToString ();
				currectTimer += 1;
				leftTime = timeOrDrag;
			}
		}
		if (playType == PlayMood.freeZone)
		{
			while (!WinOrLose.WinLose)
			{
				// The labels are updated before the wait, so they appear at once. LevelScore
				// follows the score live because WinTheGame does not cover this mode.
				timer.text = "Score: " + (Spawner.SpawnedItemStatic * 100).ToString ();
				Score.text = "x"+Boxing.The_X_Score.ToString();
				current_score = Spawner.SpawnedItemStatic * 100;
				LevelScore = Spawner.SpawnedItemStatic * 100;
				yield return new WaitForSeconds (1); 
			}
		}
		// These labels are reached only after the chosen loop has exited.
		if (playType == PlayMood.time || playType == PlayMood.reach_target || playType == PlayMood.distroy_enimy || playType == PlayMood.CountDoun_Score)
		{ 
			
			if (timeOrDrag<= 0)
			{
				timer.text = "Time End!";
				timer.color = Color.red;
			}
		}
		if (playType == PlayMood.defeat)
		{
			if (timeOrDrag<= 0)
			{
				timer.text = "Time End!";
				timer.color = Color.red;
			}
		}
		if (playType == PlayMood.drag)
		{
			if (timeOrDrag<= 0)
			{
				timer.text = "Drag End!";
				timer.color = Color.red;
			}
		}
	}
	void EndTheGame()
	{
		if (!WinTheGameIsCalled)
		{
			CheckPrograss() ;
			WinTheGame();
			WinTheGameIsCalled = true;
		}
	}
		

	void WinTheGame()
	{ 
		if (playType == Timer.PlayMood.time || playType == Timer.PlayMood.reach_target || playType == Timer.PlayMood.distroy_enimy ||playType == Timer.PlayMood.CountDoun_Score)
		{
			// TimeToScore is scaled by 10 again in finalScore. For example, 20 seconds left gives
			// 200, which adds 2000.
			TimeToScore = leftTime * 10;
		}
		if (playType == Timer.PlayMood.drag)
		{
			TimeToScore = leftTime * 100;
		}
		if (playType == Timer.PlayMood.defeat)
		{
			
			// Defeat rewards the full starting time, not the time left.
			TimeToScore = (StartTimeOrDrag ) * 10 ;
		}
		if (playType == Timer.PlayMood.target_score)
		{
			TimeToScore = (int)currectTimer *10;
		}

		 // current_score is set only by the target_score, CountDoun_Score and freeZone loops, so
		 // it is zero in the other modes. For example, 2 objects, TimeToScore 200 and progress 45
		 // give 200 + 2000 + 0 + 4500 = 6700.
		 finalScore = ChickSleep.ObjectsCount*100 +  TimeToScore * 10  + current_score + CompleteProggrasOnTime * 100;
		LevelScore = finalScore;
	}
	void CheckPrograss()
	{
		if (playType == Timer.PlayMood.time || playType == Timer.PlayMood.reach_target || playType == Timer.PlayMood.CountDoun_Score) {
			// Seconds used are the start value minus what is left. Using up to timeRequToComplete
			// earns 30. Up to 60 seconds over earns (60 - over) / 2 in integer division, so 15
			// over gives 22. Beyond that, the value from Start stays at 0.
			int useTimer = StartTimeOrDrag - timeOrDrag;
			if (useTimer <= timeRequToComplete) {
				CompleteProggrasOnTime = 30;
			} else if (useTimer - timeRequToComplete <= 60) {
				CompleteProggrasOnTime = (60 - (useTimer - timeRequToComplete)) / 2;
			}
			// Drags at or under the requirement add 30. For example, 4 extra drags add (10 - 4) *
			// 3 = 18.
			if (DragRequToComplete >= Drag.DragCounter) {
				CompleteProggrasOnTime += 30;
			} else if (Drag.DragCounter - DragRequToComplete > 10) {
				// More than 10 extra drags add nothing.
			} else if (DragRequToComplete < Drag.DragCounter) {
				float DragRemaind = (10 - (Drag.DragCounter - DragRequToComplete)) * 3;
				CompleteProggrasOnTime += DragRemaind;
			}
			CompleteComplete = true;
		} else if (playType == PlayMood.drag) {
			// This mode uses currectTimer, a float that grows in half seconds, so 15 seconds over
			// gives 22.5 rather than 22.
			if (currectTimer <= timeRequToComplete) {
				CompleteProggrasOnTime = 30;
			} else if (currectTimer - timeRequToComplete <= 60 && CompleteProggrasOnTime == 0) {
				CompleteProggrasOnTime = (60 - (currectTimer - timeRequToComplete)) / 2;
			}
			if (DragRequToComplete >= Drag.DragCounter) {
				CompleteProggrasOnTime += 30;
			} else if ( DragRequToComplete < Drag.DragCounter && Drag.DragCounter - DragRequToComplete <= 10) {
				// More than 10 extra drags add nothing, as in the time modes.
				CompleteProggrasOnTime += (10 - (Drag.DragCounter - DragRequToComplete))*  3;
			}
			CompleteComplete = true;
		} else if (playType == PlayMood.target_score || playType == PlayMood.defeat) {
			// These modes have no time part, so only drags count, up to 60. Beyond 30 extra drags
			// the added amount becomes negative.
			if (DragRequToComplete >= Drag.DragCounter) {
				CompleteProggrasOnTime += 60;
			} else if (DragRequToComplete < Drag.DragCounter) {
				int DragRemaind = Drag.DragCounter - DragRequToComplete;
				// For example, DragRequToComplete 5 and 8 drags give a remainder of 3, so the
				// bonus is (30 - 3) * 2 = 54.
				CompleteProggrasOnTime +=( 30 - DragRemaind) * 2;
			}
			CompleteComplete = true;
		
		}else if (playType == PlayMood.distroy_enimy) {
			if (DragRequToComplete >= Drag.DragCounter) {
				CompleteProggrasOnTime += 60;
			} else if (DragRequToComplete < Drag.DragCounter) {
				int DragRemaind = Drag.DragCounter - DragRequToComplete;
				CompleteProggrasOnTime += (30 - DragRemaind) * 2;
			}
			CompleteComplete = true;
		
		}
	}
 
	 
	
}
