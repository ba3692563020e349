/*
 * Reads saved games on wake and, in the load-game view, shows each as a button. A click hands the
 * save to LoadedScript's statics and loads the scene named by its game type.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadDataScript : MonoBehaviour {
	
	public GUISkin _skin;
	
	private SQLConnectionScript sql;
	private List<SQLConnectionScript.loadDataStruct> _loadData;
	

	void Awake() {
		sql = new SQLConnectionScript();
		_loadData = sql.RetrieveLoadData();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnGUI() {	
		
		Vector2 ResRatio = new Vector2 (Screen.width / 1024.0f, Screen.height / 768.0f);
		Matrix4x4 svmat = Matrix4x4.identity;
		svmat.SetTRS (new Vector3 (1f, 1f, 1f),Quaternion.identity, new Vector3(ResRatio.x, ResRatio.y, 1f));
		GUI.matrix = svmat;
		
		if(CameraScript._loadGame)
		{	
			GUI.skin = _skin;
			
			int _yAxis = 200;
			foreach(SQLConnectionScript.loadDataStruct _load in _loadData)
			{
				if(GUI.Button( new Rect ( 50, _yAxis, 900, 60 ), "Game Type: "+_load._gameType+"\nGame Name: "+_load._gameName))
				{
					// These statics survive the scene load, so LoadedScript can apply them once
					// the new scene runs.
					LoadedScript._isLoaded = true;
					LoadedScript._loadedData = _load;
					Application.LoadLevel(_load._gameType);
				}
				// Buttons stack 60 apart from y 200; with PauseSaveScript's five-save cap, the
				// last sits at 440.
				_yAxis = _yAxis + 60;
			}
		}
		
		GUI.matrix = Matrix4x4.identity;

	}
}
