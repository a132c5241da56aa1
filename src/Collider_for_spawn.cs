/*
 * Trigger zone that turns on all its child objects while a collider named with "FPS Player" is
 * inside, and turns them off when it leaves.
 */
using UnityEngine;

public class Collider_for_spawn : MonoBehaviour {
    /// <summary>
    /// Stops the children from being reactivated on every physics step while the player stays
    /// inside.
    /// </summary>
    bool check_on;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerStay(Collider other) {
        if (other.name.Contains("FPS Player") && check_on == false) {
            foreach (Transform child in transform) {
                child.gameObject.SetActive (true);
            }
            check_on = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.name.Contains("FPS Player") && check_on == true) {
            foreach (Transform child in transform) {
                child.gameObject.SetActive (false);
            }
            check_on = false;
        }
    }
}
