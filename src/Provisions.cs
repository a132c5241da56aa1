/*
 * Holds a provisions flag and count; Start and Update are empty.
 */
using UnityEngine;

public class Provisions : MonoBehaviour {
	
	public bool provisions;
	public int provisions_num;
	
	void Start () {
		

	}
	
	void Update () {
		
	}
}
