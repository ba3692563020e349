using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Moves and animates player 2 using key names read from the database, and handles death and
/// respawn.
/// </summary>
public class RobotMovement_Player2 : MonoBehaviour {
	Animator _anime;
	//Player Movement speeds
	int _translateSpeed = 5;
	int _rotationSpeed = 100;
	
	//Aim at 2/3 section of screen
	public Texture2D _crosshairImage;
	public static bool _isDead = false;
	SQLConnectionScript sql ;
	List<String> _controls;
	// Use this for initialization
	void Awake(){
		_anime = GetComponent<Animator>();
		sql = new SQLConnectionScript();
		// RetrieveControls returns key names as strings; player 2 uses indices 3, 7, 11, 15 and
		// 19, each of which must be a valid KeyCode name, or Enum.Parse throws.
		_controls =sql.RetrieveControls ();
	}
	void Update ()
	{
		//Check if player is still alive to proceed
		if(!_isDead){
			//Checking key press
			if(Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[3]))||
			   Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[7]))||
			   Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[11]))||
			   Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[15]))){
				//forward & backward
				if(Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[3])))
				{
					_anime.SetBool("Back",false);
					// The speed is 5 units per second; rotation is 100 degrees per second, scaled
					// by deltaTime.
					transform.Translate(Vector3.forward * _translateSpeed * Time.deltaTime);
				}
				
				else if(Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[7])))
				{
					_anime.SetBool("Back",true);
					transform.Translate(Vector3.forward * -_translateSpeed * Time.deltaTime);
				}
				//rotation left & right
				if(Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[11])))
				{
					transform.Rotate(Vector3.up * -_rotationSpeed *Time.deltaTime);
				}
				else if(Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[15])))
				{
					transform.Rotate(Vector3.up * _rotationSpeed *Time.deltaTime);
				}
				//start running
				_anime.SetFloat ("Move", 2.0f);
			}
			else
			{
				//terminate running
				_anime.SetFloat ("Move", 0.0f);
			}
			//start fire with fire key
			if(Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), _controls[19])))
			{
				_anime.SetBool("Shooting",true);
			}
			else
			{
				_anime.SetBool("Shooting",false);
			}
		}
		else{
			// Dead runs for only one frame because it clears the flag at once, but movement keys
			// keep working before Transport runs.
			Dead();
		}
	}
	
	//aim 
	void OnGUI()
	{
		//Define x position for aim
		float xPos = Screen.width / 2 - _crosshairImage.width / 2;
		//Define y position for aim
		float yPos = Screen.height * 0.25f - _crosshairImage.height / 2;
		GUI.DrawTexture(new Rect(xPos, yPos, _crosshairImage.width, _crosshairImage.height), _crosshairImage);
	}
	//death comfirm
	void Dead()
	{
		_anime.SetBool ("Dead", true);
		
		//spawn to reposition after load second
		Invoke ("Transport",3.0f);
		
		//reset death status
		_isDead=false;
	}
	void Transport(){
		//reposition player after death
		//get spawn point
		SpawnPoints sp = new SpawnPoints();
		Vector3 spawnPoint = sp.SpawningPoint();
		//Apply spawn point
		transform.position =spawnPoint;
		//reset death animation
		_anime.SetBool("Dead",false);
		
		//Reset health points
		HealthScript_Player2._health = 50;
	}
}
