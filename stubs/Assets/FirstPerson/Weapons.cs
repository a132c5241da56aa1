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
}

public class AmmoText : MonoBehaviour {

	public int ammoGui;
	public int ammoGui2;
	public bool showMags;
}
