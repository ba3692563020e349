using UnityEngine;

public class RaycastShootingScript_Player1 : MonoBehaviour {
	public Camera _cam1;
	int _damageHit = 1;
	// Update is called once per frame
	void Update () {
		//Check if fire key is pressed
		if(Input.GetKey (KeyCode.Space))
		{
			//display ray
			RaycastHit hit = new RaycastHit();
			// The ray starts at three quarters of screen height, the same point where the player 1
			// crosshair is drawn.
			Ray ray = _cam1.ScreenPointToRay(new Vector3(Screen.width*0.5f,Screen.height*0.75f,0f));
			//check if bullet hit somewhere
			if(Physics.Raycast(ray, out hit, 100f))
			{
				//Detect player hit and apply damage
				hit.transform.SendMessage("ApplyDamage",_damageHit, SendMessageOptions.DontRequireReceiver);
				//debug use
				Debug.DrawLine(transform.position,hit.point, Color.red);
			}
		}
	}
}
