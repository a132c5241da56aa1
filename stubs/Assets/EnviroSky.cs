// Replaces the EnviroSky sky and time-of-day asset: only its game clock, which starts from the save and runs with Time.deltaTime.
using UnityEngine;

public class EnviroSky : MonoBehaviour {

	public class EnviroTime {
		public int Days;
		public int Hours;
		public int Minutes;
	}

	public static EnviroSky instance;
	public EnviroTime GameTime = new EnviroTime();
	public float currentDay;
	public float currentHour;

	// game minutes that pass in one second of play
	const float minutesPerSecond = 1f;
	double totalMinutes;

	void Awake () {
		instance = this;
		totalMinutes = ((double)Load_Prefs.game_time[0] * 24 + Load_Prefs.game_time[1]) * 60 + Load_Prefs.game_time[2];
		Update_Time();
	}

	void Update () {
		totalMinutes += Time.deltaTime * minutesPerSecond;
		Update_Time();
	}

	void Update_Time () {
		GameTime.Days = (int)(totalMinutes / 1440);
		GameTime.Hours = (int)(totalMinutes / 60 % 24);
		GameTime.Minutes = (int)(totalMinutes % 60);
		currentDay = GameTime.Days;
		currentHour = (float)(totalMinutes / 60 % 24);
	}

	/// <summary>
	/// Writes the clock into Load_Prefs.game_time and the saved game_time keys.
	/// </summary>
	public void Save () {
		Load_Prefs.game_time[0] = GameTime.Days;
		Load_Prefs.game_time[1] = GameTime.Hours;
		Load_Prefs.game_time[2] = GameTime.Minutes;
		PlayerPrefs.SetInt("game_time_day", Load_Prefs.game_time[0]);
		PlayerPrefs.SetInt("game_time_hour", Load_Prefs.game_time[1]);
		PlayerPrefs.SetInt("game_time_minute", Load_Prefs.game_time[2]);
		PlayerPrefs.Save();
	}
}
