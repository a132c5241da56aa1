/*
 * Runs a level-up panel where survival points are spent on resources and stat upgrades. OnEnable
 * looks up the player's components and the GameManager object, then draws the panel with
 * Update_UI. Each public spend method takes one point from the static Load_Prefs.lvl_point_exp and
 * changes one Load_Prefs value, clamping it where a cap exists. It writes both values to
 * PlayerPrefs, plays the click sound and calls Update_UI again so labels and button states match
 * the new totals. hint_on and hint_off show and hide a tooltip, which Update keeps next to the
 * mouse while it is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelUp_manager : MonoBehaviour
{
    /// <summary>
    /// Sound_Button plays a click only when this source and button_press are both assigned.
    /// </summary>
    public AudioSource sfx;
    public AudioClip button_press;

    /// <summary>
    /// Base amount each restoration method adds. It is added on top of the matching Load_Prefs.eq_*
    /// bonus.
    /// </summary>
    public int get_res;
    public GameObject hint_back_img;
    public TextMeshProUGUI hint_TMP;
    /// <summary>
    /// Must hold at least 16 entries, because Update_UI reads indices up to 15 directly. Every
    /// entry is switched on or off together whenever points run out or are available.
    /// </summary>
    public Button[] buttons;
    public TextMeshProUGUI survival_points_TMP;
    public TextMeshProUGUI med_res_TMP;
    public TextMeshProUGUI water_res_TMP;
    public TextMeshProUGUI food_res_TMP;
    public TextMeshProUGUI junk_res_TMP;
    public TextMeshProUGUI Health_TMP;
    public TextMeshProUGUI Water_TMP;
    public TextMeshProUGUI Food_TMP;
    public TextMeshProUGUI Stamina_TMP;
    public TextMeshProUGUI Surv_time_TMP;
    public TextMeshProUGUI Surv_add_res_TMP;
    /// <summary>
    /// Shown only while Load_Prefs.surv_heal is above zero.
    /// </summary>
    public GameObject Healing_ring;
    public TextMeshProUGUI Surv_lvl_TMP;
    public TextMeshProUGUI Loot_chance_TMP;
    public TextMeshProUGUI Loot_add_TMP;
    public TextMeshProUGUI Head_dmg_TMP;
    /// <summary>
    /// The green and red rings stand for second_chance values 1 and 2. Any other value shows
    /// neither.
    /// </summary>
    public GameObject Second_chance_green_ring;
    public GameObject Second_chance_red_ring;

    /// <summary>
    /// Filled in OnEnable from the main camera's CameraControl, not from the Inspector. The stat
    /// methods write to these components so upgrades take effect on the live player at once.
    /// </summary>
    GameObject playerObj;
    FPSPlayer FPSPlayer_Component;
    FPSRigidBodyWalker FPSRigidBodyWalker;
    GameObject _Game_Manager;

    /// <summary>
    /// True while the tooltip is showing. It makes Update track the mouse and stops hint_on from
    /// replacing the text until hint_off clears it.
    /// </summary>
    bool check_hint;

    /// <summary>
    /// Runs each time the panel is enabled, so the player and GameManager lookups are redone on
    /// every opening. Camera.main must exist and carry a CameraControl with playerObj set, and an
    /// object named "GameManager" must be in the scene.
    /// </summary>
    private void OnEnable()
    {
        // Starts closed so a tooltip left open when the panel was last hidden does not reappear.
        hint_back_img.SetActive(false);
        check_hint = false;
        playerObj = Camera.main.transform.GetComponent<CameraControl>().playerObj;
        FPSPlayer_Component = playerObj.GetComponent<FPSPlayer>();
        FPSRigidBodyWalker = playerObj.GetComponent<FPSRigidBodyWalker>();
        _Game_Manager = GameObject.Find("GameManager");
        Update_UI();
    }

    /// <summary>
    /// Only moves the tooltip. Text and visibility are set by hint_on and hint_off.
    /// </summary>
    void Update()
    {
        if (check_hint)
        {
            // Places the tooltip 30 pixels left of the cursor at the same height, in screen
            // coordinates.
            hint_back_img.transform.position = new Vector2(Input.mousePosition.x - 30, Input.mousePosition.y);
        }
    }

    /// <summary>
    /// Redraws every label from the static Load_Prefs values and recomputes which buttons can be
    /// pressed. Every spend method calls it last, so the panel always reflects the values just
    /// saved.
    /// </summary>
    void Update_UI()
    {
        // Enabling or disabling all buttons comes first; the capped checks below then turn off
        // individual buttons. With zero points every button stays off, whatever the caps say.
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Disable_Buttons();
        }
        else
        {
            Enable_Buttons();
        }
        // Only the "survival points" label goes through localization. The number is appended
        // untranslated.
        survival_points_TMP.text = Lean.Localization.LeanLocalization.GetTranslationText("survival points") + ": " + Load_Prefs.lvl_point_exp;
        // Concatenating with string.Empty just converts the int to text.
        med_res_TMP.text = string.Empty + Load_Prefs.res_medicine;
        water_res_TMP.text = string.Empty + Load_Prefs.res_water;
        food_res_TMP.text = string.Empty + Load_Prefs.res_food;
        junk_res_TMP.text = string.Empty + Load_Prefs.res_garbage;

        Health_TMP.text = string.Empty + Load_Prefs.maximumHitPoints;
        Water_TMP.text = string.Empty + Load_Prefs.maxThirstPoints;
        Food_TMP.text = string.Empty + Load_Prefs.maxHungerPoints;
        // maxStamina is stored in tenths of a second. For example, 55 shows as "5.5s" and 5 as
        // "0.5s", since the format keeps at least one whole digit and one decimal.
        Stamina_TMP.text = string.Format("{0:#0.0}s", Load_Prefs.maxStamina / 10.0f);

        // Suffixed with "m" for minutes. Surv_time lowers this value and stops at 5.
        Surv_time_TMP.text = string.Empty + Load_Prefs.surv_time_order + "m";
        Surv_add_res_TMP.text = string.Empty + Load_Prefs.surv_res_order;
        if (Load_Prefs.surv_heal > 0)
        {
            Healing_ring.SetActive(true);
        }
        else
        {
            Healing_ring.SetActive(false);
        }
        Surv_lvl_TMP.text = string.Empty + Load_Prefs.surv_level;

        Loot_chance_TMP.text = string.Empty + Load_Prefs.kill_loot_chance + "%";
        Loot_add_TMP.text = string.Empty + Load_Prefs.kill_loot_add;
        Head_dmg_TMP.text = "x" + Load_Prefs.head_dmg_add;
        // Both rings are cleared first so only the one matching the current value is shown.
        Second_chance_green_ring.SetActive(false);
        Second_chance_red_ring.SetActive(false);
        if (Load_Prefs.second_chance == 1)
        {
            Second_chance_green_ring.SetActive(true);
        }
        else if (Load_Prefs.second_chance == 2)
        {
            Second_chance_red_ring.SetActive(true);
        }

        // Disable buttons
        if (Load_Prefs.surv_time_order <= 5)
        {
            // Index 8 is disabled once surv_time_order reaches 5, the floor Surv_time clamps to.
            buttons[8].interactable = false;
        }
        // Index 9 is disabled at 50, the cap Surv_add_res clamps to.
        if (Load_Prefs.surv_res_order >= 50)
        {
            buttons[9].interactable = false;
        }
        // Index 10 is disabled at 1, the cap Surv_healing clamps to.
        if (Load_Prefs.surv_heal >= 1)
        {
            buttons[10].interactable = false;
        }
        // Index 12 is disabled at 90, the cap Loot_chance clamps to.
        if (Load_Prefs.kill_loot_chance >= 90)
        {
            buttons[12].interactable = false;
        }
        // Index 13 is disabled at 3, the cap Loot_add clamps to.
        if (Load_Prefs.kill_loot_add >= 3)
        {
            buttons[13].interactable = false;
        }
        // Index 14 is disabled at 10, the cap Head_dmg clamps to.
        if (Load_Prefs.head_dmg_add >= 10)
        {
            buttons[14].interactable = false;
        }
        // Index 15 is disabled for any second_chance of 1 or more, including the red state 2.
        if (Load_Prefs.second_chance >= 1)
        {
            buttons[15].interactable = false;
        }
    }

    #region Disable/Enable buttons
    /// <summary>
    /// Switches off every button regardless of caps. Update_UI calls it when no points remain.
    /// </summary>
    void Disable_Buttons()
    {
        for(int i = 0; i < buttons.Length; i++)
        {
            buttons[i].interactable = false;
        }
    }
    /// <summary>
    /// Switches on every button. Update_UI then disables the capped ones, so this must run before
    /// those checks.
    /// </summary>
    void Enable_Buttons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].interactable = true;
        }
    }
    #endregion

    /// <summary>
    /// Assigns the clip and then plays it one-shot, so overlapping clicks do not cut each other
    /// off.
    /// </summary>
    void Sound_Button()
    {
        // Unity's object truth test is false for unassigned or destroyed references, so a missing
        // source or clip skips the sound silently.
        if (sfx && button_press)
        {
            sfx.clip = button_press;
            sfx.PlayOneShot(sfx.clip);
        }
    }

    #region Restorations

    /// <summary>
    /// Spends one point for medicine. The stored amount is get_res plus Load_Prefs.eq_medicine. For
    /// example, with get_res 3 and eq_medicine 2, res_medicine grows by 5.
    /// </summary>
    public void med_res()
    {
        // The point count never goes below 0. Buttons are disabled at 0, which normally keeps this
        // from being reached with no points.
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        // Each value is written to PlayerPrefs under the same name as its Load_Prefs field,
        // keeping the static copy and the saved copy in step.
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.res_medicine += get_res + Load_Prefs.eq_medicine;
        PlayerPrefs.SetInt("res_medicine", Load_Prefs.res_medicine);
        // Calls GameManager.Update_UI_Res after the new total is stored, so it reads the updated
        // value.
        _Game_Manager.GetComponent<GameManager>().Update_UI_Res();

        // Chat message
        Color message_color = new Color32(231, 76, 60, 255);
        Color value_color = new Color32(236, 240, 241, 255);
        Color eq_color = new Color32(52, 152, 219, 255);
        // The chat message shows the base amount and the bonus separately. With get_res 3 and
        // eq_medicine 2 it reads "  + 3" followed by " (+2)" in blue; with no bonus the extra part
        // is empty.
        if (Load_Prefs.eq_medicine > 0)
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Medicines", value_color, "  + " + get_res, eq_color, " (+" + Load_Prefs.eq_medicine + ")");
        }
        else
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Medicines", value_color, "  + " + get_res, eq_color, string.Empty);
        }
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Same flow as med_res, using res_water and eq_water, with a blue "Water" message.
    /// </summary>
    public void water_res()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.res_water += get_res + Load_Prefs.eq_water;
        PlayerPrefs.SetInt("res_water", Load_Prefs.res_water);
        _Game_Manager.GetComponent<GameManager>().Update_UI_Res();

        // Chat message
        Color message_color = new Color32(52, 152, 219, 255);
        Color value_color = new Color32(236, 240, 241, 255);
        Color eq_color = new Color32(52, 152, 219, 255);
        if (Load_Prefs.eq_water > 0)
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Water", value_color, "  + " + get_res, eq_color, " (+" + Load_Prefs.eq_water + ")");
        }
        else
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Water", value_color, "  + " + get_res, eq_color, string.Empty);
        }
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Same flow as med_res, using res_food and eq_food, with a green "Food" message.
    /// </summary>
    public void food_res()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.res_food += get_res + Load_Prefs.eq_food;
        PlayerPrefs.SetInt("res_food", Load_Prefs.res_food);
        _Game_Manager.GetComponent<GameManager>().Update_UI_Res();

        // Chat message
        Color message_color = new Color32(46, 204, 113, 255);
        Color value_color = new Color32(236, 240, 241, 255);
        Color eq_color = new Color32(52, 152, 219, 255);
        if (Load_Prefs.eq_food > 0)
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Food", value_color, "  + " + get_res, eq_color, " (+" + Load_Prefs.eq_food + ")");
        }
        else
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Food", value_color, "  + " + get_res, eq_color, string.Empty);
        }
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Same flow as med_res, using res_garbage and eq_garbage, with a brown "Trash" message.
    /// </summary>
    public void junk_res()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.res_garbage += get_res + Load_Prefs.eq_garbage;
        PlayerPrefs.SetInt("res_garbage", Load_Prefs.res_garbage);
        _Game_Manager.GetComponent<GameManager>().Update_UI_Res();

        // Chat message
        Color message_color = new Color32(178, 122, 72, 255);
        Color value_color = new Color32(236, 240, 241, 255);
        Color eq_color = new Color32(52, 152, 219, 255);
        if (Load_Prefs.eq_garbage > 0)
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Trash", value_color, "  + " + get_res, eq_color, " (+" + Load_Prefs.eq_garbage + ")");
        }
        else
        {
            _Game_Manager.GetComponent<GameManager>().SendMessageToChat(message_color, "Trash", value_color, "  + " + get_res, eq_color, string.Empty);
        }
        Sound_Button();
        Update_UI();
    }

    #endregion

    #region Addings
    /// <summary>
    /// Adds 10 to maximum hit points with no cap, and copies the new value onto the player's
    /// FPSPlayer.
    /// </summary>
    public void maximumHitPoints()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.maximumHitPoints += 10;
        PlayerPrefs.SetInt("maximumHitPoints", Load_Prefs.maximumHitPoints);
        FPSPlayer_Component.maximumHitPoints = Load_Prefs.maximumHitPoints;
        Sound_Button();
        Update_UI();
    }

    /// <summary>
    /// Adds 20 to maximum thirst with no cap, and copies the new value onto FPSPlayer.
    /// </summary>
    public void maxThirstPoints()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.maxThirstPoints += 20;
        PlayerPrefs.SetInt("maxThirstPoints", Load_Prefs.maxThirstPoints);
        FPSPlayer_Component.maxThirstPoints = Load_Prefs.maxThirstPoints;
        Sound_Button();
        Update_UI();
    }

    /// <summary>
    /// Adds 20 to maximum hunger with no cap, and copies the new value onto FPSPlayer.
    /// </summary>
    public void maxHungerPoints()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.maxHungerPoints += 20;
        PlayerPrefs.SetInt("maxHungerPoints", Load_Prefs.maxHungerPoints);
        FPSPlayer_Component.maxHungerPoints = Load_Prefs.maxHungerPoints;
        Sound_Button();
        Update_UI();
    }

    /// <summary>
    /// Adds 5 tenths, or half a second, of sprint stamina.
    /// </summary>
    public void maxStamina()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.maxStamina += 5;
        PlayerPrefs.SetInt("maxStamina", Load_Prefs.maxStamina);
        // The walker takes seconds, so the stored tenths are divided by 10. For example, 60
        // becomes 6.0.
        FPSRigidBodyWalker.staminaForSprint = Load_Prefs.maxStamina / 10.0f;
        Sound_Button();
        Update_UI();
    }
    #endregion

    #region Survival Mode
    /// <summary>
    /// Lowers surv_time_order by one minute per point, never below 5.
    /// </summary>
    public void Surv_time()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.surv_time_order -= 1;
        if (Load_Prefs.surv_time_order < 5)
        {
            Load_Prefs.surv_time_order = 5;
        }
        PlayerPrefs.SetInt("surv_time_order", Load_Prefs.surv_time_order);
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Adds 10 to surv_res_order, capped at 50. From 45 a point gives 50, not 55.
    /// </summary>
    public void Surv_add_res()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.surv_res_order += 10;
        if (Load_Prefs.surv_res_order > 50)
        {
            Load_Prefs.surv_res_order = 50;
        }
        PlayerPrefs.SetInt("surv_res_order", Load_Prefs.surv_res_order);
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// surv_heal works as an on/off flag: 0 becomes 1, and higher values clamp back to 1.
    /// </summary>
    public void Surv_healing()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.surv_heal += 1;
        if (Load_Prefs.surv_heal > 1)
        {
            Load_Prefs.surv_heal = 1;
        }
        PlayerPrefs.SetInt("surv_heal", Load_Prefs.surv_heal);
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Raises surv_level by one with no cap applied here.
    /// </summary>
    public void Surv_lvl()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.surv_level += 1;
        PlayerPrefs.SetInt("surv_level", Load_Prefs.surv_level);
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Adds 10 percentage points of kill loot chance, capped at 90.
    /// </summary>
    public void Loot_chance()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.kill_loot_chance += 10;
        if (Load_Prefs.kill_loot_chance > 90)
        {
            Load_Prefs.kill_loot_chance = 90;
        }
        PlayerPrefs.SetInt("kill_loot_chance", Load_Prefs.kill_loot_chance);
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Adds one to kill_loot_add, capped at 3.
    /// </summary>
    public void Loot_add()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.kill_loot_add += 1;
        if (Load_Prefs.kill_loot_add > 3)
        {
            Load_Prefs.kill_loot_add = 3;
        }
        PlayerPrefs.SetInt("kill_loot_add", Load_Prefs.kill_loot_add);
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Adds one to the headshot multiplier, capped at 10, which Update_UI shows as "x10".
    /// </summary>
    public void Head_dmg()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.head_dmg_add += 1;
        if (Load_Prefs.head_dmg_add > 10)
        {
            Load_Prefs.head_dmg_add = 10;
        }
        PlayerPrefs.SetInt("head_dmg_add", Load_Prefs.head_dmg_add);
        Sound_Button();
        Update_UI();
    }
    /// <summary>
    /// Sets second_chance to 1, the green state, rather than incrementing it. Update_UI then
    /// disables its button.
    /// </summary>
    public void Second_chance()
    {
        Load_Prefs.lvl_point_exp -= 1;
        if (Load_Prefs.lvl_point_exp <= 0)
        {
            Load_Prefs.lvl_point_exp = 0;
        }
        PlayerPrefs.SetInt("lvl_point_exp", Load_Prefs.lvl_point_exp);
        Load_Prefs.second_chance = 1;
        PlayerPrefs.SetInt("second_chance", Load_Prefs.second_chance);
        Sound_Button();
        Update_UI();
    }
    #endregion

    #region All hints
    /// <summary>
    /// Hides the tooltip and clears check_hint so the next hint_on can set new text.
    /// </summary>
    public void hint_off()
    {
        hint_back_img.SetActive(false);
        check_hint = false;
    }

    /// <summary>
    /// Picks the localized text "hint 1" to "hint 16" for num 1 to 16, then shows the tooltip. Any
    /// other num keeps the previous text but still shows it.
    /// </summary>
    public void hint_on(int num)
    {
        // Text changes only while no hint is open. A second hint_on before hint_off leaves the
        // first text in place.
        if (num == 1 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 1");
        }
        if (num == 2 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 2");
        }
        if (num == 3 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 3");
        }
        if (num == 4 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 4");
        }
        if (num == 5 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 5");
        }
        if (num == 6 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 6");
        }
        if (num == 7 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 7");
        }
        if (num == 8 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 8");
        }
        if (num == 9 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 9");
        }
        if (num == 10 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 10");
        }
        if (num == 11 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 11");
        }
        if (num == 12 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 12");
        }
        if (num == 13 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 13");
        }
        if (num == 14 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 14");
        }
        if (num == 15 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 15");
        }
        if (num == 16 && !check_hint)
        {
            hint_TMP.text = string.Empty + Lean.Localization.LeanLocalization.GetTranslationText("hint 16");
        }
        // Set after the text checks so the first call can still pick its text. From here on,
        // Update follows the mouse.
        check_hint = true;
        hint_back_img.SetActive(true);
    }
    #endregion
}
