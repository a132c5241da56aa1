/*
 * Shows one survivor's order panel: with the survivor present and no mission set, the order list
 * is shown; with mission 1 to 4, only the matching timer text is shown, filled from
 * Load_Prefs.survivors each frame. Mission stores the chosen mission and a full duration in
 * Load_Prefs and PlayerPrefs, and copies the duration into GameManager.s_mission. When the
 * survivor's first column is 0 or less, everything is hidden.
 */
using UnityEngine;
using TMPro;

public class Orders : MonoBehaviour {
	public int NPC_num;
	public GameObject order_list_1;
	public GameObject[] mission_txt;
	
	public int mission_time;
	
	void Start () {
		Hide_All();
		
		for (int i = 0; i < mission_txt.Length; i++) {
			if (Load_Prefs.survivors[NPC_num,5] >= 1 && Load_Prefs.survivors[NPC_num,5] <= 4) {
				mission_txt[Load_Prefs.survivors[NPC_num,5]-1].SetActive(true);
				GameManager.s_mission[NPC_num] = Load_Prefs.survivors[NPC_num,6]; // Обновляем
			}
		}
		
		// Full duration is surv_time_order times 60, so 3 gives 180.
		mission_time = Load_Prefs.surv_time_order * 60;
		
	}
	
	void Update () {
		if (Load_Prefs.survivors[NPC_num,0] > 0) {
			if (Load_Prefs.survivors[NPC_num,5] == 0) {
				order_list_1.SetActive(true);
				for (int i = 0; i < mission_txt.Length; i++) {
					mission_txt[i].SetActive(false);
				}			
			}
			else {
				order_list_1.SetActive(false);
				if (Load_Prefs.survivors[NPC_num,5] >= 1 && Load_Prefs.survivors[NPC_num,5] <= 4) {
				
					for (int i = 0; i < mission_txt.Length; i++) {
						mission_txt[Load_Prefs.survivors[NPC_num,5]-1].SetActive(true);
					}
				}
			}
			
			if (Load_Prefs.survivors[NPC_num,5] >= 1 && Load_Prefs.survivors[NPC_num,5] <= 4) {
				// Quotient and zero-padded remainder of 60, so 125 becomes "2:05".
				string m = string.Format("{0}:{1:00}", Load_Prefs.survivors[NPC_num,6] / 60, Load_Prefs.survivors[NPC_num,6] % 60);
				mission_txt[Load_Prefs.survivors[NPC_num,5]-1].GetComponent<TMP_Text>().text = m;
			}
		}
		else {
			Hide_All();
		}
	}
	
	void Hide_All() {
		order_list_1.SetActive(false);
		for (int i = 0; i < mission_txt.Length; i++) {
			mission_txt[i].SetActive(false);
		}
	}
	
	public void Mission (int mission_num) {
		
		// Re-reads surv_time_order so that a changed setting applies to the next order.
		if (mission_time != Load_Prefs.surv_time_order * 60) {
			mission_time = Load_Prefs.surv_time_order * 60;
		}
		
		Load_Prefs.survivors[NPC_num,5] = mission_num;
		PlayerPrefs.SetInt("survivors_" + NPC_num + "_" + 5, Load_Prefs.survivors[NPC_num,5]);
		
		Load_Prefs.survivors[NPC_num,6] = mission_time;
		PlayerPrefs.SetInt("survivors_" + NPC_num + "_" + 6, Load_Prefs.survivors[NPC_num,6]);
		
		Hide_All();
		// mission_num is one-based: mission 1 shows mission_txt[0].
		mission_txt[mission_num-1].SetActive(true);
		
		GameManager.s_mission[NPC_num] = Load_Prefs.survivors[NPC_num,6]; // Обновляем
	}
}
