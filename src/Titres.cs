/*
 * Drives a title screen. Audio fades in from silence up to Load_Prefs.sound_volume at one unit per
 * second. The AnyKey_txt object appears once check_AnyKey_txt_time runs out, and any key pressed
 * after that sets the Animator's "out" bool. Sound_off and Load_Scene are not called here.
 * Sound_off starts a fade-out at 0.5 per second, and Load_Scene loads build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Titres : MonoBehaviour {

	public GameObject AnyKey_txt;
	public float check_AnyKey_txt_time;
	float check_sound_volume;
	bool sound_off;


	void Start () {
		AudioListener.volume = 0;
		if(AnyKey_txt && AnyKey_txt.activeSelf)
			AnyKey_txt.SetActive(false);
	}

	
	void Update () {

		if (check_sound_volume < Load_Prefs.sound_volume) {
			check_sound_volume += Time.deltaTime;
			AudioListener.volume = check_sound_volume;
		}

		if (check_AnyKey_txt_time > 0) {
			check_AnyKey_txt_time -= Time.deltaTime;
		} else {
			check_AnyKey_txt_time = 0;
			if (AnyKey_txt && !AnyKey_txt.activeSelf)
				AnyKey_txt.SetActive (true);
		}

		
		if (AnyKey_txt && AnyKey_txt.activeSelf && Input.anyKey) {
			gameObject.GetComponent<Animator> ().SetBool ("out", true);
		}

		if (sound_off) {
			if(AudioListener.volume > 0)
				AudioListener.volume -= Time.deltaTime * 0.5f;
			else
				AudioListener.volume = 0f;
		}
	}

	public void Sound_off()
	{
		sound_off = true;
	}

	public void Load_Scene()
	{
		SceneManager.LoadScene (0);
	}
}
