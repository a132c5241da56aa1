/*
 * Shows a localized phrase from Lean Localization on a text component and sets its color to
 * normal_color. The TextMeshPro flag picks either a legacy TextMesh or a TMP_Text. Start and
 * OnEnable apply the phrase once, and Update applies it again every frame when isMenu is set, so a
 * language change shows up on menus. Start can also add the saved game time to the text. With
 * UI_Last_time set, the text is replaced by a countdown.
 */
using UnityEngine;
using Lean.Localization;
using TMPro;


public class Text_Localization : MonoBehaviour {
	
	public string Phrase;
	public bool TextMeshPro;
	public bool isMenu;
	public Color normal_color;
	public Color second_color;

	public bool Congratulation_txt_TMP;

	public bool UI_Last_time;
	public float time_UI_Last_time;

	void Start () {
		//Lean Localization
		if (!TextMeshPro) {
			GetComponent<TextMesh> ().color = normal_color;
			GetComponent<TextMesh> ().text = LeanLocalization.GetTranslationText(Phrase);
		} else {
			GetComponent<TMP_Text>().color = normal_color;
			GetComponent<TMP_Text>().text = string.Empty + LeanLocalization.GetTranslationText(Phrase);
		}

		// This branch and the UI_Last_time branch use TMP_Text whatever TextMeshPro says, so they
		// need that component. game_time is read as day, hour, minute; for example {2,5,30}
		// appends "2d 5h 30m".
		if (Congratulation_txt_TMP) {
			if (EnviroSky.instance != null) {
				EnviroSky.instance.Save ();
			}
			GetComponent<TMP_Text>().text = GetComponent<TMP_Text>().text + Load_Prefs.game_time[0] + "d " + Load_Prefs.game_time[1] + "h " + Load_Prefs.game_time[2] + "m";
		}

		// Start shows the raw starting seconds, and Update replaces them from the next frame on.
		if (UI_Last_time)
			GetComponent<TMP_Text> ().text = string.Empty + time_UI_Last_time;
	}


	void OnEnable()
	{
		if (!TextMeshPro) {
			GetComponent<TextMesh>().color = normal_color;
			GetComponent<TextMesh>().text = LeanLocalization.GetTranslationText(Phrase);
		} else {
			GetComponent<TMP_Text>().color = normal_color;
			GetComponent<TMP_Text>().text = string.Empty + LeanLocalization.GetTranslationText(Phrase);
		}
	}

	void Update()
	{
		//Lean Localization
		if (isMenu)
		{
			if (!TextMeshPro) {
				GetComponent<TextMesh>().color = normal_color;
				GetComponent<TextMesh>().text = LeanLocalization.GetTranslationText(Phrase);
			} else {
				GetComponent<TMP_Text>().color = normal_color;
				GetComponent<TMP_Text>().text = string.Empty + LeanLocalization.GetTranslationText(Phrase);
			}
		}


		if (UI_Last_time) {
			time_UI_Last_time -= Time.deltaTime;
			// The value is rounded, so 3.4 left shows "3" and 2.6 also shows "3". Below zero the
			// text is cleared, though the timer keeps falling.
			if (time_UI_Last_time >= 0)
				GetComponent<TMP_Text> ().text = string.Empty + Mathf.RoundToInt (time_UI_Last_time);
			else {
				GetComponent<TMP_Text> ().text = string.Empty;
			}
		}
	}
}
