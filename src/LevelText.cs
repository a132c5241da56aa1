/*
 * Drives a HUD that shows the in-game day and time from EnviroSky every frame, turns experience
 * into levels and keeps the leader order buttons, healing icon and level-point tab in sync with
 * the Load_Prefs statics. Start must run first: it decides once whether a leader exists and seeds
 * the cached values. Update then redraws the buttons, bar and labels only when those cached copies
 * differ from the live values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;

public class LevelText : MonoBehaviour
{
	public Color textColor;
	
	public Image lvl_bar;

	public TextMeshProUGUI text_pro;
	public TextMeshProUGUI text_pro_max;

	//point_Tab UI
	public GameObject text_pro_Tab;
	/// <summary>
	/// Static, so any script can change it; Update restyles both buttons whenever it differs from
	/// check_Move_to_order.
	/// </summary>
	public static bool Move_to_order;
	public GameObject Move_to_UI;
	public GameObject Folow_me_UI;

	private bool check_Move_to_order;

	/// <summary>
	/// Start seeds both caches with -512, a value the live fields are not expected to hold, so the
	/// first Update redraws the bar and level label.
	/// </summary>
	private int old_lvl;
	private int old_lvl_cur_exp;

	private int temp_max_exp;

	//** BUFFS UI***
	public GameObject Healing_UI;
	
	private bool check_leader;

	public TextMeshProUGUI Days_TMP;

    // Start is called before the first frame update
    void Start()
    {
		check_leader = false;
		for (int i = 0; i < 4; i++)
        {
			// Each of the four rows is checked; any row with column 0 above zero and column 5
			// equal to 5 enables the leader controls.
			if(Load_Prefs.survivors[i,0] > 0 && Load_Prefs.survivors[i, 5] == 5)//lider
            {
				check_leader = true;
            }
        }
		if (check_leader)
		{
			Move_to_UI.SetActive(true);
			Folow_me_UI.SetActive(true);
			if (Load_Prefs.surv_heal > 0)
			{
				Healing_UI.SetActive(true);
			}
			else
			{
				Healing_UI.SetActive(false);
			}

			Move_to_order = false;
			check_Move_to_order = Move_to_order;


			// The inactive order is drawn smaller (0.3) and faint (alpha 50), the active one
			// larger (0.4) and stronger (alpha 150).
			Move_to_UI.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1f);
			Move_to_UI.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
			Folow_me_UI.GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 1f);
			Folow_me_UI.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
		}
		else
        {
			Move_to_UI.SetActive(false);
			Folow_me_UI.SetActive(false);
			
			Healing_UI.SetActive(false);
		}

		if (text_pro_Tab)
		{
			text_pro_Tab.SetActive(false);
		}

		old_lvl = -512;
		old_lvl_cur_exp = -512;
		// Required experience is 100 + 50 × level, so level 2 needs 200.
		temp_max_exp = Mathf.RoundToInt(100 + 50*Load_Prefs.lvl);
		text_pro_max.text = "" + temp_max_exp;
	}

    // Update is called once per frame
    void Update()
    {
		string TIME = string.Format("{0:00}:{1:00}", EnviroSky.instance.GameTime.Hours, EnviroSky.instance.GameTime.Minutes);
		Days_TMP.text = "day: " + EnviroSky.instance.GameTime.Days + "  time: " + TIME;

		if (check_leader)
		{
			if (check_Move_to_order != Move_to_order)
			{
				if (Move_to_order == true)
				{

					Move_to_UI.GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 1f);
					Move_to_UI.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
					Folow_me_UI.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1f);
					Folow_me_UI.GetComponent<Image>().color = new Color32(255, 255, 255, 50);


				}
				else
				{
					Move_to_UI.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1f);
					Move_to_UI.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
					Folow_me_UI.GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 1f);
					Folow_me_UI.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
				}

				check_Move_to_order = Move_to_order;
			}


			// The healing icon is only switched on here, so it stays visible after surv_heal falls
			// back to 0.
			if (Load_Prefs.surv_heal > 0)
			{
				if (Healing_UI.activeSelf == false)
				{
					Healing_UI.SetActive(true);
				}
			}
		}//if (check_leader)

		if (text_pro_Tab)
		{
			if (Load_Prefs.lvl_point_exp > 0)
			{
				if(text_pro_Tab.activeSelf == false)
				{
					text_pro_Tab.SetActive(true);
				}
			}
			else
			{
				if (text_pro_Tab.activeSelf == true)
				{
					text_pro_Tab.SetActive(false);
				}
			}
		}

		if (old_lvl_cur_exp != Load_Prefs.lvl_cur_exp)
		{

			temp_max_exp = Mathf.RoundToInt(100 + 50 * Load_Prefs.lvl);
			// At most one level is gained per frame. At level 1 (needs 150) with 400 experience,
			// this frame gives level 2 with 250 left, against a new need of 200.
			if (Load_Prefs.lvl_cur_exp >= temp_max_exp)
			{
				Load_Prefs.lvl += 1;
				Load_Prefs.lvl_point_exp += 1;
				Load_Prefs.lvl_cur_exp -= temp_max_exp;
				temp_max_exp = Mathf.RoundToInt(100 + 50 * Load_Prefs.lvl);
				text_pro_max.text = ("" + temp_max_exp);

				GameObject GameManager_P = GameObject.Find("GameManager");
				if (GameManager_P)
				{
					Color hex_1 = new Color32(236, 240, 241, 255);
					GameManager_P.GetComponent<GameManager>().SendMessageToChat(Color.gray, "new level", hex_1, " " + Load_Prefs.lvl, Color.gray, "!");

				}


				if (GetComponent<AudioSource>() != null)
				{
					GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip, 1.0f);
				}
			}

			// The fill can exceed 1 for a frame while surplus experience remains, as with 250 of
			// 200.
			lvl_bar.fillAmount = ((float)Load_Prefs.lvl_cur_exp / (float)temp_max_exp);
			// The cache is left stale while surplus remains, so the next frame levels again: 250
			// of 200 becomes level 3 with 50 left.
			if (Load_Prefs.lvl_cur_exp < temp_max_exp)
			{
				old_lvl_cur_exp = Load_Prefs.lvl_cur_exp;
			}

		}//if (old_lvl_cur_exp != Load_Prefs.lvl_cur_exp)

		// Runs after the level-up block, so a level gained this frame shows on the label at once.
		if (old_lvl != Load_Prefs.lvl)
		{
			text_pro.text = ("" + Load_Prefs.lvl);
				old_lvl = Load_Prefs.lvl;
		}


	}//void Update()

}//public class LevelText
