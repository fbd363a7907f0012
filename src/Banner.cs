/*
 * Shows or hides the object named Banner, and when shown, sets its top anchor from the UI root's
 * manual height and the screen's aspect.
 */
using UnityEngine;


public class Banner : MonoBehaviour
{
	const float factor = 1080f / 6912f;
	public static bool hasBanner;


	// Use this for initialization
	private void Awake()
	{
		if(hasBanner == true)
			EnableBanner();
		else
			GameObject.Find ("Banner").GetComponent<UITexture>().enabled = false;
	}
	
	public static void EnableBanner ()
	{
		GameObject.Find ("Banner").GetComponent<UITexture>().enabled = true;
		
		float height = GameObject.Find ("UI Root").GetComponent<UIRoot>().manualHeight;
		float width;
		// In landscape the width is the full height; in portrait it is scaled by aspect. For
		// example, height 1920 on a 1080x1920 screen gives width 1080 and anchor 168.
		if (Screen.width > Screen.height)
			width = height;
		else
			width = height * Screen.width / Screen.height;
		GameObject.Find ("Banner").GetComponent<UIWidget>().topAnchor.absolute = (int)(width * factor);
	}
}
