using UnityEngine;

/// <summary>
/// Pickup that adds garbage to the saved resource count and can complete quest 0.
/// </summary>
public class Trash_Pickup : MonoBehaviour {

	private GameObject playerObj;
	private Transform myTransform;

	[Tooltip ("Sound to play when picking up this item.")]
	public AudioClip pickupSound;
	[Tooltip ("Sound to play when hunger is zero and item cannot be used.")]
	public AudioClip fullSound;
	// info text color
	public Color color1;
	public Color color2;
	public Color color3;
	private FPSPlayer FPSPlayerComponent;

	[Tooltip ("True if this pickup should disappear when used/activated by player.")]
	public bool removeOnUse = true;

	[Tooltip ("Amount of hunger to remove when picking up this food item.")]
	public float trashToAdd = 15;

	void Start ()
	{
		myTransform = transform;
		// Needs the main camera to carry CameraControl with a playerObj that has FPSPlayer.
		playerObj = Camera.main.transform.GetComponent<CameraControl>().playerObj;
		FPSPlayerComponent = playerObj.GetComponent<FPSPlayer>();
		// set collider triggers to not be obstructed by player (and vice-versa)
		Physics.IgnoreCollision (myTransform.GetComponent<Collider>(), FPSPlayerComponent.FPSWalkerComponent.capsule, true);

		// Randomizes the amount by 30% either way once per instance, e.g. 15 becomes 10.5 to 19.5,
		// then rounded to a whole number.
		trashToAdd = Random.Range (trashToAdd - (trashToAdd / 100f) * 30f, trashToAdd + (trashToAdd / 100f) * 30f);
		trashToAdd = Mathf.RoundToInt (trashToAdd);
	}


	public void PickUpItem ()
	{
		GameObject GameManager = GameObject.Find ("GameManager");
		// The equipment bonus is added per pickup, e.g. 12 plus a bonus of 3 adds 15.
		Load_Prefs.res_garbage = Load_Prefs.res_garbage + (int)trashToAdd + Load_Prefs.eq_garbage;
		// Saved at once so the count persists after this object is destroyed.
		PlayerPrefs.SetInt("res_garbage", Load_Prefs.res_garbage);
		PlayerPrefs.Save();

		// Checked after adding, so the pickup that brings the total to 50 completes quest 0 while
		// it is active, and the shelter entrance becomes usable.
		if (Load_Prefs.quest [0] == 1 && Load_Prefs.res_garbage >= 50) {
			GameObject Quest_Manager = GameObject.Find ("Quest_Manager");
			Quest_Manager.GetComponent<Quest_Manager> ().Quest_Done (0, 0);
			GameObject Shelter_Entrance = GameObject.Find ("Shelter_Entrance_luk");
			if (Shelter_Entrance)
				Shelter_Entrance.tag = "Usable";
		}

		GameManager.GetComponent<GameManager> ().Update_UI_Res ();


		// The bonus appears in parentheses only when it is above zero.
		if (Load_Prefs.eq_garbage > 0)
			//msg
			GameManager.GetComponent<GameManager> ().SendMessageToChat (color1, "Trash", color2, "  + " + trashToAdd, color3, " (+" + Load_Prefs.eq_garbage + ")");
		else
			GameManager.GetComponent<GameManager> ().SendMessageToChat (color1, "Trash", color2, "  + " + trashToAdd, color3, "" );

		
		// play pickup sound
		if (pickupSound)
			PlayAudioAtPos.PlayClipAt (pickupSound, myTransform.position,  0.75f, 1f, 1.0f, 1.0f, 500f);
		
		// if this should disappear after use/activation, remove and free all decal objects
		if (removeOnUse) {
			// Pooled decals are returned before Destroy so they aren't destroyed with this object.
			FreePooledObjects ();
			if(gameObject.GetComponent<Provisions>() && gameObject.GetComponent<Provisions>().provisions)
			{
				// Clears this provisions slot both in memory and in PlayerPrefs.
				Load_Prefs.provisions[gameObject.GetComponent<Provisions>().provisions_num] = 0;
				PlayerPrefs.SetInt("provisions_" + gameObject.GetComponent<Provisions>().provisions_num,0);
			}
			Destroy (gameObject);
		}


	}


	// frees all sub decals from parent
	void FreePooledObjects ()
	{
		// get a list of all child objects with FadeOutDecals script
		FadeOutDecals[]FadeOutDecalsComponentsInChildren = gameObject.GetComponentsInChildren<FadeOutDecals>(true);
		
		// loop through all children
		foreach (FadeOutDecals decal in FadeOutDecalsComponentsInChildren)
		{
			// set parent transform back to parent of this object pool
			decal.parentObjTransform.parent = AzuObjectPool.instance.transform;
			// disable decal
			decal.parentObj.SetActive (false);
		}
		// get a list of all child objects with ArrowObject script
		ArrowObject[] ArrowObjectComponentsInChildren = gameObject.GetComponentsInChildren<ArrowObject>(true);
		
		// loop through all children
		foreach (ArrowObject decal in ArrowObjectComponentsInChildren)
		{
			// detach from this object
			decal.transform.parent = null;
			decal.myRigidbody.isKinematic = false;
			// Freezing X and Z lets detached arrows fall straight down.
			decal.myRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			// no longer trigger to player
			decal.myBoxCol.isTrigger = false;

			// change tag
			decal.gameObject.tag = "Usable";
			decal.falling = true;
		}
	}
}
