/*
 * Reads highscore rows from the database once on wake. While the highscores view is active, draws
 * up to seven rows of name, wins and losses.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighscoresScript : MonoBehaviour {
	
	public GUISkin _skin;
	private SQLConnectionScript sql;
	private List<SQLConnectionScript.highscoresStruct> _highscores;
	
	void Awake () {
		sql = new SQLConnectionScript();
		_highscores = sql.RetrieveHighscores();
	}
	
	void OnGUI () {
		// Scales the GUI from a 1024x768 layout; at 2048x1536 every rect doubles.
		Vector2 ResRatio = new Vector2 (Screen.width / 1024.0f, Screen.height / 768.0f);
		Matrix4x4 svmat = Matrix4x4.identity;
		svmat.SetTRS (new Vector3 (1f, 1f, 1f),Quaternion.identity, new Vector3(ResRatio.x, ResRatio.y, 1f));
		GUI.matrix = svmat;

		if(CameraScript._highscores) {
			GUI.skin = _skin;
			
			int _yAxis = 250;
			int _i = 0;
			
			foreach(SQLConnectionScript.highscoresStruct _highscore in _highscores) {
				GUI.Label(new Rect(12,_yAxis,330,60), _highscore._playerName);
				GUI.Label(new Rect(670,_yAxis,100,60), _highscore._win.ToString());
				GUI.Label(new Rect(860,_yAxis,100,60), _highscore._lost.ToString());
			
			_yAxis = _yAxis + 60;
			_i++;
				// Stops after seven rows: y starts at 250 and steps 60, so the last row sits at
				// 610.
				if(_i == 7)
					break;
			}
		}
		
		GUI.matrix = Matrix4x4.identity;
	}
}
