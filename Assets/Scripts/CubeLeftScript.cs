/*
 * Pushes its object along local +x every frame and removes it after one second.
 */
using UnityEngine;

public class CubeLeftScript : MonoBehaviour {

	void Update () {
		gameObject.rigidbody.AddRelativeForce(Vector2.right * 500);
		Destroy(gameObject,1);
		Destroy(this,1);
	}
}
