/*
 * Runs the main menu. Start hides the play panel, shows the working or the disabled Continue
 * button, applies the saved post-processing choice and the language flag, and unlocks the cursor.
 * In the first Update, it copies saved hit points, thirst and hunger from Load_Prefs into the
 * FPSPlayer reached through the main camera's CameraControl. After that, it redraws the flags
 * whenever LeanLocalization raises its change flag. The UI callbacks toggle the play panel, play a
 * click sound, quit the game, and store the post-processing choice in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lean.Localization;
using System;
using UnityEngine.PostProcessing;

//класс сообщений
[System.Serializable]
public class Message
{
    //сам текст сообщения
    public string text;
    //компонент текста текущего сообщения
    public Text textObject;
}
public class Game_Manager_Menu : MonoBehaviour {
	public GameObject UI_PLAY_BackGround;
	public GameObject Button_Continue_on;
	public GameObject Button_Continue_off;
	public Toggle Post_Processing_Toggle;

	public GameObject flag_EN;
	public GameObject flag_RU;

	[HideInInspector]
	public AudioSource sfx;
	
	public AudioClip cash;

	private GameObject playerObj;
	private FPSPlayer FPSPlayerComponent;



	private bool update_player_parameters;

	// Use this for initialization
	void Start () {

		sfx = GetComponent<AudioSource> ();

		UI_PLAY_BackGround.SetActive (false);

		// A value of 0 shows the working Continue button; any other value shows the disabled one.
		if (Load_Prefs.new_game == 0) {

			Button_Continue_on.SetActive (true);
			Button_Continue_off.SetActive (false);

		} else {

			Button_Continue_on.SetActive (false);
			Button_Continue_off.SetActive (true);
		}

		Post_Processing_Update ();

		All_Flags_Update ();

		Load_Prefs.lock_cursor = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Doing this in Update rather than Start lets it run after the Start methods of objects
		// loaded with the scene, and the flag stops it from repeating.
		if (!update_player_parameters) {
			
			playerObj = Camera.main.transform.GetComponent<CameraControl> ().playerObj;
			FPSPlayerComponent = playerObj.GetComponent<FPSPlayer> ();
			FPSPlayerComponent.hitPoints = Load_Prefs.Player_hitPoints;
			FPSPlayerComponent.thirstPoints = Load_Prefs.Player_thirst;
			FPSPlayerComponent.hungerPoints = Load_Prefs.Player_hunger;
			FPSPlayerComponent.HealPlayer (0, false);
			FPSPlayerComponent.UpdateThirst (0);
			FPSPlayerComponent.UpdateHunger (0);


			update_player_parameters = true;
		}

		if (LeanLocalization.check_change_lang) {
			All_Flags_Update ();
			// The flag is static and shared, so clearing it here means each language change is
			// handled only once.
			LeanLocalization.check_change_lang = false;
		}



	}

	//воспроизводим звук нажатия мыши
	public void Click_sfx() {
		sfx.clip = cash;
		sfx.PlayOneShot(sfx.clip, 1f);    }

	private void All_Flags_Update(){

		// Only English and Russian are matched; any other language leaves the flags as they were.
		if (LeanLocalization.CurrentLanguage == "English") {

			All_Flags_Off ();
			flag_EN.SetActive (true);
		} 

		if (LeanLocalization.CurrentLanguage == "Russian") {

			All_Flags_Off ();
			flag_RU.SetActive (true);
		}

	}
	private void All_Flags_Off(){
		flag_EN.SetActive (false);
		flag_RU.SetActive (false);
	}



	//выйти из игры
	public void Quit_Game()
	{
		Application.Quit();
	}



	//UI кнопка PLAY - показать или скрыть окно запуска игры
	public void But_PLAY(){

		// Unity's overloaded bool check also treats a destroyed panel as missing.
		if(UI_PLAY_BackGround){
			if (!UI_PLAY_BackGround.activeSelf) {
				UI_PLAY_BackGround.SetActive (true);
			} else {
				UI_PLAY_BackGround.SetActive (false);
			}

		}

	}

	public void Close_But_PLAY(){
		if (UI_PLAY_BackGround) {
			UI_PLAY_BackGround.SetActive (false);
		}
	}



	//активация и отключение пост процессинга
	public void Post_Processing(){ 

		// FindObjectsOfType skips inactive objects, so post-processing on disabled cameras is left
		// as it is.
		PostProcessingBehaviour[] posts_proc_scripts = FindObjectsOfType(typeof(PostProcessingBehaviour)) as PostProcessingBehaviour[];

		if (Post_Processing_Toggle.isOn) {
			foreach (var comp in posts_proc_scripts) {
				comp.enabled = true;
			}
			Load_Prefs.check_Post_Processing = 1;
			PlayerPrefs.SetInt ("check_Post_Processing", Load_Prefs.check_Post_Processing);
			// Save writes the choice out now, instead of when the application quits.
			PlayerPrefs.Save ();
		}

		if (!Post_Processing_Toggle.isOn) {
			foreach (var comp in posts_proc_scripts) {
				comp.enabled = false;
			}
			Load_Prefs.check_Post_Processing = 0;
			PlayerPrefs.SetInt ("check_Post_Processing", Load_Prefs.check_Post_Processing);
			PlayerPrefs.Save ();
		}



	}

	public void Post_Processing_Update(){ 

		PostProcessingBehaviour[] posts_proc_scripts = FindObjectsOfType(typeof(PostProcessingBehaviour)) as PostProcessingBehaviour[];

		// Values other than 0 and 1 leave both the toggle and the components untouched.
		if (Load_Prefs.check_Post_Processing == 0) {
			Post_Processing_Toggle.isOn = false;

			foreach (var comp in posts_proc_scripts) {
				comp.enabled = false;
			}
		} else if (Load_Prefs.check_Post_Processing == 1){
			Post_Processing_Toggle.isOn = true;

			foreach (var comp in posts_proc_scripts) {
				comp.enabled = true;
			}
		}

	}

}
