/*
 * Each frame, after Update movement, turns the object to face the main camera with world up.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    void LateUpdate()
    {
		transform.LookAt(Camera.main.transform.position, Vector3.up);

		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
			transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
    }
}
