/*
 * Drives a lab door through the Animator bools "open", "close" and "error". A door with no colour
 * flag opens by itself once Load_Prefs.quest[13] is above 1. A coloured door opens while the
 * player stays in its trigger holding the matching GameManager card, and the red door also needs
 * quest[13] to equal 1. If those conditions fail, the door is marked as an error.
 */
using UnityEngine;

public class Lab_Door : MonoBehaviour {

	public bool red_door;
	public bool green_door;
	public bool blue_door;
	public Animator lamp;

	//компон-т аниматор
	private Animator anim;

	private GameObject _GameManager;

	// Use this for initialization
	void Start () {
		//получаеам компонент аниматор
		anim = GetComponent<Animator>();

		_GameManager =  GameObject.Find("GameManager");

	}
	
	// Update is called once per frame
	void Update () {

		// Testing !open keeps this from running every frame. If OnTriggerExit closes such a door,
		// the next Update reopens it and fires the lamp again.
		if (!blue_door && !green_door && !red_door && !anim.GetBool ("open") && Load_Prefs.quest [13] > 1) {
			
			Open_Door ();
			if (lamp) {
				lamp.SetTrigger ("on");
			}
		}

	}

	void OnTriggerStay(Collider col) {

		if (green_door && col.gameObject.tag == "Player") {

			if (!anim.GetBool ("open") && _GameManager.GetComponent<GameManager>().card_green.activeSelf) {
				Open_Door ();
			} else {
				Error_Door();
			}
		}

		if (red_door && col.gameObject.tag == "Player") {

			if (!anim.GetBool ("open") && _GameManager.GetComponent<GameManager>().card_red.activeSelf && Load_Prefs.quest[13] == 1) {
				Open_Door ();
			} else {
				Error_Door();
			}
		}

		if (blue_door && col.gameObject.tag == "Player") {

			if (!anim.GetBool ("open") && _GameManager.GetComponent<GameManager>().card_blue.activeSelf) {
				Open_Door ();
			} else {
				Error_Door();
			}
		}

	}

	void OnTriggerExit(Collider col) {

		if (col.gameObject.tag == "Player") {

			if (anim.GetBool ("open") && gameObject.name != "Lab_Door_exit") {
				anim.SetBool ("open", false);
				anim.SetBool ("close", true);
			}
		}

		// This runs for any collider leaving the trigger, not only the player.
		anim.SetBool ("error", false);

	}

	private void Open_Door (){

		anim.SetBool ("open", true);
		anim.SetBool ("close", false);
		anim.SetBool ("error", false);
	}

	private void Error_Door (){

		if (!anim.GetBool ("error") && !anim.GetBool ("open")) {
			anim.SetBool ("error", true);
		}
	}
}
