using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Health and lives for player 2; when lives run out it writes the result to the high-score table
/// and loads the player 1 win scene.
/// </summary>
public class HealthScript_Player2 : MonoBehaviour {
	//The health of Player2
	public static int _health = 50;

	public static string _player2name = "Enter Player 2 Name Here";
	public GUISkin _skin;

	int _lives = 3;
	bool _lost;
	bool _player1Exist;
	bool _player2Exist;
	SQLConnectionScript sql;
	List<SQLConnectionScript.highscoresStruct> _highscores;
	void Awake(){
		sql = new SQLConnectionScript();
		_highscores = sql.RetrieveHighscores ();
	}
	// Use this for initialization
	void Start () {
		//Set initial health for Player 2
		_health = 50;
	}
	
	//Recieving damage
	void ApplyDamage(int damageHit)
	{
		//Check if unit is already dead
		if(_health == 0)
		{
			// Health only reaches zero by damage, so the hit landing at zero is the one that costs
			// a life; health goes negative here and stays so until Transport resets it to 50.
			_health -= damageHit;
			
			//reduce lives
			_lives--;
			RobotMovement_Player2._isDead = true;
			
			//Check if player is still alive
			if(_lives == 0){
				//for game finish
				_health = -20;
				_lost=true;
			}
			
		}
		else if(_health > 0)
		{
			//Apply damage to health unit
			_health -= damageHit;
			
		}
	}
	
	//health display
	void OnGUI()
	{
		//Assign GUIskin
		GUI.skin = _skin;
		//Health Display
		GUI.Label(new Rect( 10, Screen.height/2 + 10, 100, 60), "Health : "+_health);
		GUI.Label(new Rect( Screen.width/2 - 10, Screen.height/2 + 10, 100, 60), _player2name);
		GUI.Label(new Rect( Screen.width - 70, Screen.height/2 + 10, 100, 60), "Lives : "+_lives);
		//Check if player lost
		if(_lost)
		{
			// Each matching row gets one update: player 2's row gains a loss and player 1's a win.
			// The count that doesn't change is kept.
			for(int i =0 ;i<_highscores.Count;i++){
				if (_highscores[i]._playerName == _player2name) {
					SQLConnectionScript.highscoresStruct h = new SQLConnectionScript.highscoresStruct();
					h._id = (_highscores[i]._id);
					h._playerName = (_highscores[i]._playerName);
					h._win = _highscores[i]._win;
					h._lost = (_highscores[i]._lost)+1;
					sql.UpdateHighscores(h);
					_player2Exist = true;
				}
				else if (_highscores[i]._playerName == HealthScript_Player1._player1name) {
					SQLConnectionScript.highscoresStruct h = new SQLConnectionScript.highscoresStruct();
					h._id = (_highscores[i]._id);
					h._playerName = (_highscores[i]._playerName);
					h._win = (_highscores[i]._win)+1;
					h._lost = _highscores[i]._lost;
					sql.UpdateHighscores(h);
					_player1Exist = true;
				}
				
			}
			// A name with no row yet is inserted with id 0, a single win for player 1 and a single
			// loss for player 2.
			if (!_player1Exist) {
				SQLConnectionScript.highscoresStruct h = new SQLConnectionScript.highscoresStruct();
				h._id = 0;
				h._playerName = HealthScript_Player1._player1name;
				h._win = 1;
				h._lost = 0;
				sql.InsertHighscores(h);
				_player1Exist = true;
			}
			if (!_player2Exist) {
				SQLConnectionScript.highscoresStruct h = new SQLConnectionScript.highscoresStruct();
				h._id = 0;
				h._playerName = _player2name;
				h._win = 0;
				h._lost = 1;
				sql.InsertHighscores(h);
				_player2Exist = true;
			}
			
			RobotMovement_Player2._isDead = false;
			// OnGUI runs several times per frame, so these writes can repeat until the scene
			// change takes effect.
			Application.LoadLevel("player1WinGame");
		}
	}
}
