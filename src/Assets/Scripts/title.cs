/*
 * Draws a 400x400 group centred on the screen, with a Start Game button that loads the scene
 * "screen1".
 */
using UnityEngine;

public class title : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	//Draw the main menu
	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		StartPrompt();		
		GUILayout.EndArea();
	}  

	public void StartPrompt(){
		int groupWidth = 400;
		int groupHeight = 400;
		float mainCenterX = Screen.width / 2;
		float mainCenterY = Screen.height / 2;
		
		int widthOrigin = groupWidth/2;
		int heightOrigin = groupHeight/2;
		GUI.BeginGroup(new Rect(mainCenterX - widthOrigin, mainCenterY - heightOrigin, groupWidth, groupHeight));
		
		int startButtonW = 100;
		int startButtonH = 20;

		// The button is centred horizontally, and its top at (200-10)/0.7, about 271, puts it
		// below the group's middle.
		if(GUI.Button(new Rect(widthOrigin - (startButtonW/2), (heightOrigin - (startButtonH/2))/0.7f, startButtonW, startButtonH), "Start Game")) 
		{
			Application.LoadLevel("screen1");
		}
		GUI.EndGroup();
	}
}
