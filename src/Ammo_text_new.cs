/*
 * Shows one weapon's ammo in a TextMeshPro label and keeps that weapon's counts saved in
 * PlayerPrefs. OnEnable loads the saved counts into the weapon and draws them. Update redraws from
 * a separate AmmoText component, but only when its numbers change while this weapon is current.
 * Update_Ammo forces a redraw and a save. num_weapon indexes weaponOrder directly but indexes the
 * saved arrays one lower.
 */
using UnityEngine;

using TMPro;

public class Ammo_text_new : MonoBehaviour
{
	public int num_weapon;

	public GameObject ammo_text;
	GameObject FPS_Weapons;
	WeaponBehavior CurrentWeaponBehaviorComponent;
	TextMeshProUGUI uiTextComponent;
	/// <summary>
	/// Starting at -512 makes Update's first comparison see a change and redraw, unless AmmoText
	/// reports -512 itself.
	/// </summary>
	int oldAmmo = -512, oldAmmo2 = -512;

	void OnEnable()
	{
		oldAmmo = oldAmmo2 = -512;
		FPS_Weapons = GameObject.Find ("FPS Weapons");
		GameObject CurrentWeapon = FPS_Weapons.GetComponent<PlayerWeapons> ().weaponOrder [num_weapon];
		CurrentWeaponBehaviorComponent = CurrentWeapon.GetComponent<WeaponBehavior> ();
		uiTextComponent = GetComponent<TextMeshProUGUI>();
		// The saved arrays use num_weapon - 1, so weapon 3 reads slot 2; num_weapon must be at
		// least 1.
		CurrentWeaponBehaviorComponent.ammo = Load_Prefs.ammo [num_weapon - 1];
		CurrentWeaponBehaviorComponent.bulletsLeft = Load_Prefs.ammo_left [num_weapon - 1];

		if (CurrentWeaponBehaviorComponent.haveWeapon) {
			// Weapons that reload show bulletsLeft/ammo, e.g. 12/90; the others show ammo alone.
			if (CurrentWeaponBehaviorComponent.doReload) {
				uiTextComponent.text = "" + CurrentWeaponBehaviorComponent.bulletsLeft.ToString () + "/" + CurrentWeaponBehaviorComponent.ammo.ToString ();
			} else {
				uiTextComponent.text = "" + CurrentWeaponBehaviorComponent.ammo.ToString ();
			}

			if (CurrentWeaponBehaviorComponent.meleeSwingDelay != 0) {
				uiTextComponent.enabled = false;
			}

			// The label stays hidden for weapon 1 and for any weapon with a melee swing delay.
			if (num_weapon == 1) {
				uiTextComponent.enabled = false;
			}

		} else {
			uiTextComponent.text = "";
		}
	}

	// Update is called once per frame
	void Update()
	{
		if ((ammo_text.GetComponent<AmmoText>().ammoGui != oldAmmo) ||
			(ammo_text.GetComponent<AmmoText>().ammoGui2 != oldAmmo2)) {
			// oldAmmo changes only inside this branch, so a change seen while another weapon is
			// current stays pending until this weapon is selected.
			if (num_weapon == FPS_Weapons.GetComponent<PlayerWeapons>().currentWeapon) {

				if (Time.timeScale > 0) {	// Cease all activity if paused.

					if (ammo_text.GetComponent<AmmoText> ().showMags) {
						uiTextComponent.text = "" + ammo_text.GetComponent<AmmoText> ().ammoGui.ToString () + "/" + ammo_text.GetComponent<AmmoText> ().ammoGui2.ToString ();
					} else {
						uiTextComponent.text = "" + ammo_text.GetComponent<AmmoText> ().ammoGui2.ToString ();
					}
					// Remembering the drawn values stops the redraw and the PlayerPrefs writes
					// from repeating every frame.
					oldAmmo = ammo_text.GetComponent<AmmoText>().ammoGui;
					oldAmmo2 = ammo_text.GetComponent<AmmoText>().ammoGui2;

					{	// Saves the particular ammo of the weapon used.
						Load_Prefs.ammo [num_weapon - 1] = CurrentWeaponBehaviorComponent.ammo;
						// For num_weapon 3 the keys are w_a_2 and w_a_l_2; Save writes them out
						// immediately.
						PlayerPrefs.SetInt ("w_a_" + (num_weapon - 1), Load_Prefs.ammo [num_weapon - 1]);
						PlayerPrefs.Save ();

						Load_Prefs.ammo_left [num_weapon - 1] = CurrentWeaponBehaviorComponent.bulletsLeft;
						PlayerPrefs.SetInt ("w_a_l_" + (num_weapon - 1), Load_Prefs.ammo_left [num_weapon - 1]);
						PlayerPrefs.Save ();
					}
				}
			}
		}
	}

	//-----------------------------------------------------
	// Update the ammo in the text field e.g. pickup/reload 
	public void Update_Ammo()
	{
		// References are looked up again here, so this works even if called before OnEnable.
		FPS_Weapons = GameObject.Find ("FPS Weapons");
		GameObject CurrentWeapon = FPS_Weapons.GetComponent<PlayerWeapons> ().weaponOrder [num_weapon];
		CurrentWeaponBehaviorComponent = CurrentWeapon.GetComponent<WeaponBehavior> ();
		uiTextComponent = GetComponent<TextMeshProUGUI>();
		if (CurrentWeaponBehaviorComponent.doReload) {
			uiTextComponent.text = "" + CurrentWeaponBehaviorComponent.bulletsLeft.ToString () + "/" + CurrentWeaponBehaviorComponent.ammo.ToString ();
		} else {
			uiTextComponent.text = "" + CurrentWeaponBehaviorComponent.ammo.ToString ();
		}
		// Syncing here keeps Update from redrawing over this text on the next frame.
		oldAmmo = ammo_text.GetComponent<AmmoText>().ammoGui;
		oldAmmo2 = ammo_text.GetComponent<AmmoText>().ammoGui2;

		{	// Saves the particular ammo of the weapon used.
			Load_Prefs.ammo [num_weapon - 1] = CurrentWeaponBehaviorComponent.ammo;
			PlayerPrefs.SetInt ("w_a_" + (num_weapon - 1), Load_Prefs.ammo [num_weapon - 1]);
			PlayerPrefs.Save ();

			Load_Prefs.ammo_left [num_weapon - 1] = CurrentWeaponBehaviorComponent.bulletsLeft;
			PlayerPrefs.SetInt ("w_a_l_" + (num_weapon - 1), Load_Prefs.ammo_left [num_weapon - 1]);
			PlayerPrefs.Save ();
		}
	}
}
