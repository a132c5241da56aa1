/*
 * Holds three prefab arrays; Spawn and the Unity callbacks are empty.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	
	public GameObject[] zombie;
	public GameObject[] soldiers;
	public GameObject[] robots;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public void Spawn(GameObject NpcPrefab){
	}
}
