using UnityEngine;

/// <summary>
/// The boxing power-up; holds the score multiplier that Timer resets and the xscore power-up raises.
/// </summary>
public class Boxing : MonoBehaviour {
	public static int The_X_Score = 1;
}
