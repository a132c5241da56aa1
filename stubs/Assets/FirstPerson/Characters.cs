// Replaces the first-person controller asset's camera, walker and character classes: the fields the scripts read, and an NPC's attack.
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public GameObject playerObj;
}

public class FPSRigidBodyWalker : MonoBehaviour {

	public float staminaForSprint;
	[HideInInspector]
	public CapsuleCollider capsule;

	void Awake () {
		capsule = GetComponent<CapsuleCollider>();
		staminaForSprint = Load_Prefs.maxStamina / 10.0f;
	}
}

public class CharacterDamage : MonoBehaviour {

	public float hitPoints = 100f;
}

public class NPCAttack : MonoBehaviour {

	public float damage = 5f;

	/// <summary>
	/// Deals damage to the player, down to zero hit points.
	/// </summary>
	public void Fire () {
		FPSPlayer player = GameObject.Find("FPS Player").GetComponent<FPSPlayer>();
		player.hitPoints = Mathf.Max(player.hitPoints - damage, 0f);
	}
}
