using UnityEngine;

/// <summary>
/// Holds the pickup prefabs that Random_pick_up_res draws from.
/// </summary>
public class pick_up_res : MonoBehaviour {
	
	public GameObject[] pick_up;
}
