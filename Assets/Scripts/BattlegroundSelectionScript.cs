/*
 * Plays a hover animation named after the game object, forward on enter and backward on exit. A
 * click loads the arena scene that matches the object's name.
 */
using UnityEngine;

public class BattlegroundSelectionScript : MonoBehaviour {
	
	void OnMouseEnter()
	{
		animation[gameObject.name].speed = 1;
		animation.Play( gameObject.name );
	}
	
	void OnMouseExit()
	{
		if( animation.IsPlaying( gameObject.name ) )
		{
			animation[gameObject.name].speed = -1;
		}
		else
		{
			// When the clip has stopped, start reverse play from its end, not from time zero.
			animation[gameObject.name].time = animation[gameObject.name].length;
			animation[gameObject.name].speed = -1;
			animation.Play( gameObject.name );
		}

	}
	
	void OnMouseDown()
	{
		if(gameObject.name == "NewGame_Desert") {
			Application.LoadLevel("Desert");
		}
		else if(gameObject.name == "NewGame_Labyrinth") {
			Application.LoadLevel("Labyrinth");
		}
		else if( gameObject.name == "NewGame_OldTown") {
			Application.LoadLevel("OldTown");
		}
		else if(gameObject.name == "NewGame_Room") {
			Application.LoadLevel("Room");
		}
	}
}
