// Replaces the first-person controller asset's audio, decal, arrow and object-pool helpers.
using UnityEngine;

public static class PlayAudioAtPos {

	/// <summary>
	/// Plays the clip from a new object at pos, which is destroyed when the clip ends. There is no
	/// 3D sound here, so blend and the distances are not kept.
	/// </summary>
	public static AudioSource PlayClipAt (AudioClip clip, Vector3 pos, float vol, float blend, float pitch, float minDist, float maxDist) {
		GameObject tempGO = new GameObject("One shot audio");
		tempGO.transform.position = pos;
		AudioSource aSource = tempGO.AddComponent<AudioSource>();
		aSource.clip = clip;
		aSource.volume = vol;
		aSource.pitch = pitch;
		aSource.Play();
		Object.Destroy(tempGO, clip.length);
		return aSource;
	}
}

public class FadeOutDecals : MonoBehaviour {

	public Transform parentObjTransform;
	public GameObject parentObj;

	void Awake () {
		parentObjTransform = transform;
		parentObj = gameObject;
	}
}

public class ArrowObject : MonoBehaviour {

	public Rigidbody myRigidbody;
	public BoxCollider myBoxCol;
	public bool falling;

	void Awake () {
		myRigidbody = GetComponent<Rigidbody>();
		myBoxCol = GetComponent<BoxCollider>();
	}
}

public class AzuObjectPool : MonoBehaviour {

	public static AzuObjectPool instance;

	void Awake () {
		instance = this;
	}
}
