/*
 * Shows a chapter's average completion: levels 12*ChapterNumber+1 to +12 (ChapterNumber 0 gives
 * 1–12) are summed, then integer-divided by 12.
 */
using UnityEngine;

public class LevelManagerCompleteProgg : MonoBehaviour {
	public TextMesh CompleteProggras;
	public int ChapterNumber;
	float Sum;
	int sum;
	
	// Use this for initialization
	void Start () {
		
		for(int i=1+12*ChapterNumber;i<13+12*ChapterNumber;i++){
			if (PlayerPrefs.HasKey("level"+i.ToString())|| i == 1) {
				if(PlayerPrefs.HasKey("levelscore"+i.ToString())){
					Sum+=PlayerPrefs.GetFloat("Complete"+i.ToString());
				}
				// E.g. a sum of 150 shows "12%"; the text stays unchanged if no level in range is
				// open.
				sum=(int)Sum;
                CompleteProggras.text = (sum/12).ToString() + "%";
			}
		}
	}
}
