/*
 * Animates a shield that follows anomaly_main. It stays off while that object is inactive; after
 * deactivate() starts a cooldown of the inspector's rec_time seconds, it comes back on once the
 * cooldown ends.
 */
using UnityEngine;

public class Defence_Sphere : MonoBehaviour {

	public GameObject anomaly_main;
	public float rec_time;
	private float check_rec_time;
	private Animator anim;

	void Start () {
		anim = GetComponent<Animator> ();
		check_rec_time = rec_time;
		rec_time = 0;
		anim.SetBool ("activate", true);
	}
	void Update () {
		if (anomaly_main) {
			if (anomaly_main.activeSelf) {
				if (rec_time > 0) {
					rec_time -= Time.deltaTime;
				} else {
					// Clamping to exactly 0 matters because both reactivation and deactivate()
					// test rec_time == 0.
					rec_time = 0;
				}
				if (rec_time == 0 && !anim.GetBool ("activate")) {
					anim.SetBool ("deactivate", false);
					anim.SetBool ("activate", true);
				}
			} else {
				anim.SetBool ("activate", false);
				anim.SetBool ("deactivate", true);
			}
		}
	}

	public void deactivate(){
		if (rec_time == 0) {
			anim.SetBool ("activate", false);
			anim.SetBool ("deactivate", true);
			rec_time = check_rec_time;
		}
	}

	public void fin(){
		anim.SetBool ("activate", false);
		anim.SetBool ("deactivate", true);
		anim.SetBool ("fin", true);
		CameraShake.Shake (13.0f, 0.1f);
	}
}
