using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {
	public static CameraShake _instance;
	float endTime_;
	float startTime_;
	float check_amount_;
	Vector3 offset_;

	// Use this for initialization
	void Awake(){
		_instance = this;
	}
		
	public static void Shake(float duration, float amount){
		// Both marks are half the duration: the amount rises during the first half and falls
		// during the second.
		_instance.endTime_ = duration / 2f;
		_instance.startTime_ = duration / 2f;
		_instance.check_amount_ = amount;
		amount = 0f;
		// A new shake replaces any shake already running.
		_instance.StopAllCoroutines();
		_instance.StartCoroutine (_instance.cShake (duration, amount));
	}

	public IEnumerator cShake(float duration, float amount){
		float endTime = Time.time + duration;

		while (Time.time < endTime) {
			// Keeps the amount between 0 and the requested peak. With Shake(5, 0.1) it rises by
			// 0.1 per second, peaks after 1 s and falls over the last 2.5 s.
			if (amount > check_amount_)
				amount = check_amount_;
			if (amount < 0f)
				amount = 0f;
			// No offset is applied while the game is paused.
			// Each offset replaces the last one, so the camera shakes around its rest position.
			if (Time.timeScale != 0) {
				transform.localPosition -= offset_;
				offset_ = Random.insideUnitSphere * amount;
				transform.localPosition += offset_;
			}
			duration -= Time.deltaTime;
			if (startTime_ < duration && amount < check_amount_)
				amount += Time.deltaTime * 0.1f;
			if (endTime_ > duration && amount > 0)
				amount -= Time.deltaTime * 0.1f;
			yield return null;
		}
		transform.localPosition -= offset_;
		offset_ = Vector3.zero;
	}
}
