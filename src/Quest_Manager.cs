/*
 * Drives the quest panel from Load_Prefs.quest, where 1 marks an active quest, 2 a finished one
 * and 3 a finished one from an earlier pack. Quest_NEW archives finished entries and activates the
 * next pack. Quest_Show_Current redraws the pack that holds the first active or finished entry.
 * Quest_Done awards experience, saves state 2, turns the row green and, through Quest_Update,
 * hides the panel once every shown row is green. Kill quests 19 and 23 count the frames in which
 * their check flags are found set.
 */
using UnityEngine;
using System.Collections;
using Lean.Localization;
using UnityEngine.UI;

public class Quest_Manager : MonoBehaviour {
	
	public AudioClip done_sfx;
	public AudioClip hide_show_sfx;
	public Color color_new;
	public Color color_done;
	
	public Text[] quest_txt;
	public GameObject[] quest_white;
	public GameObject[] quest_green;
	
	/// <summary>
	/// Indexed by Load_Prefs.quest_num; gives how many consecutive quest entries and panel rows a
	/// pack uses.
	/// </summary>
	public int[] num_quest_pack; // Количество заданий в пакетке
	
	[HideInInspector]
	public bool kill_Q19_check = false;
	/// <summary>
	/// Kept only in memory, so the count restarts from zero on every load.
	/// </summary>
	private int kill_Q19;
	
	[HideInInspector]
	public bool kill_Q23_check = false;
	private int kill_Q23;
	
	private Animator anim;
	private AudioSource sfx;
	
	void Start () {
		
		sfx = GetComponent<AudioSource>();
		
		Quest_Clear();
		anim = GetComponent<Animator>();
		
		anim.SetBool("show", false);
		
		// While quest 0 is still unset, only the panel slide-in runs after 2 s; otherwise the
		// saved pack is redrawn.
		if (Load_Prefs.quest[0] == 0) {
			StartCoroutine(Show_Quest_Coroutine());
		}
		else {
			Quest_Show_Current();
		}
		
		
		// Задание 19 - СОЗДАНИЕ РЕФЛЕКТОРА (УБЕЙ 100 морлоков)
		if (Load_Prefs.quest[19] == 1) {
			quest_txt[1].text = "" + LeanLocalization.GetTranslationText("q19") + " (" + 0 + "/100)";
			kill_Q19_check = false;
		}
		
		// Задание 23 - ЭВАКУАЦИЯ (УБЕЙ 200 морлоков)
		if (Load_Prefs.quest[23] == 1) {
			quest_txt[0].text = "" + LeanLocalization.GetTranslationText("q23") + " (" + 0 + "/200)";
			kill_Q23_check = false;
		}
	}
	
	void Update() {
		
		// Quest 3 completes on row 0 as soon as a generator is owned; its state becomes 2, which
		// ends this check.
		if (Load_Prefs.quest[3] == 1 && Load_Prefs.eq_generator > 0) {
			Quest_Done(3,0);
		}
		
		
		// Задание 0 - СБОР ТЕЛЕФОНОВ (Минрал не важен!)
		if (Load_Prefs.quest[0] == 1 || Load_Prefs.quest[0] == 2) {
			quest_txt[0].text = "" + LeanLocalization.GetTranslationText("q0") + " (" + Load_Prefs.res_garbage + "/50)";
		}
		
		// Задание 19 - СОЗДАНИЕ РЕФЛЕКТОРА (УБЕЙ 100 морлоков)
		if (Load_Prefs.quest[19] == 1) {
			// Several kills within one frame set the flag only once, so they count as one.
			if (kill_Q19_check) {
				kill_Q19++;
				quest_txt[1].text = "" + LeanLocalization.GetTranslationText("q19") + " (" + kill_Q19 + "/100)";
				kill_Q19_check = false;
				// At 100 the NPC spawners are hidden before the quest is marked done on row 1.
				if (kill_Q19 >= 100) {
					GameObject gm = GameObject.Find("GameManager");
					if (gm) {
						gm.GetComponent<GameManager>().Hide_NPC_Spawners();
					}
					
					Quest_Done(19,1);
				}
			}
			// Puts back the zero-progress label when another redraw, such as Quest_Show_Current,
			// has replaced it with the bare quest text.
			if (kill_Q19 == 0 && quest_txt[1].text != "" + LeanLocalization.GetTranslationText("q19") + " (" + 0 + "/100)") {
				quest_txt[1].text = "" + LeanLocalization.GetTranslationText("q19") + " (" + 0 + "/100)";
			}
		}
		
		// Задание 23 - ЭВАКУАЦИЯ (УБЕЙ 200 морлоков)
		if (Load_Prefs.quest[23] == 1) {
			if (kill_Q23_check) {
				kill_Q23++;
				quest_txt[0].text = "" + LeanLocalization.GetTranslationText("q23") + " (" + kill_Q23 + "/200)";
				kill_Q23_check = false;
				if (kill_Q23 >= 200) {
					Quest_Done(23,0);
				}
			}
			if (kill_Q23 == 0 && quest_txt[0].text != "" + LeanLocalization.GetTranslationText("q23") + " (" + 0 + "/200)") {
				quest_txt[0].text = "" + LeanLocalization.GetTranslationText("q23") + " (" + 0 + "/200)";
			}
		}
		
	}
	
