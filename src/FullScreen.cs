/*
 * Scales its sprite once at Start so it fills the orthographic view of the camera on the same
 * object.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour {



	void Start () 
	{
		ResizeSpriteToScreen(gameObject, camera, 1, 1);
	}
	
	void ResizeSpriteToScreen(GameObject theSprite, Camera theCamera, int fitToScreenWidth, int fitToScreenHeight)
	{
		
		SpriteRenderer sr = theSprite.GetComponent<SpriteRenderer> ( );
		
		// we first set the scale back to originalScale
		theSprite.transform.localScale = new Vector3(1,1,1);
		
		// grab sprite size and make a few convenience variables

		float width = sr.sprite.bounds.size.x;
		float height	= sr.sprite.bounds.size.y;


		
		float worldScreenHeight = theCamera.orthographicSize*2f;

		
		// For example, orthographicSize 5 on a 1920 by 1080 screen gives a view 10 units high and
		// about 17.8 wide.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;



		if (fitToScreenWidth != 0)
		{
			// The fit arguments divide the scale: 1 fills the view exactly, and 0 leaves that axis
			// at 1. Assigning a Vector2 sets the z scale to 0.
			Vector2 newScaleSpriteWidth = new Vector2((worldScreenWidth / width) / fitToScreenWidth,theSprite.transform.localScale.y);
			theSprite.transform.localScale = newScaleSpriteWidth;
		}

		if (fitToScreenHeight != 0)
		{
			Vector2 newScaleSpriteHeight = new Vector2(theSprite.transform.localScale.x,(worldScreenHeight / height) / fitToScreenHeight);
			theSprite.transform.localScale = newScaleSpriteHeight;
		}



	}
}
