/*
 * While a collider stays inside the trigger, this completes a quest or loads a level. If
 * Load_Prefs.quest[Prefs_quest_num_done] is 1 and the collider is tagged Player, it reports
 * completion to Quest_Manager. A load zone instead calls FPSPlayer.Load_Level. Both steps are
 * skipped during a level fade.
 */
using UnityEngine;

public class Trigger_zone : MonoBehaviour {

	public int Prefs_quest_num_done;
	public int quest_num_done;
	public bool isLoadLevel;
	public int level;
	GameObject playerObj;

	// Use this for initialization
	void Start () {
		playerObj = Camera.main.transform.GetComponent<CameraControl> ().playerObj;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerStay(Collider col)
	{
		// This runs on every OnTriggerStay call. It repeats for as long as the entry stays 1.
		if (Load_Prefs.quest [Prefs_quest_num_done] == 1) {
			if(!isLoadLevel && col.gameObject.tag == "Player" && LevelLoadFade.load_level_fade == false)
			{
				GameObject Quest_Manager = GameObject.Find ("Quest_Manager");
				Quest_Manager.GetComponent<Quest_Manager> ().Quest_Done (Prefs_quest_num_done, quest_num_done);
			}
		}

		if (isLoadLevel && col.gameObject.tag == "Player" && LevelLoadFade.load_level_fade == false) {
			playerObj.GetComponent<FPSPlayer> ().Load_Level (level);
		}
	}
}
