// Replaces the first-person controller asset's weapon classes: the weapon list and each weapon's state.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour {

	public GameObject[] weaponOrder;
	public int currentWeapon;
}

public class WeaponBehavior : MonoBehaviour {

	public float damage;
	public int weaponNumber;
	public bool haveWeapon;
	public bool doReload;
	public int bulletsLeft;
	public int ammo;
	public float meleeSwingDelay;

	/// <summary>
	/// Takes back what the save holds for weapons 1 to 7: owned from level 1, and each level past the
	/// first adds the damage of UI_Weapons_Table.Upgrade_Weapon (5 for weapon 7, 1 for the others).
	/// </summary>
	void Awake () {
		if (weaponNumber >= 1 && weaponNumber <= 7 && Load_Prefs.weapon[weaponNumber - 1] > 0) {
			haveWeapon = true;
			damage += (Load_Prefs.weapon[weaponNumber - 1] - 1) * (weaponNumber == 7 ? 5 : 1);
		}
	}
}

public class AmmoText : MonoBehaviour {

	public int ammoGui;
	public int ammoGui2;
	public bool showMags;
}
