using UnityEngine;
using System.Collections;

public class face : MonoBehaviour {
	bool leftApp = false;

	private void OnMouseDown()
	{
		if(transform.name=="facebook")
		{
			StartCoroutine(OpenFacebookPage());
		}
		if(transform.name=="music")
		{
			StartCoroutine(OpenFacebookPage());
		}
		
	}
	/// <summary>
	/// The Facebook app link is tried first. If the app opens, OnApplicationPause sets leftApp
	/// within the one second wait. Otherwise the web page opens. For music no app link is tried.
	/// </summary>
	IEnumerator OpenFacebookPage()
	{
		// Try to open the page in the Facebook app first.
		if(transform.name=="facebook")
		{
			Application.OpenURL("fb://page/1000000000000000");
		}


		// Here we wait one second, that is the time the facebook app needs to load.
		yield return new WaitForSeconds(1f);
		
		// From here onwards we check if we really have left the app, if not then the application cant be installed and we need
		// to go to the normal Facebook page.
		if (leftApp)
		{
			// Reset the bool so we can run through this block if we need to open the Facebook page again.
			leftApp = false;
		}
		else
		{
			// Open the 'normal' Facebook page
			if(transform.name=="facebook")
			{
				Application.OpenURL("https://www.facebook.com/pages/ExampleStudio/1000000000000000?ref=hl");
			}
			if(transform.name=="music")
			{
				Application.OpenURL("https://soundcloud.com/example-composer");
			}
		}
	}
	
	/// <summary>
	/// Also called on resume, so any pause during the wait counts as having left the app.
	/// </summary>
	void OnApplicationPause()
	{
		leftApp = true;
	}
}
