/*
 * Menu button handlers that set whether a button is clickable from its GameObject name and the
 * quest values in Load_Prefs, then start levels through the FPSPlayer component on the "FPS
 * Player" object. OnEnable sets the state each time the menu appears, and Update keeps "return to
 * shelter" disabled later on. Play_Game_RND and Play_Game_Quest_Level raise global_lvl_infected
 * and write it to PlayerPrefs before loading. The other click handlers pass straight to FPSPlayer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class But_Play : MonoBehaviour {
    public GameObject FPS_Player;
    public GameObject Location_Menu;

    /// <summary>
    /// Static, so every But_Play shares one count and it lasts across scene loads, but it is not
    /// written to PlayerPrefs, so it restarts at 0 when the app restarts.
    /// </summary>
    public static int rnd_glob_inf;


    void OnEnable() {
        if (this.gameObject.name == "return to shelter") {
            // A value of 1 disables the button and anything above 1 enables it; 0 or less leaves
            // the state set in the scene.
            if (Load_Prefs.quest[14] == 1) {
                this.gameObject.GetComponent<Button>().interactable = false;
            } else if (Load_Prefs.quest[14] > 1) {
                this.gameObject.GetComponent<Button>().interactable = true;
            }
        }

        // Runs after the quest[14] check, so in the scene with build index 2 this block overrides
        // that result for "return to shelter".
        if (Load_Prefs.quest[23] == 1) {
            if (this.gameObject.name == "med") {
                this.gameObject.GetComponent<Button>().interactable = false;
            }
            if (this.gameObject.name == "wat") {
                this.gameObject.GetComponent<Button>().interactable = false;
            }
            if (this.gameObject.name == "food") {
                this.gameObject.GetComponent<Button>().interactable = false;
            }
            if (this.gameObject.name == "junk") {
                this.gameObject.GetComponent<Button>().interactable = false;
            }
            if (this.gameObject.name == "return to shelter") {
                Scene currentScene = SceneManager.GetActiveScene ();
                if (currentScene.buildIndex == 2) {
                    this.gameObject.GetComponent<Button>().interactable = false;
                }
            }
        } else if (Load_Prefs.quest[23] > 1) {
            if (this.gameObject.name == "med") {
                this.gameObject.GetComponent<Button>().interactable = true;
            }
            if (this.gameObject.name == "wat") {
                this.gameObject.GetComponent<Button>().interactable = true;
            }
            if (this.gameObject.name == "food") {
                this.gameObject.GetComponent<Button>().interactable = true;
            }
            if (this.gameObject.name == "junk") {
                this.gameObject.GetComponent<Button>().interactable = true;
            }
            if (this.gameObject.name == "return to shelter") {
                Scene currentScene = SceneManager.GetActiveScene ();
                if (currentScene.buildIndex == 2) {
                    this.gameObject.GetComponent<Button>().interactable = true;
                }
            }
        }
    }

	// Use this for initialization
	void Start () {
        // Overwrites any inspector value; every click handler below needs this object to carry an
        // FPSPlayer.
        FPS_Player = GameObject.Find("FPS Player");
    }

    // Update is called once per frame
    void Update () {
        if (this.gameObject.name == "return to shelter") {
            // Checked every frame, so this turns the button off again even after OnEnable enabled
            // it, and nothing here turns it back on.
            if (Load_Prefs.quest[24] > 1) {
                if (this.gameObject.GetComponent<Button>().interactable == true) {
                    this.gameObject.GetComponent<Button>().interactable = false;
                }
            }
        }
    }



    public void Play_Game_RND() {
        // количество игр на глобальном уровне заражения
        if (Load_Prefs.global_lvl_infected == 0) {
            Load_Prefs.global_lvl_infected = 1;
            PlayerPrefs.SetInt("global_lvl_infected", Load_Prefs.global_lvl_infected);
            PlayerPrefs.Save();
        }

        ++rnd_glob_inf;

        // Every third call raises the level: the counter goes 1, 2, 3, the level rises, and the
        // counter goes back to 0. From a saved level of 0, the first call sets 1 and the third
        // sets 2.
        if (rnd_glob_inf >= 3) {
            ++Load_Prefs.global_lvl_infected;
            PlayerPrefs.SetInt("global_lvl_infected", Load_Prefs.global_lvl_infected);
            PlayerPrefs.Save();

            rnd_glob_inf = 0;
        }

        // From q8_level 0, the first three calls raise it to 3 and still load a random scene;
        // after that, level 3 loads instead. The infection count above is raised either way.
        if (Load_Prefs.quest[8] == 1) {
            if (Load_Prefs.q8_level < 3) {
                ++Load_Prefs.q8_level;
                PlayerPrefs.SetInt("q8_level", Load_Prefs.q8_level);
                PlayerPrefs.Save();
            } else {
                FPS_Player.GetComponent<FPSPlayer>().Load_Level(3);
                return;
            }
        }

        // число сцен, которые он может выбрать
        int rnd = 1;
        // Random.Range with ints excludes its upper bound, so with rnd = 1 this always loads level
        // 13.
        FPS_Player.GetComponent<FPSPlayer>().Load_Level(13 + Random.Range(0, rnd));
    }

    public void Play_Game_Quest_Level(int level) {
        // Unlike Play_Game_RND, each quest level start raises the level by exactly one.
        ++Load_Prefs.global_lvl_infected;
        PlayerPrefs.SetInt("global_lvl_infected", Load_Prefs.global_lvl_infected);
        PlayerPrefs.Save();

        FPS_Player.GetComponent<FPSPlayer>().Load_Level(level);
    }


    public void position_specific(int position) {
        // Only stores the value; it takes effect when GameManager reads it.
        GameManager.start_position_specific = position;
    }

    public void Play_Game() {
        FPS_Player.GetComponent<FPSPlayer>().Play_Game();
    }

    public void Play_New_Game() {
        FPS_Player.GetComponent<FPSPlayer>().Play_New_Game();
    }

    public void Exit_Menu() {
        // Location_Menu is only tested for being set; off_all_Canvas hides the root of this
        // button's own hierarchy.
        if (Location_Menu) {
            off_all_Canvas();
        }
        FPS_Player.GetComponent<FPSPlayer>().Exit_Menu();
    }

    public void RestartMap() {
        if (Location_Menu) {
            off_all_Canvas();
        }
        FPS_Player.GetComponent<FPSPlayer>().RestartMap_();
    }

    public void off_all_Canvas() {
        this.transform.root.gameObject.SetActive(false);
    }
}
