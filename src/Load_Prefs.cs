/*
 * Keeps the whole saved game as static fields backed by Unity PlayerPrefs, with one key per scalar
 * and one key per array element. Awake runs once before the first scene loads. For each key it
 * reads the stored value, or writes a default, flushes it and uses that default, so every field it
 * handles is filled when it returns. Save_Game hands off to the player object and the sky system,
 * then writes the survivors grid and infection itself. New_Game overwrites the game-progress keys
 * and fields with the same defaults Awake uses, except new_game, which it sets to 0; the volume,
 * mouse and post-processing settings are kept.
 */
using UnityEngine;

/// <summary>
/// All state here is static, so every scene and script that reads these fields sees one shared copy
/// for the life of the process.
/// </summary>
class Load_Prefs
{
    /// <summary>
    /// Read as a float in Awake with default 0.5; New_Game leaves it untouched, as it does
    /// sensitivity_mouse and check_Post_Processing.
    /// </summary>
    public static float sound_volume;
    /// <summary>
    /// Each res_ and eq_ field is stored under a key equal to its own name, with default 0 in both
    /// Awake and New_Game.
    /// </summary>
    public static int res_medicine;
    public static int res_water;
    public static int res_food;
    public static int res_garbage;
    public static int res_element;
    public static int eq_medicine;
    public static int eq_water;
    public static int eq_food;
    public static int eq_garbage;
    public static int eq_weapons;
    public static int eq_generator;
    public static int eq_rooms;
    public static int radio_transmitter;
    public static int radio_transmitter_attracted;
    public static int Player_hitPoints;
    public static int Player_thirst;
    public static int Player_hunger;
   /// <summary>
   /// Starts at 1 on first launch and is kept across New_Game, like the other settings fields.
   /// </summary>
   public static int check_Post_Processing;
  
    public static bool lock_cursor;
    /// <summary>
    /// Seven slots, index 0 to 6, persisted as keys w_0 to w_6. ammo uses the w_a_ prefix and
    /// ammo_left uses w_a_l_ with the same indices, so slot 3 maps to w_3, w_a_3 and w_a_l_3.
    /// </summary>
    public static int[] weapon;
    public static int[] ammo;
    public static int[] ammo_left;
    public static int global_lvl_infected;
    public static float sensitivity_mouse;
    /// <summary>
    /// Holds 25 entries under keys q_0 to q_24, all defaulting to 0.
    /// </summary>
    public static int[] quest;
    /// <summary>
    /// Defaults to -1, which lies outside the 0 to 24 index range of quest, so indexing quest with
    /// it unchecked would throw.
    /// </summary>
    public static int quest_num;
    public static int cur_select_weapon;
    public static int q8_level;
    /// <summary>
    /// Set to 1 when Awake has to create the key and to 0 once New_Game has run; Awake never
    /// changes an existing value.
    /// </summary>
    public static int new_game;

    /// <summary>
    /// Three entries: [0] is the day from game_time_day (default 1), [1] the hour from
    /// game_time_hour (default 7) and [2] the minute from game_time_minute (default 0), so a fresh
    /// game starts on day 1 at 07:00.
    /// </summary>
    public static int[] game_time;
    /// <summary>
    /// A 4 by 9 grid persisted cell by cell, 36 keys in all; for example survivors[2, 5] is stored
    /// under survivors_2_5. Unlike most fields, Save_Game writes it back.
    /// </summary>
    public static int[,] survivors;


    public static int lvl;
    public static int lvl_cur_exp; 
    public static int lvl_point_exp;

    public static int maximumHitPoints;
    public static int maxHungerPoints;
    public static int maxThirstPoints;
    public static int maxStamina;

