/*
 * Holds an ordered set of waypoints and hands out an enumerator that walks them forward and back
 * forever. It also draws the path as gizmo lines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PathDefinition : MonoBehaviour {

	public Transform[] Points;
	
	public IEnumerator<Transform> GetPathEnumerotar()
	{
		if (Points == null || Points.Length < 1)
		{
			yield break;
		}
		
		var direction = 1;
		var index = 0;
		while (true)
		{
		yield return Points[index];
			if (Points.Length == 1)
			{
				continue;
			}
			// Direction flips at each end, so three points give 0, 1, 2, 1, 0, 1 and onward. A
			// single point repeats forever, and an empty array ends at once.
			if (index <= 0)
			{
				direction = 1;
			}
			else if (index >= Points.Length - 1)
			{
				direction = -1;
			}
			
			index = index + direction ;
		}
		
	}
	
	
	public void OnDrawGizmos()
	{
		if (Points == null || Points.Length < 2)
		{
			return;
		}
		
		for (var i = 1; i < Points.Length; ++i)
		{
		Gizmos.DrawLine(Points[i - 1].position, Points[i].position);
		}
	}
}
