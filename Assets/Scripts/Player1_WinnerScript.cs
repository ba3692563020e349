/*
 * Shows a full-screen "Player 1 WINS!" button with the cursor visible; clicking it loads the
 * mainMenu scene.
 */
using UnityEngine;

public class Player1_WinnerScript : MonoBehaviour {

	public GUISkin _skin;

	void Start()
	{
		Screen.showCursor = true;
	}
	
	void OnGUI()
	{		
		GUI.skin = _skin;
	
		if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Player 1 WINS! \n Click To Continue"))
		{
			
			Application.LoadLevel("mainMenu");
			
		}
		
	}
}
