/*
 * Copies cam's field of view to this object's Camera every frame.
 */
using UnityEngine;

public class Depth_Camera_UI : MonoBehaviour {

	public GameObject cam;

	void Start () {
		
	}

	void Update () {
		GetComponent<Camera>().fieldOfView = cam.GetComponent<Camera>().fieldOfView;
	}
}
