using UnityEngine;

public class Breakable_group : MonoBehaviour
{
	public int group_num;
	Rigidbody rig;
	// Start is called before the first frame update
	void Start()
	{
		rig = GetComponent<Rigidbody> ();
		// Kinematic keeps the piece fixed in place until its group is activated.
		rig.isKinematic = true;
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	public void Activate_Destroy(int temp_group_num)
	{
		// FindObjectsOfTypeAll also returns inactive objects, so group members are matched whether
		// active or not, started or not; any member can release its whole group.
		GameObject[] allObjs = Resources.FindObjectsOfTypeAll<GameObject>();

		foreach (GameObject obj in allObjs){
			if (obj.GetComponent<Breakable_group> ()) {
				if (obj.GetComponent<Breakable_group> ().group_num == temp_group_num) {
					obj.GetComponent<Rigidbody> ().isKinematic = false;
				}
			}
		}
	}

}
