/*
 * Applies a pending save once, after the scene loads. While _isLoaded is set, Update places both
 * players, and the two boxes in OldTown, at their stored positions and angles. It then restores
 * both player names and clears the flag. LoadDataScript fills the statics just before loading the
 * scene.
 */
using UnityEngine;

public class LoadedScript : MonoBehaviour {
	
	public static SQLConnectionScript.loadDataStruct _loadedData;
	private string[] _name;
	public static bool _isLoaded;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(_isLoaded)
		{
			GameObject.FindGameObjectWithTag("player1").transform.position = new Vector3(_loadedData._player1pos_x, _loadedData._player1pos_y, _loadedData._player1pos_z);
			GameObject.FindGameObjectWithTag("player1").transform.eulerAngles = new Vector3(_loadedData._player1rot_x, _loadedData._player1rot_y, _loadedData._player1rot_z);
			GameObject.FindGameObjectWithTag("player2").transform.position = new Vector3(_loadedData._player2pos_x, _loadedData._player2pos_y, _loadedData._player2pos_z);
			GameObject.FindGameObjectWithTag("player2").transform.eulerAngles = new Vector3(_loadedData._player2rot_x, _loadedData._player2rot_y, _loadedData._player2rot_z);
			
			_name = new string[2];
			// Saves store names as "A VS B", so splitting on " VS " gives "A" and "B".
			_name = _loadedData._gameName.Split(new string[]{" VS "},System.StringSplitOptions.None);
			HealthScript_Player1._player1name = _name[0];
			HealthScript_Player2._player2name = _name[1];
			
			// Only OldTown saves carry box data, matching what PauseSaveScript writes.
			if(Application.loadedLevelName == "OldTown")
			{
				GameObject.FindGameObjectWithTag("box1").transform.position = new Vector3(_loadedData._box1pos_x, _loadedData._box1pos_y, _loadedData._box1pos_z);
				GameObject.FindGameObjectWithTag("box1").transform.eulerAngles = new Vector3(_loadedData._box1rot_x, _loadedData._box1rot_y, _loadedData._box1rot_z);
				GameObject.FindGameObjectWithTag("box2").transform.position = new Vector3(_loadedData._box2pos_x, _loadedData._box2pos_y, _loadedData._box2pos_z);
				GameObject.FindGameObjectWithTag("box2").transform.eulerAngles = new Vector3(_loadedData._box2rot_x, _loadedData._box2rot_y, _loadedData._box2rot_z);
			}
			
			// Clearing the flag stops Update from resetting the transforms every frame.
			_isLoaded = false;
		}
	}
}
