/*
 * Shows and rebinds the control keys stored in the database. Start reads the control list. While
 * the options flag is set, OnGUI draws five action labels and a key button per player. A click
 * records that key's list index and arms capture; the next key press replaces the entry and writes
 * the whole list back.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptionsScript : MonoBehaviour {

	List<string> _controls;
	
	public GUISkin skin;
	
	private int _keyPos;
	private bool _buttonPressed;
	private SQLConnectionScript sql;
	public static bool _options;
			
	void Start() {
		sql = new SQLConnectionScript();
		_controls = sql.RetrieveControls();
	}
	
	void OnGUI() {
		Vector2 ResRatio = new Vector2 (Screen.width / 1024.0f, Screen.height / 768.0f);
		Matrix4x4 svmat = Matrix4x4.identity;
		svmat.SetTRS (new Vector3 (1f, 1f, 1f),Quaternion.identity, new Vector3(ResRatio.x, ResRatio.y, 1f));
		GUI.matrix = svmat;
		
		// if options view is active then show the options
		if(_options) {
			GUI.skin = skin;
			
			// Labels use indices 1,5,9,13,17. Each player 1 key sits one index after its label,
			// and each player 2 key two after.
			GUI.Label( new Rect(120, 320, 200, 50), _controls[1]);
			GUI.Label( new Rect(120, 395, 200, 50), _controls[5]);
			GUI.Label( new Rect(120, 470, 200, 50), _controls[9]);
			GUI.Label( new Rect(120, 545, 200, 50), _controls[13]);
			GUI.Label( new Rect(120, 610, 200, 50), _controls[17]);
			
			// A click stores the list index of the shown key (e.g. player 1 shoot is 18) and waits
			// for a key.
			if (GUI.Button( new Rect( 400, 320, 200, 50), _controls[2])) {
			_keyPos = 2;
			_buttonPressed = true;
			}
			if (GUI.Button ( new Rect( 400, 395, 200, 50), _controls[6])) {
			_keyPos = 6;
			_buttonPressed = true;
			}
			if (GUI.Button( new Rect( 400, 470, 200, 50), _controls[10])) {
			_keyPos = 10;
			_buttonPressed = true;
			}
			if (GUI.Button( new Rect( 400, 545, 200, 50),  _controls[14])) {
			_keyPos = 14;
			_buttonPressed = true;
			}
			if (GUI.Button( new Rect( 400, 610, 200, 50), _controls[18])) {
			_keyPos = 18;
			_buttonPressed = true;
			}



			// The right column is player 2; each index is one above the matching player 1 index.
			if (GUI.Button( new Rect( 690, 320, 200, 50), _controls[3])) {
			_keyPos = 3;
			_buttonPressed = true;
			}
			if (GUI.Button ( new Rect( 690, 395, 200, 50), _controls[7])) {
			_keyPos = 7;
			_buttonPressed = true;
			}
			if (GUI.Button( new Rect( 690, 470, 200, 50), _controls[11])) {
			_keyPos = 11;
			_buttonPressed = true;
			}
			if (GUI.Button( new Rect( 690, 545, 200, 50),  _controls[15])) {
			_keyPos = 15;
			_buttonPressed = true;
			}
			if (GUI.Button( new Rect( 690, 610, 200, 50), _controls[19])) {
			_keyPos = 19;
			_buttonPressed = true;
			}
		
			// if the button is pressed then get the pressed key and update the database with the new key
			// (only the KeyDown pass of OnGUI carries the key; the frame's other passes carry none)
			if (Input.anyKeyDown && _buttonPressed && Event.current.type == EventType.KeyDown) {
				Event e = Event.current;
				// Stores the KeyCode name, e.g. "UpArrow", and clears capture so later keys don't
				// overwrite it.
				_controls[_keyPos] = e.keyCode.ToString();
				_buttonPressed=false;
				// The full list is written, and InstructionScript rereads it when its view opens.
				sql.UpdateControls(_controls);
			}
		}
		
		GUI.matrix = Matrix4x4.identity;
	}	
}
