/*
 * Colours a ground tile red while an object tagged Shape rests on it and white again when it
 * leaves. The static Redtile keeps a running total of red tiles that every tile shares, and each
 * tile's Start sets it back to zero. When a Start-tagged trigger enters, the tile spawns Effect at
 * its own position.
 */
using UnityEngine;

public class CollideWithGround : MonoBehaviour 
{
	public GameObject Effect;
	public static int Redtile = 0;


	private int redTile;
	private bool CountIn;


	void Start () 
	{
		redTile = 0;
		Redtile = 0;
	}
	

	void OnCollisionEnter2D(Collision2D objectYouCollidedWith)
	{
		if (objectYouCollidedWith.transform.tag == "Shape") 
		{
		}
	}


	void OnCollisionExit2D(Collision2D coll)
		{
		if (coll.transform.tag == "Shape")
		{
			renderer.material.color = Color.white;
			
			if (CountIn == true) 
			{
				
				redTile -= 1;
				CountIn = false;
				// Every tile adds its own change to the shared count.
				Redtile -= 1;
			}
		}
		}

	void OnCollisionStay2D(Collision2D coll)
	{

		if (coll.transform.tag == "Shape")
		{

			// Stay fires on every physics step while the contact lasts, so CountIn lets a tile add
			// one to the total only once until an exit clears the flag.
			if (CountIn == false) 
			{	redTile +=1;
				CountIn = true;
				Redtile += 1;
			}
			renderer.material.color = Color.red;
		}
	}


	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.tag == "Start" )
		{
			Object.Instantiate(Effect, transform.position, transform.rotation);
		}
	}



}
