/*
 * Shows a damage number on both a TextMesh and a TextMeshPro label, coloured by how it compares
 * with the current weapon's expected hit. alpha_text is reapplied each frame, so animating that
 * field fades both labels.
 */
using UnityEngine;
using TMPro;

public class Damage_Text : MonoBehaviour {
	
	public GameObject damage_text;
	public GameObject damage_text_pro;
	public float alpha_text;
	public int damage;
	public Color d_color1;
	public Color d_color2;
	public Color d_color3;
	[HideInInspector] public bool explosion;
	private Color temp_color;
	private GameObject FPS_Weapons;
	private WeaponBehavior CurrentWeaponBehaviorComponent;

	void Start () {
		FPS_Weapons = GameObject.Find ("FPS Weapons");
		CurrentWeaponBehaviorComponent = FPS_Weapons.GetComponent<PlayerWeapons> ().weaponOrder [FPS_Weapons.GetComponent<PlayerWeapons> ().currentWeapon].GetComponent<WeaponBehavior> ();
		damage_text.GetComponent<TextMesh> ().text = "" + damage;
		damage_text_pro.GetComponent<TMP_Text> ().text = "" + damage;
		// The expected hit is the weapon's damage plus Load_Prefs.status_weapon for its slot. With
		// base 15 and status 5 the expected hit is 20, so 20 uses d_color1, 25 or any explosion
		// uses d_color2, and 18 uses d_color3. explosion must be set before Start runs.
		if (CurrentWeaponBehaviorComponent.damage + Load_Prefs.status_weapon [CurrentWeaponBehaviorComponent.weaponNumber - 1] == damage
			&& !explosion) {
			temp_color = d_color1;
		} else if (CurrentWeaponBehaviorComponent.damage + Load_Prefs.status_weapon [CurrentWeaponBehaviorComponent.weaponNumber - 1] < damage
			|| explosion) {
			temp_color = d_color2;
		} else if (CurrentWeaponBehaviorComponent.damage + Load_Prefs.status_weapon [CurrentWeaponBehaviorComponent.weaponNumber - 1] > damage
			&& !explosion) {
			temp_color = d_color3;
		}
		temp_color.a = alpha_text;
	}

	void Update () {
		temp_color.a = alpha_text;
		damage_text.GetComponent<TextMesh> ().color = temp_color;
		damage_text_pro.GetComponent<TMP_Text> ().color = temp_color;
	}

	public void Destroy_(){
		Destroy (this.gameObject);
	}
}
