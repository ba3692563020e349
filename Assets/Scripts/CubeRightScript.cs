/*
 * Pushes along local −x every frame and removes the object and script after one second.
 */
using UnityEngine;

public class CubeRightScript : MonoBehaviour {
	
	void Update () {
		gameObject.rigidbody.AddRelativeForce(-Vector2.right * 500);
		Destroy(gameObject,1);
		Destroy(this,1);
	}
}
