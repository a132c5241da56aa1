/*
 * Leaderboard toggle button: Title and Leaderboard start hidden, and each click shows or hides
 * both together.
 */
using UnityEngine;

public class Button_LeaderBoard : MonoBehaviour {

    public GameObject ESL_LeaderboardUI;
    public GameObject Title;
    public GameObject Leaderboard;

    public string LB_name_ID;

	// Use this for initialization
	void Start () {
        if (Title.activeSelf) {
            Title.SetActive (false);
        }
        if (Leaderboard.activeSelf) {
            Leaderboard.SetActive (false);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Click() {
        // Only Title's state is read, so Leaderboard is always set to match it.
        if (Title.activeSelf == false) {
            Title.SetActive (true);
            Leaderboard.SetActive (true);
        } else {
            Title.SetActive (false);
            Leaderboard.SetActive (false);
        }
    }
}
