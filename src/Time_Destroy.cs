using UnityEngine;

public class Time_Destroy : MonoBehaviour {

	/// <summary>
	/// Seconds left; zero or less destroys the object on the first frame.
	/// </summary>
	public float time;

	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if (time < 0) {
			Destroy (gameObject);
		}
	}
}
