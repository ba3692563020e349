/*
 * Every frame spawns two cubes, one at each start point's x and z. Each cube's height is random
 * within 50 units either side of its point's height.
 */
using UnityEngine;

public class ShootingCubeScript : MonoBehaviour {
	
	public GameObject _shootingCubeLeft, _shootingCubeRight;
	public Transform _startPositionLeft, _startPositionRight;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Called every frame, so the spawn rate grows with frame rate.
		Instantiate(_shootingCubeLeft, new Vector3(_startPositionLeft.position.x, Random.Range(_startPositionLeft.position.y + 50, _startPositionLeft.position.y - 50), _startPositionLeft.position.z), Quaternion.identity);
		Instantiate(_shootingCubeRight, new Vector3(_startPositionRight.position.x, Random.Range(_startPositionRight.position.y + 50, _startPositionRight.position.y - 50), _startPositionRight.position.z), Quaternion.identity);

	}
}
