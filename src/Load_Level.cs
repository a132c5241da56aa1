using UnityEngine;

public class Load_Level : MonoBehaviour {

    public int load_level;

    void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}

    /// <summary>
    /// Fires on every physics step while inside the trigger; only the player starts the load, and
    /// the fade flag keeps it from being started again while a load is already underway.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (!LevelLoadFade.load_level_fade && col.gameObject.tag == "Player")
        {
            GameObject FPS_Player = GameObject.Find("FPS Player");
            FPS_Player.GetComponent<FPSPlayer>().Load_Level(load_level);
        }
    }
}
