/*
 * Drives a row of weapon slot icons from the PlayerWeapons component on the object named FPS
 * Weapons. Slot i in weapons_marker and no_weapon stands for weaponOrder[i + 1], since weapon 0
 * has no slot. Hide_All_markers rebuilds every slot in a dimmed state, showing the no_weapon
 * placeholder when haveWeapon is false and a status badge taken from Load_Prefs.weapon[i]. The
 * highlight step then enlarges the current slot and makes it fully opaque. Update,
 * Show_Current_Weapon and Update_Status_Weapon all run dim-then-highlight in that order, so the
 * highlight overrides the dimming.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Cur_Weapons : MonoBehaviour {

	public GameObject[] weapons_marker;
	public GameObject[] no_weapon;
	private GameObject FPS_Weapons;
	private WeaponBehavior CurrentWeaponBehaviorComponent;
	/// <summary>
	/// Holds the last weapon number highlighted; Update compares against it so the slots are
	/// rebuilt only when the selection changes.
	/// </summary>
	private int temp_check_change_weapon;
	private bool check_anim;

	void Start () {
		FPS_Weapons = GameObject.Find ("FPS Weapons");
		temp_check_change_weapon = 0;
		Hide_All_markers ();
    }

	void Update () {
		// Once Load_Prefs.eq_weapons exceeds zero, the anim bool is set and stays set; check_anim
		// prevents repeated calls.
		if (Load_Prefs.eq_weapons > 0 && !check_anim) {
			gameObject.GetComponent<Animator> ().SetBool ("anim", true);
			check_anim = true;
		}
		// Weapon 0 is skipped because it has no slot. For other numbers the slot index is
		// currentWeapon - 1, so weapon 3 highlights weapons_marker[2].
		if (temp_check_change_weapon != FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon
			&& FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon > 0) {
			Hide_All_markers ();
			weapons_marker[FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon - 1].GetComponent<Image>().transform.localScale
				= new Vector2(1.2f, 1.2f);
			foreach (Transform markers in weapons_marker[FPS_Weapons.GetComponent<PlayerWeapons>().currentWeapon - 1].transform) {
				if (markers.transform.gameObject.GetComponent<Image> ()) {
					// Full alpha on each child image and text undoes the 0.5 and 50 alpha that
					// Hide_All_markers just applied.
					markers.transform.gameObject.GetComponent<Image> ().canvasRenderer.SetAlpha (1f);
				}
				if(markers.transform.gameObject.GetComponent<TextMeshProUGUI>()){
					Color32 color = markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color;
					color.a = 255;
					markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color = color;
				}
            }
			temp_check_change_weapon = FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon;
		}
	}

	public void Hide_All_markers(){
		// Does nothing until FPS_Weapons has been found, so calls made before Start leave the
		// slots unchanged.
		if (FPS_Weapons) {
			for (int i = 0; i < weapons_marker.Length; i++) {
				// weaponOrder needs at least weapons_marker.Length + 1 entries, and no_weapon must
				// be as long as weapons_marker.
				CurrentWeaponBehaviorComponent = FPS_Weapons.GetComponent<PlayerWeapons> ().weaponOrder [i + 1].GetComponent<WeaponBehavior> ();
				if (!CurrentWeaponBehaviorComponent.haveWeapon) {
					weapons_marker [i].SetActive (false);
					no_weapon [i].SetActive (true);
					no_weapon [i].GetComponent<Image> ().canvasRenderer.SetAlpha (0.1f);
				} else {
					weapons_marker [i].SetActive (true);
					no_weapon [i].SetActive (false);
					// All four badges are switched off first, so only the badge chosen by the next
					// loop stays visible.
					foreach (Transform button in weapons_marker [i].transform) {
						if (button.transform.gameObject.name == "status_0") {
							button.transform.gameObject.SetActive (false);
						}
						if (button.transform.gameObject.name == "status_1") {
							button.transform.gameObject.SetActive (false);
						}
						if (button.transform.gameObject.name == "status_2") {
							button.transform.gameObject.SetActive (false);
						}
						if (button.transform.gameObject.name == "status_3") {
							button.transform.gameObject.SetActive (false);
						}
					}
					foreach (Transform button in weapons_marker [i].transform) {
						// Badge and stored value follow Load_Prefs.weapon[i] in bands: 5-9 gives
						// status_1 and 5, 10-14 gives status_2 and 10, and 15 or more gives
						// status_3 and 15. For example, 12 shows status_2 and sets
						// status_weapon[i] to 10. Below 5, no badge shows and status_weapon[i]
						// keeps its old value; status_0 is never switched back on here.
						if (Load_Prefs.weapon [i] >= 5
							&& Load_Prefs.weapon [i] < 10
							&& button.transform.gameObject.name == "status_1") {
							button.transform.gameObject.SetActive (true);
							Load_Prefs.status_weapon [i] = 5;
						}
						if (Load_Prefs.weapon [i] >= 10
							&& Load_Prefs.weapon [i] < 15
							&& button.transform.gameObject.name == "status_2") {
							button.transform.gameObject.SetActive (true);
							Load_Prefs.status_weapon [i] = 10;
						}
						if (Load_Prefs.weapon [i] >= 15
							&& button.transform.gameObject.name == "status_3") {
							button.transform.gameObject.SetActive (true);
							Load_Prefs.status_weapon [i] = 15;
						}
					}
				}

				// Every slot, owned or not, is reset to normal scale and half transparency; the
				// later highlight step restores the current one.
				weapons_marker [i].GetComponent<Image> ().transform.localScale
					= new Vector2 (1f, 1f);
                foreach (Transform markers in weapons_marker[i].transform)
                {
                    if (markers.transform.gameObject.GetComponent<Image>())
                    {
                        markers.transform.gameObject.GetComponent<Image>().canvasRenderer.SetAlpha(0.5f);
                    }
                    if (markers.transform.gameObject.GetComponent<TextMeshProUGUI>())
                    {
                        Color32 color = markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color;
                        color.a = 50;
                        markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color = color;
                    }
                }
            }
		}
	}

	public void Show_Current_Weapon(){
		// Looks FPS Weapons up again, so this works even before Start has run.
		FPS_Weapons = GameObject.Find ("FPS Weapons");
		if (FPS_Weapons.GetComponent<PlayerWeapons> ()
			&& FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon > 0) {
			Hide_All_markers ();
			weapons_marker[FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon - 1].GetComponent<Image>().transform.localScale
				= new Vector2(1.2f, 1.2f);
			foreach (Transform markers in weapons_marker[FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon - 1].transform) {
				if (markers.transform.gameObject.GetComponent<Image> ()) {
					markers.transform.gameObject.GetComponent<Image> ().canvasRenderer.SetAlpha (1f);
				}
				if(markers.transform.gameObject.GetComponent<TextMeshProUGUI>()){
					Color32 color = markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color;
					color.a = 255;
					markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color = color;
				}
            }
			temp_check_change_weapon = FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon;
		}
	}

	/// <summary>
	/// Redraws the badges for the new levels, then highlights the current weapon. Weapon 0 has no
	/// marker, so it is not highlighted. Start must already have run.
	/// </summary>
	public void Update_Status_Weapon(){
		Hide_All_markers ();
		if (FPS_Weapons.GetComponent<PlayerWeapons>().currentWeapon == 0) {
			return;
		}
		// Unlike Update and Show_Current_Weapon, this does not record the weapon in
		// temp_check_change_weapon.
		weapons_marker[FPS_Weapons.GetComponent<PlayerWeapons>().currentWeapon - 1].GetComponent<Image>().transform.localScale
			= new Vector2(1.2f, 1.2f);
		foreach (Transform markers in weapons_marker[FPS_Weapons.GetComponent<PlayerWeapons>().currentWeapon - 1].transform) {
			if (markers.transform.gameObject.GetComponent<Image> ()) {
				markers.transform.gameObject.GetComponent<Image> ().canvasRenderer.SetAlpha (1f);
			}
			if(markers.transform.gameObject.GetComponent<TextMeshProUGUI>()){
				Color32 color = markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color;
				color.a = 255;
				markers.transform.gameObject.GetComponent<TextMeshProUGUI>().color = color;
			}
        }
	}
}