	public void Quest_Done (int prefs_quest, int num_quest) {
		
		// Обновляем опыт на экране
		int exp = prefs_quest * 10;
		if (exp == 0) {
			exp = 10;
		}
		
		GameObject gm = GameObject.Find("GameManager");
		if (gm) {
			Color purple = new Color32(155,89,182,255);
			gm.GetComponent<GameManager>().SendMessageToChat(Color.gray, "experience", purple, " +" + exp, Color.gray, "");
			
			// Experience is added only when GameManager is found, but the quest is still saved as
			// done either way.
			Load_Prefs.lvl_cur_exp += exp;
		}
		
		Load_Prefs.quest[prefs_quest] = 2; // Задание выполнено
		PlayerPrefs.SetInt("q_"+prefs_quest, Load_Prefs.quest[prefs_quest]); // Записываем
		PlayerPrefs.Save();
		
		// Меняем цвет выполненного задания
		quest_green[num_quest].SetActive(true);
		quest_txt[num_quest].color = color_done;
		
		sfx.clip = done_sfx;
		sfx.PlayOneShot(sfx.clip, 1f);
		
		Quest_Update();
	}
	
	/// <summary>
	/// Walks the rows whose white marker is active. Any such row without green returns at once, and
	/// only a set of shown rows that are all green starts the 2 s hide. With no active rows,
	/// checking stays false and nothing happens.
	/// </summary>
	public void Quest_Update () {
		bool checking = false;
		for (int i = 0; i < quest_white.Length; i++) {
			if (quest_white[i].activeSelf) {
				if (quest_green[i].activeSelf) {
					checking = true;
				}
				else {
					checking = false;
					return;
				}
			}
		}
		if (checking) {
			StartCoroutine(Hide_Quest_Coroutine());
		}
	}
	
	public void Quest_NEW () {
		
		Quest_Clear(); // Чистим панель заданий
		
		// Увеличиваем номер пакетов с заданиями
		Load_Prefs.quest_num = Load_Prefs.quest_num + 1;
		PlayerPrefs.SetInt("quest_num",Load_Prefs.quest_num);
		PlayerPrefs.Save();
		
		// Готовим маркеры
		for (int a = 0; a < Load_Prefs.quest.Length; a++) {
			if (Load_Prefs.quest[a] == 2) {
				Load_Prefs.quest[a] = 3;
				PlayerPrefs.SetInt("q_"+a, Load_Prefs.quest[a]); // Записываем
				PlayerPrefs.Save();
			}
			// The first unset entry starts the pack: with a pack size of 3 and the first 0 at
			// index 4, quests 4 to 6 become 1 and rows 0 to 2 show "q4" to "q6".
			if (Load_Prefs.quest[a] == 0) {
				for (int i = 0; i < num_quest_pack[Load_Prefs.quest_num]; i++) {
					Load_Prefs.quest[a+i] = 1;
					PlayerPrefs.SetInt("q_"+(a+i), Load_Prefs.quest[a+i]); // Записываем
					PlayerPrefs.Save();
					
					quest_txt[i].text = "" + LeanLocalization.GetTranslationText("q" + (a+i));
					quest_white[i].SetActive(true);
				}
				return;
			}
		}
	}
	
	public void Quest_Show_Current () {
		Quest_Clear();
		
		for (int a = 0; a < Load_Prefs.quest.Length; a++) {
			// The first entry at state 1 or 2 is taken as the start of the current pack; any state
			// above 0 in it, including 3, shows the white marker.
			if (Load_Prefs.quest[a] >= 1 && Load_Prefs.quest[a] <= 2) {
				for (int i = 0; i < num_quest_pack[Load_Prefs.quest_num]; i++) {
					quest_txt[i].text = "" + LeanLocalization.GetTranslationText("q" + (a+i));
					if (Load_Prefs.quest[a+i] > 0) {
						quest_white[i].SetActive(true);
						quest_txt[i].color = color_new;
					}
					if (Load_Prefs.quest[a+i] == 2) {
						quest_green[i].SetActive(true);
						quest_txt[i].color = color_done;
					}
				}
				return;
			}
		}
	}
	
	public void Quest_Clear () {
		for (int i = 0; i < quest_green.Length; i++) {
			quest_white[i].SetActive(false);
			quest_green[i].SetActive(false);
			quest_txt[i].text = "";
			
			quest_txt[i].color = color_new;
		}
	}
	
	public void Show_Quest () {
		anim.SetTrigger("show");
	}
	
	public void Sfx_hide_show () {
		
		// Эффект
		sfx.clip = hide_show_sfx;
		sfx.PlayOneShot(sfx.clip, 1f);
		
	}
	
	IEnumerator Show_Quest_Coroutine() {
		yield return new WaitForSeconds(2);
		
		anim.SetTrigger("show");
	}
	
	IEnumerator Hide_Quest_Coroutine() {
		yield return new WaitForSeconds(2);
		
		anim.SetTrigger("hide");
	}
}
