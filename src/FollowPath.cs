/*
 * Moves its object along the points of a PathDefinition, taking each next target from the path's
 * endless back-and-forth enumerator. Start takes the first point and snaps to it. Update then
 * steps toward the current target and advances once close enough. In ChooseSpeed mode it leaves a
 * point named E only while Pause.Paused is false, and one named S only while it is true. Deltatime
 * mode advances at any point, and hitting a death-tagged object also advances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FollowPath : MonoBehaviour 
{
	public enum FollwType
	{
		MoveTowards,Lerp
	}

	public enum MoveMood
	{
		Deltatime ,ChooseSpeed
	}

	public MoveMood mood = MoveMood.ChooseSpeed;
	
	public FollwType Type;
	
	public PathDefinition Path;
	public float Speed = 1f;
	public float DEltatimeSpeed = 1f;
	public float MaxDistanceGoal = .1f;
	
	private IEnumerator<Transform> CurrentPoint;
	
	public void Start ()
	{
		if (Path == null)
		{
			Debug.LogError("Path Cannot be null", gameObject);
			return;
		}
		
		CurrentPoint = Path.GetPathEnumerotar();
		CurrentPoint.MoveNext();
		
		if(CurrentPoint.Current == null)
		{
			return;
		}


		transform.position = CurrentPoint.Current.position;

	}
	

	public void Update ()
	{

		if(CurrentPoint == null ||CurrentPoint.Current == null)
		{
			return;
		}

		if(Type == FollwType.MoveTowards)
		{
			// MoveTowards treats Speed as the most distance to cover per frame, while Lerp treats
			// it as a 0 to 1 fraction of the remaining gap.
			transform.position = Vector3.MoveTowards(transform.position,CurrentPoint.Current.position,Speed);
		}

		else if(Type == FollwType.Lerp)
		{
			transform.position = Vector3.Lerp(transform.position, CurrentPoint.Current.position , Speed); 
		}



		// This squared distance is compared with MaxDistanceGoal, so a value of 0.1 means within
		// about 0.32 units.
		var distanceSquared = (transform.position - CurrentPoint.Current.position).sqrMagnitude;

		if(mood == MoveMood.ChooseSpeed)
		{
		
		if (Pause.Paused == false && CurrentPoint.Current.transform.name == "E" && distanceSquared < MaxDistanceGoal)
		{
			CurrentPoint.MoveNext();
		}

		if (Pause.Paused == true && CurrentPoint.Current.transform.name == "S" && distanceSquared < MaxDistanceGoal)
		{
			CurrentPoint.MoveNext();
		}
		}


		if(mood == MoveMood.Deltatime) 
		{

			Speed = Time.deltaTime * DEltatimeSpeed ;
			if (distanceSquared < MaxDistanceGoal)
			{
				CurrentPoint.MoveNext();
			}

		}
		







	}

	void OnCollisionEnter2D (Collision2D obj) 
	{
		if(obj.transform.tag == "death")
		{
			CurrentPoint.MoveNext();
		}
	}
}
