/*
 * Drives a weapon shop panel: the player picks one of seven weapons, then buys it, buys ammo for
 * it, or raises its level with the saved currency in Load_Prefs.res_garbage. Position_Frame
 * records the pick in num, and every later action reads cost_buy, cost_ammo and Load_Prefs arrays
 * at num - 1 but reads PlayerPrefs-backed weapon objects from PlayerWeapons.weaponOrder at num.
 * Each purchase follows the same steps: deduct the cost, write it to PlayerPrefs, refresh the
 * GameManager resource display and play the cash sound. It then redraws the price texts, tinted
 * with yes or no depending on affordability, along with the damage, ammo, level and status texts.
 * Status is read from Load_Prefs.status_weapon, where 0, 5, 10 and 15 map to the four status
 * colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Weapons_Table : MonoBehaviour {

	/// <summary>
	/// Highlight marker moved under the chosen weapon button by Position_Frame.
	/// </summary>
	public GameObject frame;
	public GameObject select_weapon_Text;
	public GameObject cost_buy_Text;
	public GameObject cost_ammo_Text;
	public GameObject cost_weapon_up_Text;
	public GameObject damage_num_Text;
	public GameObject damage_upg_Text;
	public GameObject lvl_weapon_Text;
	public GameObject ammo_upg_Text;
	public GameObject panel_buy;
	public GameObject panel_upgrade;
	public GameObject panel_upgrade_tube;
	public GameObject panel_upgrade_other;
	public GameObject Status_back;
	public GameObject state_txt;
	/// <summary>
	/// One indicator per weapon, indexed like Load_Prefs.status_weapon from 0; Update_Status_Panel
	/// shows and tints it for status 5, 10 or 15.
	/// </summary>
	public GameObject[] status_panel;
	/// <summary>
	/// Preview images for weapons not yet owned, indexed num - 1; preview_img_up is the
	/// owned-weapon image set and must be at least as long, because Hide_Preview_Buy walks both
	/// with this array's length.
	/// </summary>
	public GameObject[] preview_img;
	public GameObject[] preview_img_up;

	/// <summary>
	/// Purchase price per weapon at num - 1; half of it (integer division) also forms the base of
	/// the level-up price.
	/// </summary>
	public int[] cost_buy;
	/// <summary>
	/// Price of one unit of ammo per weapon; Buy_Ammo multiplies it by the requested amount.
	/// </summary>
	public int[] cost_ammo; 

	/// <summary>
	/// Price text tint when the player can afford the shown price (yes) or cannot (no).
	/// </summary>
	public Color yes;
	public Color no;

	/// <summary>
	/// Tier colors for status values 0, 5, 10 and 15, used for the status background, the status
	/// word and the damage bonus suffix.
	/// </summary>
	public Color status_0;
	public Color status_1;
	public Color status_2;
	public Color status_3;

	/// <summary>
	/// Selected weapon, 1 to 7 as set by Position_Frame; 0 means nothing chosen yet, and every
	/// refresh that would index num - 1 is skipped while it stays 0.
	/// </summary>
	int num = 0;

	GameObject FPS_Weapons;
	/// <summary>
	/// Cached behaviour of the selected weapon; each method re-reads it from weaponOrder[num]
	/// before relying on it.
	/// </summary>
	WeaponBehavior CurrentWeaponBehaviorComponent;
	/// <summary>
	/// Reused buffer for the objects tagged "update_ammo", whose Ammo_text_new displays are
	/// refreshed after ammo changes.
	/// </summary>
	GameObject[] check_ammo;

	/// <summary>
	/// Starts with every buy, upgrade and status element hidden and only the "select a weapon"
	/// prompt showing, so nothing is drawn before a pick.
	/// </summary>
	void Start () {
		FPS_Weapons = GameObject.Find("FPS Weapons");
		panel_buy.SetActive(false);
		panel_upgrade.SetActive(false);
		panel_upgrade_tube.SetActive(false);
		panel_upgrade_other.SetActive(false);
		select_weapon_Text.SetActive(true);
		Status_back.SetActive(false);
		state_txt.SetActive(false);
		Hide_Preview_Buy();
	}

	/// <summary>
	/// Unity calls this each time the panel is enabled, and on the first enable before Start, so
	/// the last selection is redrawn with current values when the shop is reopened.
	/// </summary>
	void OnEnable(){
		Update_Status_Panel();

		// On the first enable num is still 0, so this guard also keeps the block from touching
		// FPS_Weapons before Start has looked it up.
		if (num > 0) {
			// weaponOrder is indexed by num itself, one above the shop arrays, so weapon 1 lives
			// at weaponOrder[1] while its prices live at index 0.
			CurrentWeaponBehaviorComponent = FPS_Weapons.GetComponent<PlayerWeapons>().weaponOrder[num].GetComponent<WeaponBehavior>();

			if(CurrentWeaponBehaviorComponent.haveWeapon == false){
				panel_buy.SetActive(true);
				preview_img[num - 1].SetActive(true);

				// Affordability only tints the price here; the actual check is repeated in
				// Buy_Weapon.
				if(cost_buy[num - 1] <= Load_Prefs.res_garbage){
					cost_buy_Text.GetComponent<Text>().color = yes;
				} else {
					cost_buy_Text.GetComponent<Text>().color = no;
				}
				cost_buy_Text.GetComponent<Text>().text = "" + cost_buy[num - 1];

			} else {
				panel_buy.SetActive(false);
			}

			damage_num_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage;

			if(CurrentWeaponBehaviorComponent.haveWeapon == true){
				preview_img_up[num - 1].SetActive(true);

				Update_Status_Fon();

				panel_upgrade.SetActive(true);
				if(num == 1){
					panel_upgrade_tube.SetActive(true);
				}
				panel_upgrade_other.SetActive(true);


				if(cost_ammo[num - 1] <= Load_Prefs.res_garbage){
					cost_ammo_Text.GetComponent<Text>().color = yes;
				} else {
					cost_ammo_Text.GetComponent<Text>().color = no;
				}
				cost_ammo_Text.GetComponent<Text>().text = "" + cost_ammo[num - 1];

				// Level-up price is cost_buy / 2 + level - 1 with integer division: cost_buy 25 at
				// level 3 gives 12 + 3 - 1 = 14.
				if(cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1 <=  Load_Prefs.res_garbage){
					cost_weapon_up_Text.GetComponent<Text>().color = yes;
				} else {
					cost_weapon_up_Text.GetComponent<Text>().color = no;
				}
				cost_weapon_up_Text.GetComponent<Text>().text = "" + (cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1);


				// Status 0 or below shows plain damage; 5, 10 and 15 append a "+status" suffix in
				// that tier's color, and any other positive value leaves the earlier text in
				// place.
				if(Load_Prefs.status_weapon[num - 1] <= 0){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage;
				} else {
					if(Load_Prefs.status_weapon[num - 1] == 5){
						damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_1) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
					}

					if(Load_Prefs.status_weapon[num - 1] == 10){
						damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage  + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_2) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
					}

					if(Load_Prefs.status_weapon[num - 1] == 15){
						damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage  + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_3) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
					}
				}

				// Shown ammo is the reserve plus the loaded bullets, the same total that Buy_Ammo
				// caps at 999.
				ammo_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("ammo") + ": " + (CurrentWeaponBehaviorComponent.ammo + CurrentWeaponBehaviorComponent.bulletsLeft);

			} 
		}
	}

	void Update () {

	}
		
	/// <summary>
	/// Click handler for a weapon button: hides the owned-weapon panels, moves the frame, maps the
	/// button name to num and redraws the buy or upgrade view for that weapon.
	/// </summary>
	public void Position_Frame(GameObject cur_weapon){
		panel_upgrade.SetActive(false);
		panel_upgrade_tube.SetActive(false);
		panel_upgrade_other.SetActive(false);
		Status_back.SetActive(false);
		state_txt.SetActive(false);

		// Only the x of the button is copied, so the frame slides along a single row at local y 0.
		frame.transform.localPosition = new Vector2(cur_weapon.transform.localPosition.x, 0);
		// Names are matched exactly, case included; a name not listed falls to default and keeps
		// the previous num, so the last weapon stays selected.
		switch (cur_weapon.name) {
			case "tube": num = 1;   break;
			case "bow":   num = 2;   break;
			case "pistol": num = 3;         break;
			case "Shotgun": num = 4; break;
			case "machine_gun": num = 5; break;
			case "sniper": num = 6; break;
			case "Grenade": num = 7; break;
			default:                  break;
		}
			
		// Once any button is clicked, the initial prompt is hidden for good.
		if(select_weapon_Text.activeSelf == true){
			select_weapon_Text.SetActive(false);
		}
		 
		// Clears all previews before one is shown below, so at most one image for the chosen
		// weapon remains visible.
		Hide_Preview_Buy();

		if (num > 0) {
			// Same refresh as OnEnable, but it also fills in the level text.
			CurrentWeaponBehaviorComponent = FPS_Weapons.GetComponent<PlayerWeapons>().weaponOrder[num].GetComponent<WeaponBehavior>();
			if(CurrentWeaponBehaviorComponent.haveWeapon == false){
				panel_buy.SetActive(true);
				preview_img[num - 1].SetActive(true);

				if(cost_buy[num - 1] <= Load_Prefs.res_garbage){
					cost_buy_Text.GetComponent<Text>().color = yes;
				} else {
					cost_buy_Text.GetComponent<Text>().color = no;
				}
				cost_buy_Text.GetComponent<Text>().text = "" + cost_buy[num - 1];

			} else {
				panel_buy.SetActive(false);
			}

			damage_num_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + " : " + CurrentWeaponBehaviorComponent.damage;

			if(CurrentWeaponBehaviorComponent.haveWeapon == true){
				preview_img_up[num - 1].SetActive(true);

				Update_Status_Fon();

				panel_upgrade.SetActive(true);
				if(num == 1){
					panel_upgrade_tube.SetActive(true);
				}
				panel_upgrade_other.SetActive(true);


				if(cost_ammo[num - 1] <= Load_Prefs.res_garbage){
					cost_ammo_Text.GetComponent<Text>().color = yes;
				} else {
					cost_ammo_Text.GetComponent<Text>().color = no;
				}
				cost_ammo_Text.GetComponent<Text>().text = "" + cost_ammo[num - 1];

				if(cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1 <=  Load_Prefs.res_garbage){
					cost_weapon_up_Text.GetComponent<Text>().color = yes;
				} else {
					cost_weapon_up_Text.GetComponent<Text>().color = no;
				}
				cost_weapon_up_Text.GetComponent<Text>().text = "" + (cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1);
				// Level comes from Load_Prefs.weapon at num - 1, the same value that Buy_Weapon
				// and Upgrade_Weapon increment and save under "w_" + index.
				lvl_weapon_Text.GetComponent<Text>().text = "" + Lean.Localization.LeanLocalization.GetTranslationText("Lvl") + ": " + Load_Prefs.weapon[num - 1];

				if(Load_Prefs.status_weapon[num - 1] <= 0){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage;
				} else {
					if(Load_Prefs.status_weapon[num - 1] == 5){
						damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_1) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
					}

					if(Load_Prefs.status_weapon[num - 1] == 10){
						damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_2) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
					}

					if(Load_Prefs.status_weapon[num - 1] == 15){
						damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_3) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
					}
				}

				ammo_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("ammo") + ": " + (CurrentWeaponBehaviorComponent.ammo + CurrentWeaponBehaviorComponent.bulletsLeft);
					
			} 
		} 
	}

	/// <summary>
	/// Hides both the buy and owned previews of every weapon; the callers re-enable the one they
	/// need.
	/// </summary>
	public void Hide_Preview_Buy(){
		for (int n = 0; n < preview_img.Length; n++) {
			preview_img[n].SetActive(false);
			preview_img_up[n].SetActive(false);
		}
	}

	/// <summary>
	/// Buys the selected weapon when the player can afford it, marks it owned, saves the new level,
	/// and then switches the panel from the buy view to the upgrade view.
	/// </summary>
	public void Buy_Weapon(){
		// If the player cannot afford it, the purchase steps are skipped; the later haveWeapon
		// block still redraws the upgrade view when the weapon is already owned.
		if(cost_buy[num - 1] <= Load_Prefs.res_garbage){
			GameObject Game_Manager = GameObject.Find ("GameManager");

			// The currency is deducted in memory, saved immediately and then shown through
			// GameManager.Update_UI_Res, so the display matches the stored value.
			Load_Prefs.res_garbage -= cost_buy[num - 1];
			PlayerPrefs.SetInt("res_garbage", Load_Prefs.res_garbage);
			PlayerPrefs.Save ();
			Game_Manager.GetComponent<GameManager>().Update_UI_Res();

			Game_Manager.GetComponent<GameManager>().sfx.clip = Game_Manager.GetComponent<GameManager>().cash;
			Game_Manager.GetComponent<GameManager>().sfx.PlayOneShot(Game_Manager.GetComponent<GameManager>().sfx.clip);

			// Ownership is set on the live WeaponBehavior object; persistence is through the level
			// saved under "w_" below.
			CurrentWeaponBehaviorComponent = FPS_Weapons.GetComponent<PlayerWeapons>().weaponOrder[num].GetComponent<WeaponBehavior>();
			CurrentWeaponBehaviorComponent.haveWeapon = true;

			// When quest slot 4 is in state 1, buying any weapon reports it done through
			// Quest_Manager.Quest_Done(4, 0).
			if(Load_Prefs.quest[4] == 1){
				GameObject Quest_Manager = GameObject.Find ("Quest_Manager");
				Quest_Manager.GetComponent<Quest_Manager>().Quest_Done(4,0);
			}

			// Buying raises the stored level by one, so a weapon at level 0 becomes level 1 and
			// its next upgrade costs cost_buy / 2 + 0.
			Load_Prefs.weapon[num - 1] = Load_Prefs.weapon[num - 1] + 1;


			// Weapon 1 is given one loaded bullet on purchase, stored under "w_a_l_0" as well as
			// on the behaviour.
			if(num == 1){
				CurrentWeaponBehaviorComponent.bulletsLeft = 1;
				Load_Prefs.ammo_left[0] = 1;
				PlayerPrefs.SetInt ("w_a_l_0", Load_Prefs.ammo_left[0]);
				PlayerPrefs.Save ();
			}

			// Key uses the zero-based index, e.g. num 4 is saved as "w_3".
			PlayerPrefs.SetInt ("w_" + (num - 1), Load_Prefs.weapon[num - 1]);
			PlayerPrefs.Save ();

			// haveWeapon was just set, so this hides the buy panel and updates the damage label.
			if (num > 0) {
				if(CurrentWeaponBehaviorComponent.haveWeapon == false){
					panel_buy.SetActive(true);
					preview_img[num - 1].SetActive(true);

					if(cost_buy[num - 1] <= Load_Prefs.res_garbage){
						cost_buy_Text.GetComponent<Text>().color = yes;
					} else {
						cost_buy_Text.GetComponent<Text>().color = no;
					}
					cost_buy_Text.GetComponent<Text>().text = "" + cost_buy[num - 1];

				} else {
					panel_buy.SetActive(false);
				}

				damage_num_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + " : " + CurrentWeaponBehaviorComponent.damage;
			}
				
			// Refreshes the current-weapon markers so the newly owned weapon shows up there.
			GameObject Cur_WeaponsObj = GameObject.Find("Cur_Weapons");
			Cur_WeaponsObj.GetComponent<Cur_Weapons>().Hide_All_markers();
			Cur_WeaponsObj.GetComponent<Cur_Weapons>().Show_Current_Weapon();

			// Weapon 7 comes with one unit of reserve ammo on purchase.
			if(num == 7){
				CurrentWeaponBehaviorComponent.ammo += 1;
			}

			// Every object with this tag must carry Ammo_text_new, as GetComponent is used without
			// a null check.
			check_ammo = GameObject.FindGameObjectsWithTag("update_ammo");
			for (int i = 0; i < check_ammo.Length; i++) {
				check_ammo [i].GetComponent<Ammo_text_new> ().Update_Ammo ();
			}

			Hide_Preview_Buy ();
			panel_buy.SetActive(false);
		}

		// Runs after a successful purchase or when an owned weapon was already selected, and fills
		// in the upgrade panel, ammo price, level-up price, level, damage and ammo texts.
		if(CurrentWeaponBehaviorComponent.haveWeapon == true){
			panel_upgrade.SetActive(true);
			if(num == 1){
				panel_upgrade_tube.SetActive(true);
			}
			panel_upgrade_other.SetActive(true);
			preview_img_up[num - 1].SetActive(true);

			Update_Status_Fon();

			if(cost_ammo[num - 1] <= Load_Prefs.res_garbage){
				cost_ammo_Text.GetComponent<Text>().color = yes;
			} else {
				cost_ammo_Text.GetComponent<Text>().color = no;
			}
			cost_ammo_Text.GetComponent<Text>().text = "" + cost_ammo[num - 1];

			if(cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1 <=  Load_Prefs.res_garbage){
				cost_weapon_up_Text.GetComponent<Text>().color = yes;
			} else {
				cost_weapon_up_Text.GetComponent<Text>().color = no;
			}
			cost_weapon_up_Text.GetComponent<Text>().text = "" + (cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1);
			lvl_weapon_Text.GetComponent<Text>().text = "" + Lean.Localization.LeanLocalization.GetTranslationText("Lvl") + ": " + Load_Prefs.weapon[num - 1];

			if(Load_Prefs.status_weapon[num - 1] <= 0){
				damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage;
			} else {
				if(Load_Prefs.status_weapon[num - 1] == 5){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_1) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}

				if(Load_Prefs.status_weapon[num - 1] == 10){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_2) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}

				if(Load_Prefs.status_weapon[num - 1] == 15){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_3) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}
			}

			ammo_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("ammo") + ": " + (CurrentWeaponBehaviorComponent.ammo + CurrentWeaponBehaviorComponent.bulletsLeft);

		} 
	}

	/// <summary>
	/// Buys amount units of ammo for the selected weapon at cost_ammo[num - 1] each, keeping
	/// reserve plus loaded ammo at or below 999.
	/// </summary>
	public void Buy_Ammo(int amount){
		
		CurrentWeaponBehaviorComponent = FPS_Weapons.GetComponent<PlayerWeapons>().weaponOrder[num].GetComponent<WeaponBehavior>();

		// Requires both the full price (unit cost times amount) and a current total below 999; a
		// total of exactly 999 refuses the purchase.
		if(cost_ammo[num - 1] * amount <= Load_Prefs.res_garbage && CurrentWeaponBehaviorComponent.ammo + CurrentWeaponBehaviorComponent.bulletsLeft < 999){
			GameObject Game_Manager = GameObject.Find ("GameManager");

			Load_Prefs.res_garbage -= cost_ammo[num - 1] * amount;
			PlayerPrefs.SetInt("res_garbage", Load_Prefs.res_garbage);
			PlayerPrefs.Save ();
			Game_Manager.GetComponent<GameManager>().Update_UI_Res();

			Game_Manager.GetComponent<GameManager>().sfx.clip = Game_Manager.GetComponent<GameManager>().cash;
			Game_Manager.GetComponent<GameManager>().sfx.PlayOneShot(Game_Manager.GetComponent<GameManager>().sfx.clip);


			// Amount is added to the reserve first and then trimmed by the check below.
			CurrentWeaponBehaviorComponent.ammo += amount;

			// Clamp example: ammo 990, bulletsLeft 5, amount 10 gives 1005, so ammo is set to 999
			// - 5 = 994.
			if(CurrentWeaponBehaviorComponent.ammo + CurrentWeaponBehaviorComponent.bulletsLeft > 999){
				CurrentWeaponBehaviorComponent.ammo = 999 - CurrentWeaponBehaviorComponent.bulletsLeft;
			}

			// After the purchase the label goes back to the price of a single unit, not the amount
			// just bought.
			if (num > 0) {
				if(cost_ammo[num - 1] <= Load_Prefs.res_garbage){
					cost_ammo_Text.GetComponent<Text>().color = yes;
				} else {
					cost_ammo_Text.GetComponent<Text>().color = no;
				}
				cost_ammo_Text.GetComponent<Text>().text = "" + cost_ammo[num - 1];
			}
				
			check_ammo = GameObject.FindGameObjectsWithTag("update_ammo");
			for (int i = 0; i < check_ammo.Length; i++) {
				check_ammo [i].GetComponent<Ammo_text_new> ().Update_Ammo ();
			}

			if(Load_Prefs.status_weapon[num - 1] <= 0){
				damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage;
			} else {
				if(Load_Prefs.status_weapon[num - 1] == 5){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_1) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}

				if(Load_Prefs.status_weapon[num - 1] == 10){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_2) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}

				if(Load_Prefs.status_weapon[num - 1] == 15){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_3) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}
			}
			

			ammo_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("ammo") + ": " + (CurrentWeaponBehaviorComponent.ammo + CurrentWeaponBehaviorComponent.bulletsLeft);
		}
			
	}

	/// <summary>
	/// Preview for an ammo amount button: shows the total price for that amount tinted by
	/// affordability, and re-tints the level-up price against the current currency.
	/// </summary>
	public void Buy_Ammo_color(int amount){
		if (num > 0) {
			if(cost_ammo[num - 1] * amount <= Load_Prefs.res_garbage){
				cost_ammo_Text.GetComponent<Text>().color = yes;
			} else {
				cost_ammo_Text.GetComponent<Text>().color = no;
			}
			// Example: cost_ammo 3 with amount 10 shows 30.
			cost_ammo_Text.GetComponent<Text>().text = "" + (cost_ammo[num - 1] * amount);

			// Re-tinted here because the displayed currency may have changed since the panel was
			// last drawn.
			if(cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1 <=  Load_Prefs.res_garbage){
				cost_weapon_up_Text.GetComponent<Text>().color = yes;
			} else {
				cost_weapon_up_Text.GetComponent<Text>().color = no;
			}
			cost_weapon_up_Text.GetComponent<Text>().text = "" + (cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1);
		}
	}

	/// <summary>
	/// Raises the selected weapon's level by one for cost_buy / 2 + level - 1, saves it, raises the
	/// live damage and redraws the upgrade texts and status.
	/// </summary>
	public void Upgrade_Weapon(){
		if(cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1 <=  Load_Prefs.res_garbage && num > 0){
			GameObject Game_Manager = GameObject.Find ("GameManager");

			// The price is computed from the level before the increment below; the next price will
			// be one higher, e.g. 14 then 15 for cost_buy 25.
			Load_Prefs.res_garbage -= cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1;
			PlayerPrefs.SetInt("res_garbage", Load_Prefs.res_garbage);
			PlayerPrefs.Save ();
			Game_Manager.GetComponent<GameManager>().Update_UI_Res();

			Game_Manager.GetComponent<GameManager>().sfx.clip = Game_Manager.GetComponent<GameManager>().cash;
			Game_Manager.GetComponent<GameManager>().sfx.PlayOneShot(Game_Manager.GetComponent<GameManager>().sfx.clip);

			Load_Prefs.weapon[num - 1] = Load_Prefs.weapon[num - 1] + 1;
				
			PlayerPrefs.SetInt ("w_" + (num - 1), Load_Prefs.weapon[num - 1]);
			PlayerPrefs.Save ();

			// Reaching level 5, 10 or 15 plays the change_status sound on sfx2, matching the
			// values that status_weapon is tested against.
			if(Load_Prefs.weapon[num - 1] == 5 || Load_Prefs.weapon[num - 1] == 10 || Load_Prefs.weapon[num - 1] == 15){
				Game_Manager.GetComponent<GameManager>().sfx2.clip = Game_Manager.GetComponent<GameManager>().change_status;
				Game_Manager.GetComponent<GameManager>().sfx2.PlayOneShot(Game_Manager.GetComponent<GameManager>().sfx2.clip);
			}

			// Cur_Weapons is optional here; the status update runs only if the object is found.
			GameObject Cur_WeaponsObj = GameObject.Find("Cur_Weapons");
			if (Cur_WeaponsObj) {
				Cur_WeaponsObj.GetComponent<Cur_Weapons>().Update_Status_Weapon();
			}

			CurrentWeaponBehaviorComponent = FPS_Weapons.GetComponent<PlayerWeapons>().weaponOrder[num].GetComponent<WeaponBehavior>();
			// Each level adds 5 damage to weapon 7 and 1 to every other weapon; this is applied to
			// the live behaviour, not written to PlayerPrefs in this method.
			if(num == 7){
				CurrentWeaponBehaviorComponent.damage += 5;
			} else {
				CurrentWeaponBehaviorComponent.damage += 1;
			}

			// Re-tinted after the level increment, so it reflects the new, higher price against
			// the reduced currency.
			if(cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1 <=  Load_Prefs.res_garbage){
				cost_weapon_up_Text.GetComponent<Text>().color = yes;
			} else {
				cost_weapon_up_Text.GetComponent<Text>().color = no;
			}
			cost_weapon_up_Text.GetComponent<Text>().text = "" + (cost_buy[num - 1] / 2 + Load_Prefs.weapon[num - 1] - 1);
			lvl_weapon_Text.GetComponent<Text>().text = "" + Lean.Localization.LeanLocalization.GetTranslationText("Lvl") + ": " + Load_Prefs.weapon[num - 1];

			if(Load_Prefs.status_weapon[num - 1] <= 0){
				damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage;
			} else {
				if(Load_Prefs.status_weapon[num - 1] == 5){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_1) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}

				if(Load_Prefs.status_weapon[num - 1] == 10){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_2) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}

				if(Load_Prefs.status_weapon[num - 1] == 15){
					damage_upg_Text.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("damage") + ": " + CurrentWeaponBehaviorComponent.damage + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_3) + ">" + "+" + Load_Prefs.status_weapon[num - 1] +"</color>";
				}
			}
				
			Update_Status_Fon();
		}
	}

	/// <summary>
	/// Shows the selected weapon's status: status 0 shows only the "ordinary" text, while 5, 10 and
	/// 15 also show a tinted background. It then refreshes the row of indicators for all weapons.
	/// </summary>
	void Update_Status_Fon(){
		Status_back.SetActive(false);
		state_txt.SetActive(false);

		// Both elements were hidden above, so a status value outside 0, 5, 10 and 15 leaves them
		// hidden.
		if(Load_Prefs.status_weapon[num - 1] == 0){
			state_txt.SetActive(true);
			state_txt.GetComponent<Text>().text = Lean.Localization.LeanLocalization.GetTranslationText("status") + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_0) + ">" + Lean.Localization.LeanLocalization.GetTranslationText("ordinary") +"</color>";
		}

		// Tier colors pair with labels: 5 with status_1 "improved", 10 with status_2 "reliable",
		// 15 with status_3 "perfect".
		if(Load_Prefs.status_weapon[num - 1] == 5){
			Status_back.SetActive(true);
			Status_back.GetComponent<Image>().color = status_1;
			state_txt.SetActive(true);
			state_txt.GetComponent<Text>().text =  Lean.Localization.LeanLocalization.GetTranslationText("status") + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_1) + ">" +  Lean.Localization.LeanLocalization.GetTranslationText("improved") + "</color>";
		}

		if(Load_Prefs.status_weapon[num - 1] == 10){
			Status_back.SetActive(true);
			Status_back.GetComponent<Image>().color = status_2;
			state_txt.SetActive(true);
			state_txt.GetComponent<Text>().text =  Lean.Localization.LeanLocalization.GetTranslationText("status") + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_2) + ">" + Lean.Localization.LeanLocalization.GetTranslationText("reliable") + "</color>";
		}

		if(Load_Prefs.status_weapon[num - 1] == 15){
			Status_back.SetActive(true);
			Status_back.GetComponent<Image>().color = status_3;
			state_txt.SetActive(true);
			state_txt.GetComponent<Text>().text =  Lean.Localization.LeanLocalization.GetTranslationText("status") + "<color=#" + ColorUtility.ToHtmlStringRGBA(status_3) + ">" + Lean.Localization.LeanLocalization.GetTranslationText("perfect") + "</color>";
		}

		// Keeps the per-weapon indicators in step with the selected weapon's status display.
		Update_Status_Panel();
	}

	/// <summary>
	/// Redraws one indicator per weapon from Load_Prefs.status_weapon. It needs no selection, which
	/// is why OnEnable can call it while num is 0.
	/// </summary>
	void Update_Status_Panel(){
		// Everything is hidden first, so weapons with status 0 or any other value not listed stay
		// hidden.
		for (int i = 0; i < status_panel.Length; i++) {
			status_panel[i].SetActive(false);
		}

		// Indicator i reads status_weapon[i], so status_weapon must have at least
		// status_panel.Length entries.
		for (int i = 0; i < status_panel.Length; i++) {
			if(Load_Prefs.status_weapon[i] == 5){
				status_panel[i].SetActive(true);
				status_panel[i].GetComponent<Image>().color = status_1;
			}

			if(Load_Prefs.status_weapon[i] == 10){
				status_panel[i].SetActive(true);
				status_panel[i].GetComponent<Image>().color = status_2;
			}

			if(Load_Prefs.status_weapon[i] == 15){
				status_panel[i].SetActive(true);
				status_panel[i].GetComponent<Image>().color = status_3;
			}

		}
	}


}
