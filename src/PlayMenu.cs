/*
 * A press loads the Boss scene; Escape goes from Boss back to menu and quits from any other scene.
 */
using UnityEngine;

public class PlayMenu : MonoBehaviour 
{
	void OnPress (bool isDown) 
	{
		if (isDown == true)
		Application.LoadLevel ("Boss");
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown("escape"))
		{
			if(Application.loadedLevelName == "Boss")
			{
				Application.LoadLevel("menu");
			}
			else
			{
				Application.Quit();
			}
		}	
	}
}
