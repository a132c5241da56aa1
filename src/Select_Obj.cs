/*
 * Highlights an interactive object and drives its animator. Update outlines the object when
 * GameManager's selected equipment has the same name, and removes the outline when the player's
 * equipment status turns off. Objects named "comp_on" and "comp_on_MB" switch their screens on
 * once the animator of parent_obj reaches state_1, the latter only while GameManager.light_MilBase
 * is set. Activate_Anim_Comp reports whether such a computer may be used.
 */
using UnityEngine;

public class Select_Obj : MonoBehaviour {
	
	private GameObject playerObj;
	private FPSPlayer FPSPlayerComponent;
	
	
	public float outline_size;
	
	/// <summary>
	/// Starts true so the first frame with equipment status off clears any outline left on the
	/// shared materials.
	/// </summary>
	private bool outline = true;
	
	[HideInInspector]
	public GameObject _Game_Manager;
	[HideInInspector]
	public GameManager _Game_Manager_Component;
	
	public GameObject parent_obj;
	private Animator anim;
	
	public GameObject info_txt;
	
	void Start () {
		playerObj = Camera.main.transform.GetComponent<CameraControl>().playerObj;
		FPSPlayerComponent = playerObj.GetComponent<FPSPlayer>();
		
		_Game_Manager = GameObject.Find("GameManager");
		_Game_Manager_Component = _Game_Manager.GetComponent<GameManager>();
		
		anim = GetComponent<Animator>();
		
		// A lever loaded while light_MilBase is already set starts in state_1.
		if (name == "lever_box" && GameManager.light_MilBase && !anim.GetBool("state_1")) {
			anim.SetBool("state_1", true);
		}
	}
	
	void Update () {

		if (!FPSPlayerComponent.status_equipment && outline) {
			Null_Outline();
			outline = false;
			if (info_txt) {
				info_txt.SetActive(false);
			}
		}
		else if (_Game_Manager_Component.cur_select_equipment) {
			// Matches by name, so objects with the same name highlight together.
			if (_Game_Manager_Component.cur_select_equipment.name == gameObject.name && !outline) {
				Outline();
				outline = true;
				if (info_txt) {
					info_txt.SetActive(true);
				}
			}
		}
		
		if (name == "comp_on") {
			if (parent_obj.GetComponent<Animator>().GetBool("state_1")) {
				if (anim.GetBool("screen") == false) {
					anim.SetBool("screen", true);
				}
			}
		}
		
		if (name == "comp_on_MB") {
			if (parent_obj.GetComponent<Animator>().GetBool("state_1")) {
				if (anim.GetBool("screen") == false) {
					if (GameManager.light_MilBase) {
						anim.SetBool("screen", true);
					}
				}
			}
		}
	}
	
	public void Outline () {
		// Настройки обводки обьекта
		
		foreach (Material mat in gameObject.GetComponent<MeshRenderer>().sharedMaterials) {
			mat.SetFloat("_Outline", outline_size);
		}
	}
	
	public void Null_Outline () {
		// Настройки обводки обьекта
		
		foreach (Material mat in gameObject.GetComponent<MeshRenderer>().sharedMaterials) {
			mat.SetFloat("_Outline", 0);
		}
	}
	
	
	
	public void Activate_Anim () {
		
		if (anim.GetBool("state_1") == false) {
			anim.SetBool("state_1", true);
		}
	}
	
	/// <summary>
	/// Returns true for "comp_on" only on the call that first sets noise, and for "comp_on_MB"
	/// whenever light_MilBase is set and the parent is in state_1. Every other path returns false,
	/// and a missing parent_obj skips all feedback.
	/// </summary>
	public bool Activate_Anim_Comp () {
		
		if (parent_obj) {
			if (parent_obj.GetComponent<Animator>().GetBool("state_1")) {
				if (name == "comp_on") {
					if (anim.GetBool("noise") == false) {
						anim.SetBool("noise", true);
						CameraShake.Shake(13f, 0.05f);
						return true;
					}
				}
				else if (name == "comp_on_MB") {
					if (GameManager.light_MilBase) {
						return true;
					}
					else {
						GameObject gm = GameObject.Find("GameManager");
						if (gm) {
							gm.GetComponent<GameManager>().SendMessageToChat(Color.gray, "de energized equipment", Color.gray, "", Color.gray, "");
						}
						
						anim.SetTrigger("error");
						return false;
					}
				}
			}
			else {
				// With the parent not yet in state_1, the error trigger always fires, and the chat
				// notice appears only for "comp_on_MB" without light_MilBase.
				anim.SetTrigger("error");
				
				if (name == "comp_on_MB" && !GameManager.light_MilBase) {
					GameObject gm = GameObject.Find("GameManager");
						if (gm) {
							gm.GetComponent<GameManager>().SendMessageToChat(Color.gray, "de energized equipment", Color.gray, "", Color.gray, "");
						}
				}
			}
		}
		return false;
	}
}
