using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one round's clock for the chosen PlayMood, then a bonus count-up that feeds TimeToScore. It
/// sets TimOrDragEnd when that count-up finishes.
/// </summary>
public class TimerPlusDrager : MonoBehaviour
{
    //whats the play mood time then move on or drag then to move on or defeat then to move on or target score then move on
    public PlayMood playType;
    //how much boxes to complete if we are in tagret score play
    public int ScoreNeeded;
    //current score we at on spawner
    private int current_score;
    //time or drage amount
    public int  timeOrDrag;
    //time to complete game
    public int timeRequToComplete;
    //drag to complete game
    public int DragRequToComplete;
    /// <summary>
    /// Time-and-drag bonus from CheckTheEndPrograss. It is static so other scripts can read it, and
    /// Start zeroes it on each load.
    /// </summary>
    public static float CompleteProggrasOnTime = 0;
    //time and drag linkers
    public TextMesh timer;
    public TextMesh Score;
    /// <summary>
    /// These statics outlive a scene load, so Start must reset them before a new round reads them.
    /// </summary>
    public static  bool TimOrDragEnd;
    public static int TimeToScore;
    public static int leftTime;
    //game type to know what are we playing right now
    public static PlayMood gametype;
    private float currectTimer;
    private bool WinTheGameIsCalled;
    public static bool CompleteComplete;
    private int StartTimeOrDrag;
    private int EndTime;
    private int x;
    //we create playmood to know what is the last play
    public enum PlayMood{
        //if we are in time play
        time,
        //if we are in drag play
        drag,
        //if we are in defeat play
        defeat,
        //if we must get som targrt score on time(target score)
        target_score
    };
    /// <summary>
    /// countdown is started before the resets below, but its first step is a wait. The resets
    /// therefore still land before the loop reads the values.
    /// </summary>
    void Start()
    {
        //statrt our playtype
        CompleteProggrasOnTime = 0;//CompleteProggrasOnTime tells the method to know when we finish the game
        TimOrDragEnd  = false;//TimeOrDragEnd  tells us that we at the last time in play mood and we prepear to finish with NextScreen or LastScreen .....
		StartCoroutine(countdown());//countdown is the timer and the drag counter carutine that gives the seconds to start and end and get the drag value
		leftTime = 0;//left time is the time that left us to finish the game
		TimeToScore = 0;//TimeToScore is the time we need to get to finish the game
        CompleteComplete  = false;//CompleteComplete is the process of finish the game
        // The starting budget is kept so CheckTheEndPrograss can work out spent time as start
        // minus remaining.
        StartTimeOrDrag = timeOrDrag;//get the time to start the game to count how much time we spend on the game
        gametype = playType;//set gametype to playtype
    }
    void Update()
    {
    }

