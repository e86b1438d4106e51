/*
 * Adds up the saved Complete percentages of the twelve levels in chapter ChapterNumber, keeps the
 * highest average under ChapterComplete, and shows it in CompleteProggras.
 */
using UnityEngine;

public class chapterCompleteprogg : MonoBehaviour {
	public TextMesh CompleteProggras;
	public int ChapterNumber;
	/// <summary>
	/// this script show chapter complete progras
	/// </summary>
	float AllProggras;
	float Sum;
	int sum;
	// Use this for initialization
	void Start () {
		int i;
		// Chapter 2 covers levels 13 to 24; level 1 counts even without its level key.
		for(i=1+12*(ChapterNumber-1);i<13+12*(ChapterNumber-1);i++)
		{
			if(PlayerPrefs.HasKey("level"+i) || i==1)
				{
					if(PlayerPrefs.HasKey("levelscore"+i))
					{
						Sum=Sum+PlayerPrefs.GetFloat("Complete"+i);
					}
					sum=(int)Sum;
				}
		}

		if(!PlayerPrefs.HasKey("ChapterComplete"+ChapterNumber))
		{
			// sum/12 is integer division, so a sum of 250 stores 20.
			PlayerPrefs.SetFloat("ChapterComplete"+ChapterNumber,sum/12);
			CompleteProggras.text=(sum/108)+"%";
		}
		if(sum/12>PlayerPrefs.GetFloat("ChapterComplete"+ChapterNumber))
		{
			PlayerPrefs.SetFloat("ChapterComplete"+ChapterNumber,sum/12);

		}
		CompleteProggras.text=PlayerPrefs.GetFloat("ChapterComplete"+ChapterNumber)+"%";


	}
}
