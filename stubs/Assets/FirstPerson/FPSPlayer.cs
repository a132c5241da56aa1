// Replaces the first-person controller asset's player: its meters, level loading, saving and menu actions.
using UnityEngine;
using UnityEngine.SceneManagement;

public class FPSPlayer : MonoBehaviour {

	public float hitPoints = 100f;
	public float maximumHitPoints = 100f;
	public float thirstPoints;
	public float maxThirstPoints = 100f;
	public float hungerPoints;
	public float maxHungerPoints = 100f;
	public bool status_equipment;
	[HideInInspector]
	public FPSRigidBodyWalker FPSWalkerComponent;

	// build index of the shelter scene
	const int shelter_scene = 2;

	void Awake () {
		FPSWalkerComponent = GetComponent<FPSRigidBodyWalker>();
		maximumHitPoints = Load_Prefs.maximumHitPoints;
		maxThirstPoints = Load_Prefs.maxThirstPoints;
		maxHungerPoints = Load_Prefs.maxHungerPoints;
	}

	/// <summary>
	/// Adds amount to the hit points, up to maximumHitPoints.
	/// </summary>
	public void HealPlayer (float amount, bool isHungryThirsty = false) {
		hitPoints = Mathf.Clamp(hitPoints + amount, 0f, maximumHitPoints);
	}

	public void UpdateThirst (float amount) {
		thirstPoints = Mathf.Clamp(thirstPoints + amount, 0f, maxThirstPoints);
	}

	public void UpdateHunger (float amount) {
		hungerPoints = Mathf.Clamp(hungerPoints + amount, 0f, maxHungerPoints);
	}

	public void Load_Level (int level) {
		LevelLoadFade.load_level_fade = true;
		SceneManager.LoadScene(level);
	}

	/// <summary>
	/// Writes the player's meters, which the menu restores, and the level values, which nothing
	/// else saves.
	/// </summary>
	public void Save_Game () {
		Load_Prefs.Player_hitPoints = (int)hitPoints;
		Load_Prefs.Player_thirst = (int)thirstPoints;
		Load_Prefs.Player_hunger = (int)hungerPoints;
		PlayerPrefs.SetInt("Player_hitPoints", Load_Prefs.Player_hitPoints);
		PlayerPrefs.SetInt("Player_thirst", Load_Prefs.Player_thirst);
		PlayerPrefs.SetInt("Player_hunger", Load_Prefs.Player_hunger);
		PlayerPrefs.SetInt("lvl", Load_Prefs.lvl);
		PlayerPrefs.SetInt("lvl_cur_exp", Load_Prefs.lvl_cur_exp);
		PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
		PlayerPrefs.Save();
	}

	public void Play_Game () {
		Load_Level(shelter_scene);
	}

	public void Play_New_Game () {
		Load_Prefs.New_Game();
		Load_Level(shelter_scene);
	}

	/// <summary>
	/// Closes the in-game menu and resumes play.
	/// </summary>
	public void Exit_Menu () {
		Time.timeScale = 1f;
		Load_Prefs.lock_cursor = true;
	}

	public void RestartMap_ () {
		Load_Level(SceneManager.GetActiveScene().buildIndex);
	}
}

public class LevelLoadFade : MonoBehaviour {

	// true from the start of a level load
	public static bool load_level_fade;
}
