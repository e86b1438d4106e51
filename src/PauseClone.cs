/*
 * Handles the pause button and the end-of-level buttons. Clicking an object named Pause sets
 * Time.timeScale to 0, and clicking Start sets it back to 1. Each clone button's Update raycasts
 * under a left click. If the collider it hits has the button's own name, it starts an animation
 * that loads a scene: the current level again, Main, or the next numbered level. LevelScreen loads
 * ChaptersManager at once. Before loading, the shared static counts are set to zero.
 */
using UnityEngine;
using System.Collections;

public class PauseClone : MonoBehaviour {


	private float angle;
	private float Scale;
	private int rotation;
	private bool partTow;

	void OnMouseDown () 
	{
		if (transform.name == "Pause") 
		{
			Time.timeScale = 0;
		}
		if (transform.name == "Start") 
		{
			Time.timeScale = 1;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Every clone button runs this check, so only the button whose name matches both itself
		// and the hit collider reacts.
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 rayOrigin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// With a zero direction, the ray only finds the collider under the cursor point.
			RaycastHit2D hit = Physics2D.Raycast(rayOrigin, Vector2.zero);
			if(hit.collider != null)
			{

				if (transform.name == "Restart(Clone)" && hit.collider.name == "Restart(Clone)")
				{
					StartCoroutine(this.BeforMoveToOtherScreen(1));
				}
				if (transform.name == "Home(Clone)" && hit.collider.name == "Home(Clone)")
				{
					StartCoroutine(this.BeforMoveToOtherScreen(2));				}
				if (transform.name == "NextLevel(Clone)" && hit.collider.name == "NextLevel(Clone)")
				{
					StartCoroutine(this.BeforMoveToOtherScreen(3));				}


				if (transform.name == "LevelScreen(Clone)" && hit.collider.name == "LevelScreen(Clone)")
				{
					Application.LoadLevel("ChaptersManager");
				}


			}
			}

	
	
	
	}




	IEnumerator BeforMoveToOtherScreen(int number)
	{

		// Restart
		if (number == 1)
		{
			while (rotation < 20)
			{
				transform.position = Vector3.MoveTowards(transform.position,new Vector3(0,0,0), .1f);
				transform.rigidbody2D.isKinematic = true;
				angle -= 10;
				Vector3 scale = transform.localScale;
				transform.localScale = new Vector3(scale.x + .01f,scale.y + .01f,0);
				transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));				
				transform.renderer.material.color = new Color(transform.renderer.material.color.r,
				                          	transform.renderer.material.color.g, transform.renderer.material.color.b,
				transform.renderer.material.color.a - 0.01f );

				
				// Each 0.01 s step grows the scale by 0.01, lowers alpha by 0.01 and turns 10
				// degrees, so from scale 1 the reload fires after about 70 steps.
				if (transform.localScale.x > 1.7f)
				{

					Application.LoadLevel(Application.loadedLevelName);
					// Static fields keep their values across scene loads, so these counters are
					// zeroed here by hand.
					DragTransform.DragedObjectCount = 0;
					CollideWithGround.Redtile = 0;


				}
				
				yield return new WaitForSeconds(.01f);
			}
		}

		//Home

		else if (number == 2)
		{
			while (rotation < 20)
			{
			
				Vector3 scale = transform.localScale;
				transform.localScale = new Vector3(scale.x + .01f,scale.y + .01f,0);
				transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));				
				transform.renderer.material.color = new Color(transform.renderer.material.color.r,
				                                              transform.renderer.material.color.g, transform.renderer.material.color.b,
				                                              transform.renderer.material.color.a - 0.001f );
				
				
				// Home fades by only 0.001 per step and waits for scale 2.7, about 170 steps from
				// scale 1.
				if (transform.localScale.x > 2.7f)
				{
					
					Application.LoadLevel("Main");
					Timer.TimOrDragEnd = false;
					WinOrLose.WinLose = false;
					DragTransform.DragedObjectCount = 0;
					CollideWithGround.Redtile = 0;
					
					
				}
				
				yield return new WaitForSeconds(.01f);
			}

		}

		// Next Level
		else if (number == 3)
			
		{
			
			while (rotation < 20)
			{
				
				// The move has two phases. First the button slides left 0.2 per step until x is -4
				// or less with y at 0 or less. Then it covers 40% of the remaining gap to x 10 on
				// each step.
				if (partTow == false) 
				{
				transform.position = Vector3.MoveTowards(transform.position,new Vector3(-4,0,0), .2f);
				}
				else if ( partTow == true)
				{
					transform.position = Vector3.Lerp(transform.position,new Vector3(10,0,0), .4f);
	
				}
				
				transform.rigidbody2D.isKinematic = true;
				angle -= 10;
				if (transform.position.x <=-4)
				{
					if (transform.position.y <=0)
					{
						partTow = true;
					}
				}
				
				transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
				
				
				// Unity's Vector3 equality allows a tiny tolerance, so the repeated lerp can meet
				// this test.
				if (transform.position == new Vector3(10,0,0))
				{
					
					// Scenes are loaded by name from the build index: index 5 loads scene "6", and
					// anything past 72 loads create.
					int current = Application.loadedLevel + 1;

					if (current <= 72) {
						Application.LoadLevel(current.ToString());
					} else if (current > 72) 
					{
						
						Application.LoadLevel("create");
					}
					
					DragTransform.DragedObjectCount = 0;
					CollideWithGround.Redtile = 0;
					
					
				}
				
				yield return new WaitForSeconds(.01f);
			}
		}




		}

}
