/*
 * Spins the shared skybox material with time, offset by 60.
 */
using UnityEngine;

public class Rotating_Skybox : MonoBehaviour {
	
	public float rotating_speed = 0f;
	
	void Update () {
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * rotating_speed + 60);
	}
}
