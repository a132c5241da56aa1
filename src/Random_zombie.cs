/*
 * Builds a character from part objects and, for survivors, keeps its stats in step with the saved
 * level. Start hides every part, then shows one random body, head and legs, or, with isSurvival,
 * the parts saved for survivor_num from the male or female set. Update raises hit points and
 * damage when that survivor's level in Load_Prefs rises. New_GoodNPC rolls a new survivor into
 * PlayerPrefs and then reloads the whole survivor table.
 */
using UnityEngine;

public class Random_zombie : MonoBehaviour {
	
	public GameObject[] Body_parts;
	public GameObject[] Head_parts;
	public GameObject[] Legs_parts;
	
	public bool isSurvival;
	public int survivor_num;
	public GameObject[] Body_parts_s_m;
	public GameObject[] Head_parts_s_m;
	public GameObject[] Legs_parts_s_m;
	public GameObject[] Body_parts_s_f;
	public GameObject[] Head_parts_s_f;
	public GameObject[] Legs_parts_s_f;
	
	/// <summary>
	/// Last level applied, compared each frame with the saved level.
	/// </summary>
	private int check_levelUp;
	/// <summary>
	/// True only in the frame a level rise was applied; reset at the top of each Update.
	/// </summary>
	public bool levelUP;
	
	void Start () {
		Hide_All_Parts();
		if (!isSurvival) {
			Body_parts[Random.Range(0,Body_parts.Length)].SetActive(true);
			Head_parts[Random.Range(0,Head_parts.Length)].SetActive(true);
			Legs_parts[Random.Range(0,Legs_parts.Length)].SetActive(true);
		}
		else {
			for (int i = 0; i < 4; i++) {
				// Only survivor_num 0 to 3 matches, so other values leave every part hidden.
				if (survivor_num == i) {
					// Column 8 equal to 1 picks the male set; any other value, including 2, picks
					// the female set.
					if (Load_Prefs.survivors[i,8] == 1) {
						Body_parts_s_m[Load_Prefs.survivors[i,1]].SetActive(true);
						Head_parts_s_m[Load_Prefs.survivors[i,2]].SetActive(true);
						Legs_parts_s_m[Load_Prefs.survivors[i,3]].SetActive(true);
					}
					else {
						Body_parts_s_f[Load_Prefs.survivors[i,1]].SetActive(true);
						Head_parts_s_f[Load_Prefs.survivors[i,2]].SetActive(true);
						Legs_parts_s_f[Load_Prefs.survivors[i,3]].SetActive(true);
					}
				}
			}
		}
		
		// Starting from the current level means no stat change fires on the first frame.
		check_levelUp = Load_Prefs.survivors[survivor_num,4];
	}
	
	void Update () {
		if (isSurvival) {
			
			levelUP = false;
			if (check_levelUp < Load_Prefs.survivors[survivor_num,4]) {
				if (GetComponent<CharacterDamage>()) {
					// Level 3 gives 100 + 2 * 10 = 120 hit points.
					GetComponent<CharacterDamage>().hitPoints = 100 + (Load_Prefs.survivors[survivor_num,4] - 1) * 10;
				}
			
				if (GetComponent<NPCAttack>()) {
					// Level 3 gives 5 + 3 - 1 = 7 damage.
					GetComponent<NPCAttack>().damage = 5 + Load_Prefs.survivors[survivor_num,4] - 1;
				}
			
				check_levelUp = Load_Prefs.survivors[survivor_num,4];
			
				levelUP = true;
			}
		}
	}
	
