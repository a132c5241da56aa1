/*
 * Binds a volume slider to the global listener volume and saves each change to PlayerPrefs at
 * once. Start mutes the listener; Update restores the slider value once
 * LevelLoadFade.load_level_fade is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_Music_volume : MonoBehaviour {
	
	public Slider sound_volume;
	private float check_sound_volume;
	
	void Start () {
		sound_volume.value = Load_Prefs.sound_volume;
		check_sound_volume = sound_volume.value;
		
		AudioListener.volume = 0;
	}
	
	void Update () {
		
		if (!LevelLoadFade.load_level_fade && AudioListener.volume != sound_volume.value) {
			AudioListener.volume = sound_volume.value;
		}
		
		// Сохраняем настройку громкости
		if (check_sound_volume != sound_volume.value) {
			check_sound_volume = sound_volume.value;
			
			AudioListener.volume = sound_volume.value;
			
			Load_Prefs.sound_volume = sound_volume.value;
			PlayerPrefs.SetFloat("sound_volume", Load_Prefs.sound_volume);
			PlayerPrefs.Save();
		}
	}
}
