/*
 * Lets the player drag a physics shape with the mouse and keeps it at the height it started at.
 * Two static counts are shared by every instance: shapes held by the mouse now, and shapes moving
 * under physics. OnMouseDown records the grab offset and starts a drag. Update moves the body
 * while dragging and Timer.TimOrDragEnd is false, and OnMouseUp ends the drag. Each instance's
 * Start zeroes both counts.
 */
using UnityEngine;

public class DragTransform : MonoBehaviour 
{
	public static int DragedObjectCount = 0;

	private Color mouseOverColor = Color.blue;
	private Color originalColor = Color.white;
	private bool dragging ;
	private float distance;
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 Direction;
	private Vector3 StartPosition;
	private Vector3 EndPosition;

	private float y;

	private bool MouseClickedTheObject;
	public static int movingObjectCount ;

	private bool countedMoving;


	void Start () 
	{
		DragedObjectCount = 0;
		movingObjectCount = 0;
		y = transform.position.y;
	}


	void OnMouseDown()
	{

		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		
		// screenPoint.z keeps the object's depth from the camera, so the cursor maps onto the
		// object's plane. The offset keeps the grabbed spot under the cursor instead of snapping
		// the centre to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint
			(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		StartPosition = Input.mousePosition;
		dragging = true;
		
		
		if (MouseClickedTheObject == false)
		{
			DragedObjectCount++;
			MouseClickedTheObject = true;
		}


	}

	void OnMouseUp()
	{

		dragging = false;

		EndPosition = Input.mousePosition;
		
		
		if (MouseClickedTheObject == true)
		{
			DragedObjectCount --;
			MouseClickedTheObject = false;
		}


		
	}

	// Update is called once per frame
	void Update ()
	{
		// Runs before the drag move, putting y back to the value from Start and z to 0.
		transform.position = new Vector3(transform.position.x, y, 0);

		if(dragging == true && Timer.TimOrDragEnd == false)
		{
			Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (screenPos) + offset ;
			
			rigidbody2D.isKinematic = true;
			rigidbody2D.fixedAngle = true;
			
			transform.position = curPosition;
			
		}
			if (dragging == false)
			{
				rigidbody2D.isKinematic = false;
				rigidbody2D.fixedAngle = false;
			}
			
			
	}
	


	
	void FixedUpdate()
	{
		// Moving means x speed above 0.01 either way or any y velocity; countedMoving makes each
		// shape count once in movingObjectCount.
		if (rigidbody2D.velocity.x > 0.010f || rigidbody2D.velocity.x < -0.010f || rigidbody2D.velocity.y != 0.000f) 
		{
			if (countedMoving == false) 
			{
				movingObjectCount ++;
			}

			countedMoving = true;
			
		}
		else if (rigidbody2D.velocity.x <= 0.01f) 
		{
			if (rigidbody2D.velocity.y <= 0.000f) 
			{
				if (countedMoving == true) 
				{
					movingObjectCount --;
				}
				countedMoving = false;
			}
		}

	}

	

			
		
}
