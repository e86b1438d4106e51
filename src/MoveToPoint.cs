/*
 * Each frame moves its object toward point, either by at most Speed units or by the fraction Speed
 * of the remaining gap.
 */
using UnityEngine;

public class MoveToPoint : MonoBehaviour {

	public enum FollwType
	{
		MoveTowards,Lerp
	}

	public FollwType Type;

	public GameObject point;
	public float Speed = 1f;

	// Update is called once per frame
	void Update () 
	{
		if (Type ==FollwType.MoveTowards){
			transform.position = Vector3.MoveTowards(transform.position,point.transform.position,Speed);}

		else if (Type == FollwType.Lerp){
			transform.position = Vector3.Lerp(transform.position,point.transform.position,Speed);}
	}
}
