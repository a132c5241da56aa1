using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Lean.Localization;

/// <summary>
/// The shelter's manager: prices, keycards, sounds, the resource HUD and the chat panel.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public int cost_medicine;
	public int cost_water;
	public int cost_food;
	public int cost_garbage;
	public int cost_weapons;
	public int cost_generator;
	public int cost_rooms_water;
	public int cost_rooms_food;
	public int cost_radio_transmitter;
	public int cost_satellite_receiver;
	
	public GameObject card_green;
	public GameObject card_red;
	public GameObject card_blue;
	
	public AudioSource sfx;
	public AudioSource sfx2;
	public AudioClip cash;
	public AudioClip change_status;
	
	[HideInInspector]
	public GameObject cur_select_equipment;
	
	public static bool light_MilBase;
	public static int[] s_mission = new int[4]; // Одно задание на каждого выжившего
	public static int start_position_specific;
	public Transform[] start_positions = new Transform[0];
	
	public Text res_medicine_Text;
	public Text res_water_Text;
	public Text res_food_Text;
	public Text res_garbage_Text;
	
	//панель чата и шаблон строки
	public GameObject chatPanel;
	public GameObject textObject;
	
	private int maxMessages = 25;
	private List<Message> messageList = new List<Message>();
	private float order_second;
	
	void Start () {
		Update_UI_Res();
		// The start point chosen in the location menu; the shelter has none, and 0 keeps the scene's place.
		if (start_position_specific > 0 && start_position_specific <= start_positions.Length) {
			GameObject.Find("FPS Player").transform.position = start_positions[start_position_specific - 1].position;
		}
	}
	
	/// <summary>
	/// Runs the survivors' orders down one second of play at a time; an order that reaches 0 ends,
	/// so the survivor's order menu comes back.
	/// </summary>
	void Update () {
		order_second += Time.deltaTime;
		while (order_second >= 1f) {
			order_second -= 1f;
			for (int n = 0; n < s_mission.Length; n++) {
				if (s_mission[n] > 0) {
					s_mission[n]--;
					Load_Prefs.survivors[n, 6] = s_mission[n];
					if (s_mission[n] == 0) {
						Load_Prefs.survivors[n, 5] = 0;
						PlayerPrefs.SetInt("survivors_" + n + "_" + 5, Load_Prefs.survivors[n, 5]);
						PlayerPrefs.SetInt("survivors_" + n + "_" + 6, Load_Prefs.survivors[n, 6]);
					}
				}
			}
		}
	}
	
	public void Update_UI_Res () {
		res_medicine_Text.text = "" + Load_Prefs.res_medicine;
		res_water_Text.text = "" + Load_Prefs.res_water;
		res_food_Text.text = "" + Load_Prefs.res_food;
		res_garbage_Text.text = "" + Load_Prefs.res_garbage;
	}
	
	/// <summary>
	/// Adds one chat line of three parts, each in its own colour; text1 is a phrase name and is
	/// translated. The oldest line goes once maxMessages are shown.
	/// </summary>
	public void SendMessageToChat (Color color1, string text1, Color color2, string text2, Color color3, string text3) {
		if (messageList.Count >= maxMessages) {
			Destroy(messageList[0].textObject.gameObject);
			messageList.RemoveAt(0);
		}
		
		Message newMessage = new Message();
		newMessage.text = "<color=#" + ColorUtility.ToHtmlStringRGBA(color1) + ">" + LeanLocalization.GetTranslationText(text1) + "</color>"
			+ "<color=#" + ColorUtility.ToHtmlStringRGBA(color2) + ">" + text2 + "</color>"
			+ "<color=#" + ColorUtility.ToHtmlStringRGBA(color3) + ">" + text3 + "</color>";
		
		GameObject newText = Instantiate(textObject, chatPanel.transform);
		newMessage.textObject = newText.GetComponent<Text>();
		newMessage.textObject.text = newMessage.text;
		
		messageList.Add(newMessage);
	}
	
	public void Hide_NPC_Spawners () {
		foreach (Spawner spawner in FindObjectsOfType<Spawner>()) {
			spawner.gameObject.SetActive(false);
		}
	}
}