    /// <summary>
    /// In time and defeat modes it counts seconds down, in drag mode it counts remaining drags, and
    /// in target_score it counts up. Each loop stops on WinOrLose.WinLose; the first two also stop
    /// when the counter reaches 0. The matching end sequence then follows.
    /// </summary>
    IEnumerator countdown()
    {
        if (playType == PlayMood.time || playType == PlayMood.defeat)
        {
            while (timeOrDrag > 0 && !WinOrLose.WinLose)//while we are in time and still did not lose the game or win the game
            {
                if (TimOrDragEnd)//if TimOrDregEnd is true then set it back to false to not get last_screen or lext screen in start .....
                {
                    TimOrDragEnd = false;
                }
                // The text is written after the wait but before the decrement, so a 30 second
                // budget shows 30 first, then 29.
                yield return new WaitForSeconds(1);//wait for 1 sec to start the process
                timer.text = "Time: " + timeOrDrag.ToString();//show on the screen the time left and create the process of the countdown
                if (!WinOrLose.WinLose)//if you did not lose the game the continue with the process
                {
                    timeOrDrag--;//decrease the time
                }
                currectTimer++;//count how much secind past since the game started
                leftTime = (int)currectTimer;//make currect time equal the int of the currect timer
                // The color only flips when it is exactly red or white, so the blink needs the
                // text to start in one of those two colors.
                if (timeOrDrag < 10)//if the time counter is under 10 seconds the; change the countdown color to blink red and white
                {
                    if (timer.color == Color.red)
                    {
                        timer.color = Color.white;
                    }
                    else if (timer.color == Color.white)
                    {
                        timer.color = Color.red;
                    }

                }
            }
        }
        if (playType == PlayMood.drag)//if playmood is drag then 
        {
            // Starting drag budget. Remaining drags are recomputed from it, e.g. 15 -
            // Drag.DragCounter 4 = 11.
            int StartItem = timeOrDrag;//to circle the send data from the Drag.cs with each drag 
            
           while (timeOrDrag > 0 && !WinOrLose.WinLose)//while we are in time and still did not lose the game or win the game
            {
                if (TimOrDragEnd)//if TimOrDregEnd is true then set it back to false to not get last_screen or lext screen in start .....
                {
                    TimOrDragEnd = false;
                }
                yield return new WaitForSeconds(0.5f);//wait for sec to start to count 
                currectTimer+=0.5f;//count how much sec we at right know to help us control the player score at the end of the game
                timer.text = "Drag: " + timeOrDrag.ToString();//show on the screen the drags left and create the process of the countdown
                // Recomputed from the shared counter instead of decremented, so several drags
                // between two half-second ticks are all counted.
                timeOrDrag = StartItem - Drag.DragCounter;//make the timeOrDrag StartItem -  drag counter that we get from Drag.cs to help the countdown work better
                
            }
        }
        if (playType == PlayMood.target_score)//if the game is target score play
        {
            while ( !WinOrLose.WinLose)//while the game is still going on 
            {
                if (TimOrDragEnd)//if TimOrDregEnd is true then set it back to false to not get last_screen or lext screen in start .....
                {
                    TimOrDragEnd = false;
                }
                yield return new WaitForSeconds(1);//wait for 1 to start the process
                if (!WinOrLose.WinLose)//if we dont win or lose the get the next level or last level depend what we do
                {
                    timeOrDrag++;//start count the time after the game started
                }
                timer.text = "time: " + timeOrDrag.ToString();//ahow the count of the time we spend after the game started
                Score.text = "Score: " + (Spawner.SpawnedItemStatic*100).ToString();//count the score we get after the player click on the order spawned
                currectTimer++;//create the process of the seconds count to the end of the game
                leftTime = (int)currectTimer;//convert it to int to have som control over the data
                // The displayed score is items times 100, so ScoreNeeded uses the same units: 3
                // items means 300.
                if (Spawner.SpawnedItemStatic*100 >= ScoreNeeded)//if score we got is bigger or equall to the score needed to complete the game
                {
                    TimeToScore++;//count the time after we reached the score needed
                    // The loop keeps running until WinLose, so TimeToScore keeps growing by 1 each
                    // second after the target is met.
                    TimOrDragEnd = true;//set true to the timeordrag end to know the game finish in the second frame after we got the score needed .....
                }
            }
        }
        //create the sate of a win lose game
        //we start with the time change and drag chane 
        if (playType == PlayMood.time || playType == PlayMood.drag)
        {
            // Zero or below is only reached when the budget ran out (several drags in one tick can
            // pass zero). A round that stops on WinLose with budget left skips this block.
            if (timeOrDrag <= 0)//if the time or drags are over
            {
                CompleteComplete = true;//it tells us the revolt protses already done and the last or next needed to happend
                timer.text = "Time End!";//show the message on timer so player can know it is end re[play the game or go to next mood]
                timer.color = Color.red;//setcolor red to highlight on the player that the game is ended
                if (!WinTheGameIsCalled)//show if timer is end
                {
                    StartCoroutine(Winingthegame());// start the winning countdown
                }
            }
        }
        if (playType == PlayMood.defeat && timeOrDrag == 0)//in defept mood if the time off
        {
            CompleteComplete  = true;//to get the score and keep it 
            timer.text = "Time End!";//set the time left =0
            timer.color = Color.red;//paint the red to highlight the end of the procress
            if (!WinTheGameIsCalled)//to get the score
            {
                leftTime =(int) currectTimer;
            }
            // Defeat mode converts the elapsed seconds, not the remaining ones, into bonus points.
            StartCoroutine(winDefeat((int)currectTimer , 0));//get the score from the bonus screen
        }
        if (playType  ==PlayMood.target_score)//if the playmood is taget score then 
        {
            // TimeToScore is above 0 only if the score target was reached inside the loop.
            if (TimeToScore > 0) 
            {
                CompleteComplete = true;//set it true to allow to do the rest of the process
                leftTime = (int)currectTimer;//get how much time we left to get the score
                timer.color = Color.red;//set the timer red
                if (!WinTheGameIsCalled)//sow the score of time left
                {

                    StartCoroutine(winDefeat((int)currectTimer, 0));//get the score
                  
                }
            }
        }
    }
    /// <summary>
    /// Turns the remaining seconds into bonus at 10 points each, one per short wait. A click adds
    /// all of them at once: 7 left gives 70.
    /// </summary>
    IEnumerator Winingthegame()
    {
        WinTheGameIsCalled = true;
        
        while (timeOrDrag >= 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                TimeToScore += (timeOrDrag*10);
                timeOrDrag = 0;
                timer.text = "Time: " + timeOrDrag.ToString();
                yield return null;
            }
            leftTime = timeOrDrag;
            if (timeOrDrag > 0)
            {
                timeOrDrag--;
                leftTime = timeOrDrag;
                TimeToScore += 10;
            }
            timer.text = "Time: " + timeOrDrag.ToString();
            yield return new WaitForSeconds(0.001f);
            // Stepping to -1 is what ends the loop, because its condition treats 0 as still
            // running.
            if (timeOrDrag == 0)
            {
                timeOrDrag--;
            } 
        }
        if (timeOrDrag  < 0)
        {
            TimOrDragEnd = true;
        }
    }
    /// <summary>
    /// Same count-up as Winingthegame, but it runs on the passed score, and it hides this object
    /// when done.
    /// </summary>
    IEnumerator winDefeat(int score, int drag_count)
    {
        WinTheGameIsCalled = true;
      
        while (score >= 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                TimeToScore += (score*10);
						score  =0;
						yield return null;
            }
			leftTime = score;
			if (score > 0)
            {
                score--;
				leftTime = score;
                TimeToScore += 10;
            }
            yield return new WaitForSeconds(0.001f);
			if (score == 0)
            {
                score--;
            }
        }
		if (score  < 0)
        {
            TimOrDragEnd = true;
		  // The object is hidden only after TimOrDragEnd has been raised.
		  gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gives up to 30 points for time and up to 30 for drags. Example: 80 s spent against 50
    /// required gives (60-30)/2 = 15. Three drags over budget gives (10-3)*3 = 21. The total is 36.
    /// </summary>
    void  CheckTheEndPrograss()
    {
               //start when we win or lose the game
         if (WinOrLose.WinLose && (playType == PlayMood.time)) 
        {
			// Seconds spent = starting budget minus seconds left.
			int spentTime = StartTimeOrDrag-timeOrDrag;//start by to know how much time we spend to go to the end
			if (spentTime  <= timeRequToComplete)
            {
                CompleteProggrasOnTime = 30;
            }
			else if ((spentTime  - timeRequToComplete) <= 60)
            {
                CompleteProggrasOnTime =( 60 - (spentTime  - timeRequToComplete))/2;
            }
            if (DragRequToComplete >= Drag.DragCounter)
            {
                CompleteProggrasOnTime += 30;
            }
            else if ((Drag.DragCounter- DragRequToComplete)> 10)
            {
              // More than 10 extra drags add nothing.
            }
            else if (DragRequToComplete < Drag.DragCounter)
            {
				// The subtraction is integer math before the result is stored as a float.
				float less =(10 -(Drag.DragCounter- DragRequToComplete))*3;
                CompleteProggrasOnTime += less;
            }
			x = 100;
			CompleteComplete = true;//if finish that we end the main calculates and finish the game
        }
		else if (WinOrLose.WinLose && (playType == PlayMood.drag))
        {
            // In drag mode, time is the elapsed currectTimer, which grows in 0.5 s steps.
            if (currectTimer <= timeRequToComplete)
            {
                CompleteProggrasOnTime = 30;
            }
            else if (((currectTimer  - timeRequToComplete) <= 60) &&( CompleteProggrasOnTime == 0))
            {
                CompleteProggrasOnTime = (60 - (currectTimer  - timeRequToComplete)) / 2;
            }

            if (DragRequToComplete >= Drag.DragCounter)
            {
                CompleteProggrasOnTime += 30;
            }
            else if (DragRequToComplete < Drag.DragCounter && (Drag.DragCounter - DragRequToComplete) <= 10)
            {
                CompleteProggrasOnTime += (10 - (Drag.DragCounter - DragRequToComplete)) * 3;
            }
            x = 100;
            CompleteComplete = true;
        }
    }
}
