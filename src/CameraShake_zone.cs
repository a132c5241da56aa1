using UnityEngine;

public class CameraShake_zone : MonoBehaviour {

    public GameObject sound;

    public float time_min;
    public float time_max;
    public float time_to_shake;


	// Use this for initialization
	void Start () {
        // The wait is picked at random between time_min and time_max.
        time_to_shake = Random.Range(time_min, time_max);
    }
	
	// Update is called once per frame
	void Update () {
        time_to_shake -= Time.deltaTime;
        if (time_to_shake < 0f) {
            // If this wait is under 5 s, the next shake restarts the current one.
            time_to_shake = Random.Range(time_min, time_max);
            CameraShake.Shake(5f, 0.1f);
        }
    }
}
