/*
 * Runs the main-menu text items. Hovering plays a clip named "TextIn_" plus the item's text
 * forward, and leaving plays it backward. Clicking sets the CameraScript view flags according to
 * the text. Awake puts the flags back to the main view when the menu scene starts. Text that
 * matches no item quits the application.
 */
using UnityEngine;

public class MouseScript : MonoBehaviour {
	
	void Awake() {
		CameraScript._options = false;
		CameraScript._main = true;
		CameraScript._instructions = false;
		CameraScript._newGame = false;
		CameraScript._loadGame = false;
		CameraScript._instructions = false;
		
	}
	
	void OnMouseEnter()
	{
		// The clip name comes from the displayed text; for example, "Options" plays
		// "TextIn_Options".
		animation["TextIn_" + gameObject.GetComponent<TextMesh>().text].speed = 1;
		animation.Play( "TextIn_" + gameObject.GetComponent<TextMesh>().text );
	}
	
	void OnMouseExit()
	{
		if( animation.IsPlaying( "TextIn_" + gameObject.GetComponent<TextMesh>().text ) )
		{
			animation["TextIn_" + gameObject.GetComponent<TextMesh>().text].speed = -1;
		}
		else
		{
			// A stopped clip is rewound to its end so the reverse play starts from the fully shown
			// pose.
			animation["TextIn_" + gameObject.GetComponent<TextMesh>().text].time = animation["TextIn_" + gameObject.GetComponent<TextMesh>().text].length;
			animation["TextIn_" + gameObject.GetComponent<TextMesh>().text].speed = -1;
			animation.Play( "TextIn_" + gameObject.GetComponent<TextMesh>().text );
		}

	}
	
	void OnMouseDown()
	{
		// _main stays true alongside _newGame. CameraScript tests _newGame first, so the camera
		// still goes to the new-game anchor.
		if(gameObject.GetComponent<TextMesh>().text == "New Game") {	//_newGame
			CameraScript._main = true;
			CameraScript._instructions = false;
			CameraScript._options = false;
			CameraScript._loadGame = false;
			CameraScript._highscores = false;
			CameraScript._newGame = true;
		}
		else if(gameObject.GetComponent<TextMesh>().text == "Instructions") {	//_instructions
			CameraScript._newGame = false;
			CameraScript._main = false;	
			CameraScript._options = false;
			CameraScript._loadGame = false;
			CameraScript._highscores = false;
			CameraScript._instructions = true;
		}
		else if(gameObject.GetComponent<TextMesh>().text == "Options") {	//_options
			CameraScript._newGame = false;
			CameraScript._main = false;
			CameraScript._instructions = false;
			CameraScript._options = true;
			CameraScript._loadGame = false;
			CameraScript._highscores = false;
			// OptionsScript draws from its own flag, and CameraScript clears that flag when the
			// main view returns.
			OptionsScript._options = true;
		}
		else if( gameObject.GetComponent<TextMesh>().text == "Back") {	//_back
			CameraScript._newGame = false;
			CameraScript._instructions = false;	
			CameraScript._options = false;
			CameraScript._loadGame = false;
			CameraScript._highscores = false;
			// In CameraScript, the main view also re-shows the input blocker and resets name
			// entry.
			CameraScript._main = true;
		}
		else if(gameObject.GetComponent<TextMesh>().text == "Load Game") {	//_loadGame
			CameraScript._newGame = false;
			CameraScript._instructions = false;
			CameraScript._options = false;
			CameraScript._loadGame = true;
			CameraScript._main = false;
			CameraScript._highscores = false;
		}
		else if( gameObject.GetComponent<TextMesh>().text == "Highscores") {	//_highscores
			CameraScript._newGame = false;
			CameraScript._instructions = false;
			CameraScript._options = false;
			CameraScript._loadGame = false;
			CameraScript._main = false;	
			CameraScript._highscores = true;
		}
		else {		//_quit
			// Any text not matched above, such as the quit item, ends the application.
			Application.Quit();
		}
	}
}
