using UnityEngine;
using System.Collections.Generic;

public class InstructionScript : MonoBehaviour {
	
	private List<string> _controls;
	
	private SQLConnectionScript sql;
	
	public GUISkin skin;
	
	void Start() {
			sql = new SQLConnectionScript();
			// Read again each time the view opens, so a key rebound in Options shows. Player 1 keys
			// sit at 2,6,10,14,18 and player 2 keys at 3,7,11,15,19, in the order forward, back,
			// left, right, shoot.
			_controls = sql.RetrieveControls();
	}

	void OnGUI() {	
		
		// Scales a 1024x768 layout to the current screen.
		Vector2 ResRatio = new Vector2 (Screen.width / 1024.0f, Screen.height / 768.0f);
		Matrix4x4 svmat = Matrix4x4.identity;
		svmat.SetTRS (new Vector3 (1f, 1f, 1f),Quaternion.identity, new Vector3(ResRatio.x, ResRatio.y, 1f));
		GUI.matrix = svmat;
		GUI.skin = skin;
		
		// if instructions view/camera is active then show the instructions
		if(CameraScript._instructions) {
			if(_controls == null)
				_controls = sql.RetrieveControls();
			
			GUI.Label(new Rect(100, 100, 900, 400), "The main objective of this game is to eliminate your opponent in a 1v1 match.\n Both players have 3 lives  and unlimited bullets");
			// The list needs at least 20 entries, or this indexing throws.
			GUI.Label(new Rect(100, 300, 700, 400), "Player 1 Controls:\n\n"+_controls[2]+" - Move Forward \n"+_controls[6]+" - Move Backwards \n"+_controls[10]+" - Turn Left \n"+_controls[14]+" - Turn Right \n"+_controls[18]+" - Shoot \n");
			GUI.Label(new Rect(500, 300, 700, 400), "Player 2 Controls:\n\n"+_controls[3]+" - Move Forward \n"+_controls[7]+" - Move Backwards \n"+_controls[11]+" - Turn Left \n"+_controls[15]+" - Turn Right \n"+_controls[19]+" - Shoot \n");
		}
		else
			_controls = null;
		
		GUI.matrix = Matrix4x4.identity;
		
	}
}