    public static int surv_time_order;
    public static int surv_res_order;
    public static int surv_heal;
    public static int surv_level;
    public static int kill_loot_chance;
    public static int kill_loot_add;
    public static int head_dmg_add;
    public static int second_chance;
    public static int satellite_receiver;
    /// <summary>
    /// Holds 15 entries under provisions_0 to provisions_14; their default is 1, not 0 as for the
    /// other arrays.
    /// </summary>
    public static int[] provisions;
    /// <summary>
    /// A float with default 0, written back by Save_Game together with survivors.
    /// </summary>
    public static float infection;


  
    /// <summary>
    /// Seven slots like weapon, but held only in memory: Awake zeroes it on every launch, and no
    /// key is read or written for it.
    /// </summary>
    public static int[] status_weapon; 
 

    
    /// <summary>
    /// The attribute makes Unity call this static method once per process start, before the first
    /// scene loads, so the fields are ready before any scene object's Awake or Start runs. Despite
    /// its name it is not a MonoBehaviour message.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void Awake()
    {

        status_weapon = new int[7];
        for (int i = 0; i < status_weapon.Length; i++)
        {
            status_weapon[i] = 0;
        }
        

        // Every block below follows the same shape. An existing key wins; a missing key gets its
        // default written and flushed at once, then the field takes the same default, so disk and
        // memory agree from the first launch on.
        if (PlayerPrefs.HasKey("infection"))
        {
            infection = PlayerPrefs.GetFloat("infection");
        }
        else
        {

            PlayerPrefs.SetFloat("infection", 0);
            PlayerPrefs.Save();
            infection = 0;
        }

        provisions = new int[15];
        for (int i = 0; i < provisions.Length; i++)
        {

            // The key is built from the index, for example provisions_0 for i = 0. Changing the
            // prefix would leave existing saves unread, and these slots would fall back to
            // defaults.
            string name_var = "provisions_" + i;

            if (PlayerPrefs.HasKey(name_var))
            {
                provisions[i] = PlayerPrefs.GetInt(name_var);
            }
            else
            {

                PlayerPrefs.SetInt(name_var, 1);
                PlayerPrefs.Save();
                provisions[i] = 1;
            }
        }

     

        // satellite_receiver, res_element and second_chance all start at 0.
        if (PlayerPrefs.HasKey("satellite_receiver"))
        {
            satellite_receiver = PlayerPrefs.GetInt("satellite_receiver");
        }
        else
        {

            PlayerPrefs.SetInt("satellite_receiver", 0);
            PlayerPrefs.Save();
            satellite_receiver = 0;
        }

        if (PlayerPrefs.HasKey("res_element"))
        {
            res_element = PlayerPrefs.GetInt("res_element");
        }
        else
        {

            PlayerPrefs.SetInt("res_element", 0);
            PlayerPrefs.Save();
            res_element = 0;
        }
        if (PlayerPrefs.HasKey("second_chance"))
        {
            second_chance = PlayerPrefs.GetInt("second_chance");
        }
        else
        {

            PlayerPrefs.SetInt("second_chance", 0);
            PlayerPrefs.Save();
            second_chance = 0;
        }

        if (PlayerPrefs.HasKey("head_dmg_add"))
        {
            head_dmg_add = PlayerPrefs.GetInt("head_dmg_add");
        }
        else
        {

            // Example: with no head_dmg_add key, the field becomes 5 and the key now holds 5; on
            // the next launch the HasKey branch reads that 5 back. The nonzero defaults from here
            // on (5, 1, 50, 1, 10, 100, 30) must match what New_Game writes, or a fresh install
            // and a new game would start with different stats.
            PlayerPrefs.SetInt("head_dmg_add", 5);
            PlayerPrefs.Save();
            head_dmg_add = 5;
        }

        if (PlayerPrefs.HasKey("kill_loot_add"))
        {
            kill_loot_add = PlayerPrefs.GetInt("kill_loot_add");
        }
        else
        {

            PlayerPrefs.SetInt("kill_loot_add", 1);
            PlayerPrefs.Save();
            kill_loot_add = 1;
        }

        if (PlayerPrefs.HasKey("kill_loot_chance"))
        {
            kill_loot_chance = PlayerPrefs.GetInt("kill_loot_chance");
        }
        else
        {

            PlayerPrefs.SetInt("kill_loot_chance", 50);
            PlayerPrefs.Save();
            kill_loot_chance = 50;
        }


        if (PlayerPrefs.HasKey("surv_level"))
        {
            surv_level = PlayerPrefs.GetInt("surv_level");
        }
        else
        {

            PlayerPrefs.SetInt("surv_level", 1);
            PlayerPrefs.Save();
            surv_level = 1;
        }

        if (PlayerPrefs.HasKey("surv_heal"))
        {
            surv_heal = PlayerPrefs.GetInt("surv_heal");
        }
        else
        {

            PlayerPrefs.SetInt("surv_heal", 0);
            PlayerPrefs.Save();
            surv_heal = 0;
        }

        if (PlayerPrefs.HasKey("surv_res_order"))
        {
            surv_res_order = PlayerPrefs.GetInt("surv_res_order");
        }
        else
        {

            PlayerPrefs.SetInt("surv_res_order", 0);
            PlayerPrefs.Save();
            surv_res_order = 0;
        }
        if (PlayerPrefs.HasKey("surv_time_order"))
        {
            surv_time_order = PlayerPrefs.GetInt("surv_time_order");
        }
        else
        {

            PlayerPrefs.SetInt("surv_time_order", 10);
            PlayerPrefs.Save();
            surv_time_order = 10;
        }

        // The caps for health, stamina, thirst and hunger default to 100, 30, 100 and 100.
        if (PlayerPrefs.HasKey("maximumHitPoints"))
        {
            maximumHitPoints = PlayerPrefs.GetInt("maximumHitPoints");
        }
        else
        {

            PlayerPrefs.SetInt("maximumHitPoints", 100);
            PlayerPrefs.Save();
            maximumHitPoints = 100;
        }

        if (PlayerPrefs.HasKey("maxStamina"))
        {
            maxStamina = PlayerPrefs.GetInt("maxStamina");
        }
        else
        {

            PlayerPrefs.SetInt("maxStamina", 30);
            PlayerPrefs.Save();
            maxStamina = 30;
        }

        if (PlayerPrefs.HasKey("maxThirstPoints"))
        {
            maxThirstPoints = PlayerPrefs.GetInt("maxThirstPoints");
        }
        else
        {

            PlayerPrefs.SetInt("maxThirstPoints", 100);
            PlayerPrefs.Save();
            maxThirstPoints = 100;
        }

        if (PlayerPrefs.HasKey("maxHungerPoints"))
        {
            maxHungerPoints = PlayerPrefs.GetInt("maxHungerPoints");
        }
        else
        {

            PlayerPrefs.SetInt("maxHungerPoints", 100);
            PlayerPrefs.Save();
            maxHungerPoints = 100;
        }



        // The three level counters lvl_point_exp, lvl_cur_exp and lvl all start at 0.
        if (PlayerPrefs.HasKey("lvl_point_exp"))
        {
            lvl_point_exp = PlayerPrefs.GetInt("lvl_point_exp");
        }
        else
        {
            PlayerPrefs.SetInt("lvl_point_exp", 0);
            PlayerPrefs.Save();
            lvl_point_exp = 0;
        }


        if (PlayerPrefs.HasKey("lvl_cur_exp"))
        {
            lvl_cur_exp = PlayerPrefs.GetInt("lvl_cur_exp");
        }
        else
        {
            PlayerPrefs.SetInt("lvl_cur_exp", 0);
            PlayerPrefs.Save();
            lvl_cur_exp = 0;
        }

        if (PlayerPrefs.HasKey("lvl"))
        {
            lvl = PlayerPrefs.GetInt("lvl");
        }
        else
        {

            PlayerPrefs.SetInt("lvl", 0);
            PlayerPrefs.Save();
            lvl = 0;
        }

        // Each of the 36 cells is handled on its own, so loop order does not affect the result;
        // for example, i = 3 and j = 8 give the last key, survivors_3_8.
        survivors = new int[4, 9];
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                string name_var = "survivors_" + i + "_" + j;

                if (PlayerPrefs.HasKey(name_var))
                {
                    survivors[i, j] = PlayerPrefs.GetInt(name_var);
                }
                else
                {

                    PlayerPrefs.SetInt(name_var, 0);
                    PlayerPrefs.Save();
                    survivors[i, j] = 0;
                }
            }
        }




        if (PlayerPrefs.HasKey("radio_transmitter_attracted"))
        {
            radio_transmitter_attracted = PlayerPrefs.GetInt("radio_transmitter_attracted");
        }
        else
        {

            PlayerPrefs.SetInt("radio_transmitter_attracted", 0);
            PlayerPrefs.Save();
            radio_transmitter_attracted = 0;
        }

        if (PlayerPrefs.HasKey("radio_transmitter"))
        {
            radio_transmitter = PlayerPrefs.GetInt("radio_transmitter");
        }
        else
        {

            PlayerPrefs.SetInt("radio_transmitter", 0);
            PlayerPrefs.Save();
            radio_transmitter = 0;
        }


        game_time = new int[3];
        if (PlayerPrefs.HasKey("game_time_day"))
        {
            game_time[0] = PlayerPrefs.GetInt("game_time_day");
        }
        else
        {

            PlayerPrefs.SetInt("game_time_day", 1);
            PlayerPrefs.Save();
            game_time[0] = 1;
        }
        if (PlayerPrefs.HasKey("game_time_hour"))
        {
            game_time[1] = PlayerPrefs.GetInt("game_time_hour");
        }
        else
        {

            PlayerPrefs.SetInt("game_time_hour", 7);
            PlayerPrefs.Save();
            game_time[1] = 7;
        }
        if (PlayerPrefs.HasKey("game_time_minute"))
        {
            game_time[2] = PlayerPrefs.GetInt("game_time_minute");
        }
        else
        {

            PlayerPrefs.SetInt("game_time_minute", 0);
            PlayerPrefs.Save();
            game_time[2] = 0;
        }

        // q8_level and cur_select_weapon below both start at 0.
        if (PlayerPrefs.HasKey("q8_level"))
        {
            q8_level = PlayerPrefs.GetInt("q8_level");
        }
        else
        {
            PlayerPrefs.SetInt("q8_level", 0);
            PlayerPrefs.Save();
            q8_level = 0;
        }

        if (PlayerPrefs.HasKey("new_game"))
        {
            new_game = PlayerPrefs.GetInt("new_game");
        }
        else
        {
            PlayerPrefs.SetInt("new_game", 1);
            PlayerPrefs.Save();
            new_game = 1;
        }

        if (PlayerPrefs.HasKey("cur_select_weapon"))
        {
            cur_select_weapon = PlayerPrefs.GetInt("cur_select_weapon");
        }
        else
        {
            PlayerPrefs.SetInt("cur_select_weapon", 0);
            PlayerPrefs.Save();
            cur_select_weapon = 0;
        }

        if (PlayerPrefs.HasKey("quest_num"))
        {
            quest_num = PlayerPrefs.GetInt("quest_num");
        }
        else
        {
            PlayerPrefs.SetInt("quest_num", -1);
            PlayerPrefs.Save();
            quest_num = -1;
        }

        quest = new int[25];
        for (int i = 0; i < quest.Length; i++)
        {

            string name_var = "q_" + i;

            if (PlayerPrefs.HasKey(name_var))
            {

                quest[i] = PlayerPrefs.GetInt(name_var);
            }
            else
            {

                PlayerPrefs.SetInt(name_var, 0);
                PlayerPrefs.Save();
                quest[i] = 0;
            }
        }

        // Mouse sensitivity is stored as a float with default 3.0 and is not reset by New_Game.
        if (PlayerPrefs.HasKey("sensitivity_mouse"))
        {
            sensitivity_mouse = PlayerPrefs.GetFloat("sensitivity_mouse");
        }
        else
        {
            PlayerPrefs.SetFloat("sensitivity_mouse", 3.0f);
            PlayerPrefs.Save();
            sensitivity_mouse = 3.0f;
        }

        if (PlayerPrefs.HasKey("global_lvl_infected"))
        {
            global_lvl_infected = PlayerPrefs.GetInt("global_lvl_infected");
        }
        else
        {
            PlayerPrefs.SetInt("global_lvl_infected", 0);
            PlayerPrefs.Save();
            global_lvl_infected = 0;
        }

        // The three weapon arrays are allocated fresh with seven slots each. Their key names come
        // from the index, so changing a length means changing the matching loop in New_Game too.
        ammo_left = new int[7];
        for (int i = 0; i < ammo_left.Length; i++)
        {

            string name_var = "w_a_l_" + i;

            if (PlayerPrefs.HasKey(name_var))
            {
                ammo_left[i] = PlayerPrefs.GetInt(name_var);
            }
            else
            {

                PlayerPrefs.SetInt(name_var, 0);
                PlayerPrefs.Save();
                ammo_left[i] = 0;
            }
        }
        ammo = new int[7];
        for (int i = 0; i < ammo.Length; i++)
        {

            string name_var = "w_a_" + i;

            if (PlayerPrefs.HasKey(name_var))
            {
                ammo[i] = PlayerPrefs.GetInt(name_var);
            }
            else
            {

                PlayerPrefs.SetInt(name_var, 0);
                PlayerPrefs.Save();
                ammo[i] = 0;
            }
        }
        weapon = new int[7];
        for (int i = 0; i < weapon.Length; i++)
        {

            string name_var = "w_" + i;

            if (PlayerPrefs.HasKey(name_var))
            {
                weapon[i] = PlayerPrefs.GetInt(name_var);
            }
            else
            {

                PlayerPrefs.SetInt(name_var, 0);
                PlayerPrefs.Save();
                weapon[i] = 0;
            }
        }
        if (PlayerPrefs.HasKey("Player_hunger"))
        {
            Player_hunger = PlayerPrefs.GetInt("Player_hunger");
        }
        else
        {

            PlayerPrefs.SetInt("Player_hunger", 0);
            PlayerPrefs.Save();
            Player_hunger = 0;
        }
        if (PlayerPrefs.HasKey("Player_thirst"))
        {
            Player_thirst = PlayerPrefs.GetInt("Player_thirst");
        }
        else
        {

            PlayerPrefs.SetInt("Player_thirst", 0);
            PlayerPrefs.Save();
            Player_thirst = 0;
        }
        // Player_hitPoints starts at 100, matching the maximumHitPoints default, while
        // Player_hunger and Player_thirst start at 0.
        if (PlayerPrefs.HasKey("Player_hitPoints"))
        {
            Player_hitPoints = PlayerPrefs.GetInt("Player_hitPoints");
        }
        else
        {

            PlayerPrefs.SetInt("Player_hitPoints", 100);
            PlayerPrefs.Save();
            Player_hitPoints = 100;
        }

        if (PlayerPrefs.HasKey("check_Post_Processing"))
        {
            check_Post_Processing = PlayerPrefs.GetInt("check_Post_Processing");

        }
        else
        {
            PlayerPrefs.SetInt("check_Post_Processing", 1);
            PlayerPrefs.Save();
            check_Post_Processing = 1;

        }

        if (PlayerPrefs.HasKey("eq_rooms"))
        {
            eq_rooms = PlayerPrefs.GetInt("eq_rooms");

        }
        else
        {
            PlayerPrefs.SetInt("eq_rooms",0);
            PlayerPrefs.Save();
            eq_rooms = 0;

        }

        if (PlayerPrefs.HasKey("eq_generator"))
        {
            eq_generator = PlayerPrefs.GetInt("eq_generator");

        }
        else
        {
            PlayerPrefs.SetInt("eq_generator",0);
            PlayerPrefs.Save();
            eq_generator = 0;

        }

        if (PlayerPrefs.HasKey("eq_weapons"))
        {
            eq_weapons = PlayerPrefs.GetInt("eq_weapons");

        }
        else
        {
            PlayerPrefs.SetInt("eq_weapons",0);
            PlayerPrefs.Save();
            eq_weapons = 0;

        }

        if (PlayerPrefs.HasKey("eq_garbage"))
        {
            eq_garbage = PlayerPrefs.GetInt("eq_garbage");

        }
        else
        {
            PlayerPrefs.SetInt("eq_garbage",0);
            PlayerPrefs.Save();
            eq_garbage = 0;

        }

        if (PlayerPrefs.HasKey("eq_food"))
        {
            eq_food = PlayerPrefs.GetInt("eq_food");

        }
        else
        {
            PlayerPrefs.SetInt("eq_food",0);
            PlayerPrefs.Save();
            eq_food = 0;

        }

        if (PlayerPrefs.HasKey("eq_water"))
        {
            eq_water = PlayerPrefs.GetInt("eq_water");

        }
        else
        {
            PlayerPrefs.SetInt("eq_water",0);
            PlayerPrefs.Save();
            eq_water = 0;

        }

        if (PlayerPrefs.HasKey("eq_medicine"))
        {
            eq_medicine = PlayerPrefs.GetInt("eq_medicine");

        }
        else
        {
            PlayerPrefs.SetInt("eq_medicine",0);
            PlayerPrefs.Save();
            eq_medicine = 0;

        }

        if (PlayerPrefs.HasKey("res_garbage"))
        {
            res_garbage = PlayerPrefs.GetInt("res_garbage");

        }
        else
        {
            PlayerPrefs.SetInt("res_garbage", 0);
            PlayerPrefs.Save();

            res_garbage = 0;

        }


        if (PlayerPrefs.HasKey("res_food"))
        {
            res_food = PlayerPrefs.GetInt("res_food");

        }
        else
        {
            PlayerPrefs.SetInt("res_food",0);
            PlayerPrefs.Save();
            res_food = 0;

        }

        if (PlayerPrefs.HasKey("res_water"))
        {
            res_water = PlayerPrefs.GetInt("res_water");

        }
        else
        {
            PlayerPrefs.SetInt("res_water", 0);
            PlayerPrefs.Save();
            res_water = 0;

        }

        if (PlayerPrefs.HasKey("res_medicine"))
        {
            res_medicine = PlayerPrefs.GetInt("res_medicine");

        }
        else
        {

            PlayerPrefs.SetInt("res_medicine",0);
            PlayerPrefs.Save();
            res_medicine = 0;

        }

        // The last setting read; the 0.5 default is written as a float.
        if (PlayerPrefs.HasKey("sound_volume"))
        {
            sound_volume = PlayerPrefs.GetFloat("sound_volume");

        }
        else
        {
            PlayerPrefs.SetFloat("sound_volume",0.5f);
            PlayerPrefs.Save();
            sound_volume = 0.5f;
        }

    }
    
    /// <summary>
    /// Expects an active object named FPS Player that carries an FPSPlayer component.
    /// GameObject.Find returns null when no such object exists, and the GetComponent call then
    /// throws before anything here is saved.
    /// </summary>
    public static void Save_Game()
    {
        GameObject fps_player = GameObject.Find("FPS Player");
        fps_player.GetComponent<FPSPlayer>().Save_Game();
        
        
        // The sky system is saved only when its singleton instance exists; otherwise this step is
        // skipped.
        if (EnviroSky.instance != null)
        {
            EnviroSky.instance.Save();
        }
        // Of this class's own fields, only the survivors grid and infection are written here, so
        // changes to the other fields are not persisted by this method.
        int i=0,j;
        string name_var;
        for (i = 0; i < 4; i++)
        {
            for (j = 0; j < 9; j++)
            {
                name_var = "survivors_" + i + "_" + j;
                PlayerPrefs.SetInt(name_var, survivors[i, j]);

            }
        }
        PlayerPrefs.SetFloat("infection", infection);
       
 
        // This one flush comes after all the writes. It also commits any values the player and sky
        // save calls set in PlayerPrefs but did not save.
        PlayerPrefs.Save();
        // The chat confirmation is optional: without a GameManager object the save still completes
        // and only the message is skipped. The colour is fully opaque (alpha 255).
        GameObject info = GameObject.Find("GameManager");
        Color32 color = new Color32(236, 240, 241, 255);

        if (info)
        {
            info.GetComponent<GameManager>().SendMessageToChat(color, "save_game", color, "", color,"");
        }
    }
    /// <summary>
    /// Overwrites each progress key with its start value, flushing after every write, then sets the
    /// field to match. The arrays are replaced with new instances, so a reference to an old array
    /// held elsewhere keeps the old values. sound_volume, sensitivity_mouse, check_Post_Processing
    /// and status_weapon are left as they are.
    /// </summary>
    public static void New_Game()
    {
      
        PlayerPrefs.SetFloat("infection", 0);
        PlayerPrefs.Save();
        infection = 0;

        // All 15 provisions go back to 1, the same default Awake uses.
        provisions = new int[15];
        for (int i = 0; i < provisions.Length; i++)
        {

            string name_var = "provisions_" + i;


            PlayerPrefs.SetInt(name_var, 1);
            PlayerPrefs.Save();
            provisions[i] = 1;

        }

        PlayerPrefs.SetInt("satellite_receiver", 0);
        PlayerPrefs.Save();
        satellite_receiver = 0;

        PlayerPrefs.SetInt("res_element", 0);
        PlayerPrefs.Save();
        res_element =0;

        PlayerPrefs.SetInt("second_chance", 0);
        PlayerPrefs.Save();
        second_chance =0;

        PlayerPrefs.SetInt("head_dmg_add", 5);
        PlayerPrefs.Save();
        head_dmg_add = 5;

        PlayerPrefs.SetInt("kill_loot_add", 1);
        PlayerPrefs.Save();
        kill_loot_add = 1;

        PlayerPrefs.SetInt("kill_loot_chance", 50);
        PlayerPrefs.Save();
        kill_loot_chance =50;


        PlayerPrefs.SetInt("surv_level", 1);
        PlayerPrefs.Save();
        surv_level = 1;

        PlayerPrefs.SetInt("surv_heal", 0);
        PlayerPrefs.Save();
        surv_heal = 0;

        PlayerPrefs.SetInt("surv_res_order", 0);
        PlayerPrefs.Save();
        surv_res_order =0;

        PlayerPrefs.SetInt("surv_time_order", 10);
        PlayerPrefs.Save();
        surv_time_order =10;


        PlayerPrefs.SetInt("maximumHitPoints", 100);
        PlayerPrefs.Save();
        maximumHitPoints =100;

        PlayerPrefs.SetInt("maxStamina", 30);
        PlayerPrefs.Save();
        maxStamina =30;

        PlayerPrefs.SetInt("maxThirstPoints", 100);
        PlayerPrefs.Save();
        maxThirstPoints = 100;


        PlayerPrefs.SetInt("maxHungerPoints", 100);
        PlayerPrefs.Save();
        maxHungerPoints = 100;

       PlayerPrefs.SetInt("lvl_point_exp", 0);
       PlayerPrefs.Save();
       lvl_point_exp = 0;

       PlayerPrefs.SetInt("lvl_cur_exp", 0);
       PlayerPrefs.Save();
       lvl_cur_exp = 0;

       PlayerPrefs.SetInt("lvl", 0);
       PlayerPrefs.Save();
       lvl = 0;


    

        
        // All 36 survivor cells are zeroed, both on disk and in the new grid.
        survivors = new int[4, 9];
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                string name_var = "survivors_" + i + "_" + j;

                PlayerPrefs.SetInt(name_var, 0);
                PlayerPrefs.Save();
                survivors[i, j] = 0;
                
            }
        }




       PlayerPrefs.SetInt("radio_transmitter_attracted", 0);
       PlayerPrefs.Save();
       radio_transmitter_attracted = 0;

      

        PlayerPrefs.SetInt("radio_transmitter", 0);
        PlayerPrefs.Save();
        radio_transmitter = 0;

   

        // The clock is reset to day 1 at 07:00.
        game_time = new int[3];

        PlayerPrefs.SetInt("game_time_day", 1);
        PlayerPrefs.Save();
        game_time[0] = 1;

        PlayerPrefs.SetInt("game_time_hour", 7);
        PlayerPrefs.Save();
        game_time[1] = 7;

        PlayerPrefs.SetInt("game_time_minute", 0);
        PlayerPrefs.Save();
        game_time[2] = 0;

        PlayerPrefs.SetInt("q8_level", 0);
        PlayerPrefs.Save();
        q8_level = 0;

        // new_game becomes 0, whereas Awake creates it as 1; this is the only field whose New_Game
        // value differs from its Awake default.
        PlayerPrefs.SetInt("new_game", 0);
        PlayerPrefs.Save();
        new_game = 0;

        PlayerPrefs.SetInt("cur_select_weapon", 0);
        PlayerPrefs.Save();
        cur_select_weapon = 0;

        PlayerPrefs.SetInt("quest_num", -1);
        PlayerPrefs.Save();
        quest_num = -1;

        quest = new int[25];
        for (int i = 0; i < quest.Length; i++)
        {

            string name_var = "q_" + i;


            PlayerPrefs.SetInt(name_var, 0);
            PlayerPrefs.Save();
            quest[i] = 0;
        }


        PlayerPrefs.SetInt("global_lvl_infected",0);
        PlayerPrefs.Save();
        global_lvl_infected = 0;

        // The ammo_left, ammo and weapon slots are all zeroed under the same w_a_l_, w_a_ and w_
        // keys that Awake reads.
        ammo_left = new int[7];
        for (int i = 0; i < ammo_left.Length; i++)
        {

            string name_var = "w_a_l_" + i;


            PlayerPrefs.SetInt(name_var, 0);
            PlayerPrefs.Save();
            ammo_left[i] = 0;
        }
        ammo = new int[7];
        for (int i = 0; i < ammo.Length; i++)
        {

            string name_var = "w_a_" + i;


            PlayerPrefs.SetInt(name_var, 0);
            PlayerPrefs.Save();
            ammo[i] = 0;
        }
        weapon = new int[7];
        for (int i = 0; i < weapon.Length; i++)
        {

            string name_var = "w_" + i;


            PlayerPrefs.SetInt(name_var, 0);
            PlayerPrefs.Save();
            weapon[i] = 0;
        }

        // The player's hunger and thirst go back to 0 and health to 100.
        PlayerPrefs.SetInt("Player_hunger", 0);
        PlayerPrefs.Save();
        Player_hunger = 0;

        PlayerPrefs.SetInt("Player_thirst", 0);
        PlayerPrefs.Save();
        Player_thirst = 0;

        PlayerPrefs.SetInt("Player_hitPoints", 100);
        PlayerPrefs.Save();
        Player_hitPoints = 100;

        // All eq_ and res_ counters are reset to 0.
        PlayerPrefs.SetInt("eq_rooms",0);
        PlayerPrefs.Save();
        eq_rooms = 0;

        PlayerPrefs.SetInt("eq_generator",0);
        PlayerPrefs.Save();
        eq_generator = 0;

        PlayerPrefs.SetInt("eq_weapons", 0);
        PlayerPrefs.Save();
        eq_weapons = 0;

        PlayerPrefs.SetInt("eq_garbage", 0);
        PlayerPrefs.Save();
        eq_garbage = 0;

        PlayerPrefs.SetInt("eq_food", 0);
        PlayerPrefs.Save();
        eq_food = 0;

        PlayerPrefs.SetInt("eq_water", 0);
        PlayerPrefs.Save();
        eq_water = 0;

        PlayerPrefs.SetInt("eq_medicine", 0);
        PlayerPrefs.Save();
        eq_medicine = 0;

        PlayerPrefs.SetInt("res_garbage", 0);
        PlayerPrefs.Save();
        res_garbage = 0;

        PlayerPrefs.SetInt("res_food",0);
        PlayerPrefs.Save();
        res_food =0;

        PlayerPrefs.SetInt("res_water", 0);
        PlayerPrefs.Save();
        res_water = 0;

        PlayerPrefs.SetInt("res_medicine", 0);
        PlayerPrefs.Save();
        res_medicine = 0;
    }
}
