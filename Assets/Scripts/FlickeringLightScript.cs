/*
 * Each frame, 10% chance to toggle the light; turning it off plays a random bulb clip.
 */
using UnityEngine;

public class FlickeringLightScript : MonoBehaviour {
	public AudioClip[] _bulbSound = new AudioClip[4];
	
	void Update ()
	{
		if(Random.value > 0.9f)
		{
			if(light.enabled)
			{
				light.enabled = false;
				audio.clip = _bulbSound[Random.Range(0,4)];
				audio.Play();
			}
			else
				light.enabled = true;
		}
	}
}
