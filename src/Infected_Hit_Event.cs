using UnityEngine;

/// <summary>
/// Sits on the model that plays the attack animation and passes its hit event to the NPCAttack on a
/// parent.
/// </summary>
public class Infected_Hit_Event : MonoBehaviour {

	[HideInInspector]
	public NPCAttack NPCAttackComponent;

	// Use this for initialization
	void Start () {

		NPCAttackComponent = transform.GetComponentInParent<NPCAttack> ();

	}
	
	// Update is called once per frame
	void Update () {

	}

	//событие во время анимации удара зомби рукой
	public void Infected_Hit(){
		
		// Called by an animation event, so the hit lands on the frame of the swing rather than
		// when the attack starts.
		NPCAttackComponent.Fire ();

	}


}
