/*
 * While the new-game view is active, shows two name fields bound to the player-name statics until
 * continue is pressed.
 */
using UnityEngine;

public class InputBoxesScript : MonoBehaviour {

	public static bool _ready = false;
	public GUISkin _skin;
	
	void OnGUI()
	{
		if(CameraScript._newGame)
		{	
			GUI.skin = _skin;
			if(!_ready)
			{
				// Each field caps at 20 characters and writes straight into the static that saves
				// read.
				HealthScript_Player1._player1name = GUI.TextField( new Rect ( Screen.width / 2 - 100, Screen.height / 2 - 15, 200, 20 ), HealthScript_Player1._player1name, 20);
				HealthScript_Player2._player2name = GUI.TextField( new Rect ( Screen.width / 2 - 100, Screen.height / 2 + 15, 200, 20 ), HealthScript_Player2._player2name, 20);
			
				if(GUI.Button( new Rect ( Screen.width / 2 - 100, Screen.height / 2 + 40, 80, 20 ), "continue" ))
				{	
					// CameraScript clears _ready again when the main view returns.
					_ready = true;
					GameObject.FindGameObjectWithTag("inputBlocker").SetActive(false);
				}
			}
		}
	}
}
