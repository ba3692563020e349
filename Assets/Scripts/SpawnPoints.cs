/*
 * Picks a spawn position for the loaded scene. Labyrinth and OldTown use a random fixed point and
 * Desert and Room a random point in a rectangle; any other scene gets the origin.
 */
using UnityEngine;

public class SpawnPoints
{
	private Vector3[] _spawnPointsOldCity = 
	{
		new Vector3(88,0,-66),
		new Vector3(-31,0,-78),	
		new Vector3(68,0,83),
		new Vector3(-17,0,40),
		new Vector3(24,0,-4)
	};
	private Vector3[] _spawnPointsLabyrinth = {
		new Vector3(84,0,-34),
		new Vector3(38,0,-55),
		new Vector3(44,0,-38),
		new Vector3(65,0,-32)
	};
	
	public Vector3 SpawningPoint()
	{
		if(Application.loadedLevelName == "Labyrinth") {
			// Integer Random.Range excludes the upper bound, giving indices 0–3 here.
			return _spawnPointsLabyrinth[Random.Range(0,_spawnPointsLabyrinth.Length)];
		}
		else if(Application.loadedLevelName == "Desert")
		{
			// Float Random.Range includes both ends, and y is always 0.
			return new Vector3(Random.Range(11f,70f),0,Random.Range(1f,65f));
		}
		else if(Application.loadedLevelName == "OldTown")
		{
			return _spawnPointsOldCity[Random.Range(0,_spawnPointsOldCity.Length)];
		}
		else if(Application.loadedLevelName == "Room")
		{
			return new Vector3(Random.Range(-24f,19f),0,Random.Range(1f,41f));
		}
		else
			return new Vector3( 0, 0, 0 );
	}
}
