/*
 * Grows its object a little every frame until a size limit is reached and then removes it. While
 * it grows, it destroys any object that enters its trigger and carries the DestroyingItem tag.
 */
using UnityEngine;

public class BombIT : MonoBehaviour 
{
	public float maxSize = 1000f;
	public float BoombSpeed = 2f;   // have to be 0f minium

	private float CurrentSize;
	public string DestroyingItem = "Shape";
	 
	private CircleCollider2D explotion_radise;


	void Start () 
	{
	}

	void Update () 
	{

		// CurrentSize adds up the growth steps and is not read back from the scale. With maxSize
		// 1000 and BoombSpeed 2, the last growth step and the destroy both happen on frame 500.
		if (CurrentSize <= maxSize)
		{
			transform.localScale = 
				new Vector3(transform.localScale.x + BoombSpeed, transform.localScale.y + BoombSpeed , 0);
			
			CurrentSize += BoombSpeed;
		}

		// Destroy when get to target
		
		if (CurrentSize >= maxSize) 
		{
			Destroy(transform.gameObject);
		}

	
	}


	void OnTriggerEnter2D(Collider2D shape)
	{
		if(shape.transform.tag == DestroyingItem)
		{
			Destroy(shape.transform.gameObject);
		}
	}





}
