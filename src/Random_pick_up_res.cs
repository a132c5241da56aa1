/*
 * Drops random pickups from the prefabs listed on the pick_up_res component of pick_up_res_store.
 * Normally it rolls count_res times, 0.3 s apart, and then destroys itself; with sword_spawn it
 * instead attaches one random pickup as a child and stays. A quest_item, if set, is spawned once
 * in both cases.
 */
using UnityEngine;
using System.Collections;

public class Random_pick_up_res : MonoBehaviour {
	
	public GameObject pick_up_res_store;
	public GameObject quest_item;
	
	public int chance;
	
	public int count_res = 1;
	
	public bool location_spawn;
	
	public bool sword_spawn;
	public Transform target_spawn;
	
	void Start () {
		
		// Untouched defaults (one drop, chance not 100, not a location spawn) take the global kill
		// loot chance and count.
		if (count_res == 1 && chance != 100 && !location_spawn) {
			chance = Load_Prefs.kill_loot_chance;
			count_res = Load_Prefs.kill_loot_add;
		}
		
		if (!sword_spawn) {
			StartCoroutine(Spawn_Coroutine());
		}
		
		if (quest_item) {
			Instantiate(quest_item, transform.position, transform.rotation);
		}
		
		if (sword_spawn) {
			int rs = Random.Range(0, pick_up_res_store.GetComponent<pick_up_res>().pick_up.Length);
			GameObject newRes = Instantiate(pick_up_res_store.GetComponent<pick_up_res>().pick_up[rs], transform.position, transform.rotation);
			// The local scale is saved and reapplied because parenting keeps the world scale,
			// which would change the local one.
			Vector3 temp = newRes.transform.localScale;
			newRes.transform.parent = gameObject.transform;
			newRes.transform.localScale = temp;
		}
	}
	
	void Update () {
		
	}
	
	IEnumerator Spawn_Coroutine() {
		
		for (int i = 0; i < count_res; i++) {
			
			yield return new WaitForSeconds(0.3f);
			// The roll is 1 to 100, so chance 30 succeeds on 30 rolls in 100 and chance 100 always
			// succeeds.
			int roll = Random.Range(1,101);
			
			// A random yaw for each roll varies the rotation of drops placed at this transform.
			transform.Rotate(0, Random.Range(0, 360), 0);
			
			if (roll <= chance) {
				int rs = Random.Range(0, pick_up_res_store.GetComponent<pick_up_res>().pick_up.Length);
				if (target_spawn) {
					Instantiate(pick_up_res_store.GetComponent<pick_up_res>().pick_up[rs], target_spawn.transform.position, target_spawn.transform.rotation);
				}
				else {
					Instantiate(pick_up_res_store.GetComponent<pick_up_res>().pick_up[rs], transform.position, transform.rotation);
				}
			}
		}
		
		if (!sword_spawn) {
			Destroy(gameObject);
		}
	}
}
