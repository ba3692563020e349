/*
 * Pauses the match on Escape and offers save or quit. While paused, the cursor shows and
 * Time.timeScale is 0; resuming restores both. A save captures both players' positions and Euler
 * angles, plus the two boxes in OldTown. It stores the names joined by " VS " and the scene name
 * as game type, inserts the row and rereads the list. LoadDataScript and LoadedScript read these
 * rows back.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseSaveScript : MonoBehaviour {
	
	private bool _paused;
	public GUISkin _skin;
	
	private SQLConnectionScript sql;
	private List<SQLConnectionScript.loadDataStruct> _loadData;
	
	
	/// <summary>
	/// The save list is read when the scene wakes, and again after each save.
	/// </summary>
	void Awake () {
		sql = new SQLConnectionScript();
		_loadData = sql.RetrieveLoadData();
	}
	
	// Use this for initialization
	void Start () {
		// The cursor stays hidden during play and shows only while paused.
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
		// else-if means one Escape press either pauses or resumes, never both in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape) && _paused == false)
		{
			_paused = true;
			Screen.showCursor = true;
			// timeScale 0 halts physics and deltaTime-driven movement, while OnGUI keeps drawing
			// the menu.
			Time.timeScale = 0f;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && _paused)
		{
			_paused = false;
			Screen.showCursor = false;
			Time.timeScale = 1f;
		}
	}
	
	void OnGUI()
	{
		if(_paused)
		{
			GUI.skin = _skin;
			GUI.Label ( new Rect ( Screen.width / 2 - 100, Screen.height / 2 - 200, 200, 20 ), "Pause" );
			if( GUI.Button( new Rect ( Screen.width / 2 - 110,  Screen.height / 2 - 20, 220, 20 ), "Save game") )
			{
				// When five saves are listed, the oldest (the list is ordered by id) is deleted
				// before the new one is added.
				if(_loadData.Count == 5)
					sql.deleteLoadData(_loadData[0]._id);
					
				Transform _player1 = GameObject.FindGameObjectWithTag("player1").transform;
				Transform _player2 = GameObject.FindGameObjectWithTag("player2").transform;
				
				SQLConnectionScript.loadDataStruct _loadDataStruct = new SQLConnectionScript.loadDataStruct();
				_loadDataStruct._id = 0;
				// The " VS " separator is what LoadedScript splits on to restore the two names.
				_loadDataStruct._gameName = HealthScript_Player1._player1name + " VS " + HealthScript_Player2._player2name;
				// The scene name doubles as game type, which LoadDataScript passes to
				// Application.LoadLevel.
				_loadDataStruct._gameType = Application.loadedLevelName;
				_loadDataStruct._player1pos_x = _player1.position.x;
				_loadDataStruct._player1pos_y = _player1.position.y;
				_loadDataStruct._player1pos_z = _player1.position.z;
				_loadDataStruct._player2pos_x = _player2.position.x;
				_loadDataStruct._player2pos_y = _player2.position.y;
				_loadDataStruct._player2pos_z = _player2.position.z;
				_loadDataStruct._player1rot_x = _player1.eulerAngles.x;
				_loadDataStruct._player1rot_y = _player1.eulerAngles.y;
				_loadDataStruct._player1rot_z = _player1.eulerAngles.z;
				_loadDataStruct._player2rot_x = _player2.eulerAngles.x;
				_loadDataStruct._player2rot_y = _player2.eulerAngles.y;
				_loadDataStruct._player2rot_z = _player2.eulerAngles.z;
				
				// Only OldTown has the tagged boxes, so other scenes leave the box fields unset.
				if(Application.loadedLevelName == "OldTown")
				{
					Transform _box1 = GameObject.FindGameObjectWithTag("box1").transform;
					Transform _box2 = GameObject.FindGameObjectWithTag("box2").transform;
				
					_loadDataStruct._box1pos_x = _box1.position.x;
					_loadDataStruct._box1pos_y = _box1.position.y;
					_loadDataStruct._box1pos_z = _box1.position.z;
				
					_loadDataStruct._box2pos_x = _box2.position.x;
					_loadDataStruct._box2pos_y = _box2.position.y;
					_loadDataStruct._box2pos_z = _box2.position.z;
				
					_loadDataStruct._box1rot_x = _box1.eulerAngles.x;
					_loadDataStruct._box1rot_y = _box1.eulerAngles.y;
					_loadDataStruct._box1rot_z = _box1.eulerAngles.z;
				
					_loadDataStruct._box2rot_x = _box2.eulerAngles.x;
					_loadDataStruct._box2rot_y = _box2.eulerAngles.y;
					_loadDataStruct._box2rot_z = _box2.eulerAngles.z;
				}
				

				sql.InsertLoadData(_loadDataStruct);
				// Rereading keeps the count current for the five-save check on the next save.
				_loadData = sql.RetrieveLoadData();
			}
			if( GUI.Button( new Rect ( Screen.width / 2 - 110,  Screen.height / 2 + 20, 220, 20 ), "Exit To Windows") )
			{
				Application.Quit();
			}
		}
	}
}