	void Hide_All_Parts () {
		for (int i = 0; i < Body_parts.Length; i++) {
			Body_parts[i].SetActive(false);
		}
		for (int i = 0; i < Head_parts.Length; i++) {
			Head_parts[i].SetActive(false);
		}
		for (int i = 0; i < Legs_parts.Length; i++) {
			Legs_parts[i].SetActive(false);
		}
		
		for (int i = 0; i < Body_parts_s_m.Length; i++) {
			Body_parts_s_m[i].SetActive(false);
		}
		for (int i = 0; i < Head_parts_s_m.Length; i++) {
			Head_parts_s_m[i].SetActive(false);
		}
		for (int i = 0; i < Legs_parts_s_m.Length; i++) {
			Legs_parts_s_m[i].SetActive(false);
		}
		
		for (int i = 0; i < Body_parts_s_f.Length; i++) {
			Body_parts_s_f[i].SetActive(false);
		}
		for (int i = 0; i < Head_parts_s_f.Length; i++) {
			Head_parts_s_f[i].SetActive(false);
		}
		for (int i = 0; i < Legs_parts_s_f.Length; i++) {
			Legs_parts_s_f[i].SetActive(false);
		}
	}
	
	public void New_GoodNPC(int num) {
		
		// Обновляем данные NPC
		Load_Prefs.survivors[num,0] = 1; // Спасен
		PlayerPrefs.SetInt("survivors_"+num+"_"+0, Load_Prefs.survivors[num,0]);
		
		// Range(0,2) returns 0 or 1, which is saved below as 1 or 2.
		int sex = Random.Range(0,2);
		
		if (sex == 0) {
			
			// Indices are drawn from the same arrays that Start indexes, so they stay in range for
			// the chosen set.
			int asset_body_num = Random.Range(0,Body_parts_s_m.Length);
			int asset_head_num = Random.Range(0,Head_parts_s_m.Length);
			int asset_legs_num = Random.Range(0,Legs_parts_s_m.Length);
			
			PlayerPrefs.SetInt("survivors_"+num+"_"+8, 1); // Пол
			PlayerPrefs.SetInt("survivors_"+num+"_"+1, asset_body_num); // Обнова Модели тела
			PlayerPrefs.SetInt("survivors_"+num+"_"+2, asset_head_num); // Обнова Модели головы
			PlayerPrefs.SetInt("survivors_"+num+"_"+3, asset_legs_num); // Обнова Модели ног
			
		}
		else {
			
			int asset_body_num = Random.Range(0,Body_parts_s_f.Length);
			int asset_head_num = Random.Range(0,Head_parts_s_f.Length);
			int asset_legs_num = Random.Range(0,Legs_parts_s_f.Length);
			
			PlayerPrefs.SetInt("survivors_"+num+"_"+8, 2);
			PlayerPrefs.SetInt("survivors_"+num+"_"+1, asset_body_num); // Обнова Модели тела
			PlayerPrefs.SetInt("survivors_"+num+"_"+2, asset_head_num); // Обнова Модели головы
			PlayerPrefs.SetInt("survivors_"+num+"_"+3, asset_legs_num); // Обнова Модели ног
			
		}
		
		PlayerPrefs.SetInt("survivors_"+num+"_"+4, Load_Prefs.surv_level); // Уровень
		
		PlayerPrefs.SetInt("survivors_"+num+"_"+5, 0); // Никакая работа
		PlayerPrefs.SetInt("survivors_"+num+"_"+6, 0); // На какое время работа
		
		// Total game minutes: day 2, hour 5, minute 30 gives (48 + 5) * 60 + 30 = 3210.
		PlayerPrefs.SetInt("survivors_"+num+"_"+7, (((int)EnviroSky.instance.currentDay * 24 + (int)EnviroSky.instance.currentHour) * 60 + EnviroSky.instance.GameTime.Minutes)); // Время общее
		
		// Only column 0 was set in memory, so this reload copies the new PlayerPrefs values into
		// Load_Prefs.survivors, reading 0 for keys never written. The parts on this object are not
		// refreshed.
		for (int a = 0; a < 4; a++) {
			for (int i = 0; i < 9; i++) {
				string load = "survivors_"+a+"_"+i;
				Load_Prefs.survivors[a,i] = PlayerPrefs.GetInt(load);
			}
		}
	}
}
