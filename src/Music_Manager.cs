/*
 * Switches off each of the three assigned mode sound objects when the scene starts; unassigned
 * ones are skipped, and Update does nothing.
 */
using UnityEngine;

public class Music_Manager : MonoBehaviour {

	
    public GameObject game_mode_1_snd;
    public GameObject game_mode_2_snd;
    public GameObject game_mode_3_snd;
	void Start () {
		 if(game_mode_1_snd)
         {
            game_mode_1_snd.SetActive(false);
         }
         if (game_mode_2_snd)
         {
             game_mode_2_snd.SetActive(false);
         }
         if (game_mode_3_snd)
         {
             game_mode_3_snd.SetActive(false);
         }
    }

    void Update()
    {
    }
}
