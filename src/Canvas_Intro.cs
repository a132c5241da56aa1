/*
 * Hide deactivates this object, stopping its updates until it is reactivated.
 */
using UnityEngine;

public class Canvas_Intro : MonoBehaviour
{
	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

}
