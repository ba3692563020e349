using UnityEngine;

public class RaycastShootingScript_Player2 : MonoBehaviour {

	public Camera _cam2;
	int _damageHit = 1;
	// Update is called once per frame
	void Update () {
		//Check if fire key is pressed
		if(Input.GetKey (KeyCode.KeypadEnter))
		{
			//display ray
			RaycastHit hit = new RaycastHit();
			// The ray starts at one quarter of screen height, the same point where the player 2
			// crosshair is drawn.
			Ray ray = _cam2.ScreenPointToRay(new Vector3(Screen.width*0.5f,Screen.height*0.25f,0f));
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
