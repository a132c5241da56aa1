/*
 * Gives an object a selection highlight and, for a few named objects, spends stored resources on
 * the player's stats when it is highlighted. Null_equipment picks the highlight style: setting an
 * "_Outline" shader float, or tinting the material colours. Start finds the player through the
 * main camera's CameraControl and clears the highlight. LateUpdate clears it on every frame the
 * player's status_equipment flag is false. Outline runs its one-time effects only until
 * Null_Outline resets status_outLine, while the Text_Children label follows quest progress in
 * Load_Prefs.quest.
 */
using UnityEngine;
using UnityEngine.UI;

public class Equipment : MonoBehaviour {
	/// <summary>
	/// Written to "_Outline" while highlighted; Null_Outline writes 0 instead.
	/// </summary>
	public float Out_Line_Size;
    /// <summary>
    /// When true, the highlight swaps Normal_color and Selection_color, and Outline skips all
    /// resource, sound and quest effects.
    /// </summary>
    public bool Null_equipment;
    public Color Normal_color;
    public Color Selection_color;

    public GameObject Text_Children;
    public AudioClip pickupSound;
    public Color color1;
	/// <summary>
	/// The stock amount read before it is reduced, so the stat change can still be based on the
	/// full stock.
	/// </summary>
	int point_res;
	GameObject playerObj;
	FPSPlayer FPSPlayerComponent;
	Transform myTransform;
	/// <summary>
	/// True while highlighted; it stops Outline from spending resources again until Null_Outline
	/// clears it.
	/// </summary>
	bool status_outLine;

	void Start () {
		// Requires the main camera to carry a CameraControl whose playerObj is already assigned
		// when Start runs.
		playerObj = Camera.main.transform.GetComponent<CameraControl>().playerObj;
		FPSPlayerComponent = playerObj.GetComponent<FPSPlayer> ();
		myTransform = transform;

        // Both branches match the reset done in Null_Outline, so the object starts unhighlighted.
        if (!Null_equipment)
        {
            Null_Outline();
        }
        else
        {
            foreach (Material mat in gameObject.GetComponent<MeshRenderer>().sharedMaterials)
            {
                mat.color = Normal_color;
            }
        }

        if (Text_Children)
        {
            Text_Children.SetActive(false);
        }
        status_outLine = false;
	}

    void LateUpdate()
    {
        // Looks the player up by the name "FPS Player" on every frame, so Null_Outline repeats on
        // each frame the flag stays false.
        if (!GameObject.Find("FPS Player").GetComponent<FPSPlayer>().status_equipment)
        {
            Null_Outline();
        }
    }

    /// <summary>
    /// Removes the highlight, hides the label and re-arms Outline so its effects can run on the
    /// next highlight.
    /// </summary>
    public void Null_Outline()
    {
        if (!Null_equipment)
        {
            foreach (Material mat in gameObject.GetComponent<MeshRenderer>().sharedMaterials)
            {
                mat.SetFloat("_Outline", 0);
            }
        }
        else
        {
            foreach (Material mat in gameObject.GetComponent<MeshRenderer>().sharedMaterials)
            {
                mat.color = Normal_color;
            }
        }
        status_outLine = false;
        if (Text_Children)
        {
            Text_Children.SetActive(false);
        }
    }

    public void Outline()
    {
        // Only the first call after a reset gets past this check; later calls only refresh
        // Text_Children below.
        if (!Null_equipment && !status_outLine)
        {
            GameObject GameManagerObj = GameObject.Find("GameManager");
            // These are shared materials, so the change shows on every renderer that uses them.
            Material[] materials = gameObject.GetComponent<MeshRenderer>().sharedMaterials;
            for (int i = 0; i < materials.Length; i++)
            {
                // Materials whose shader lacks "_Outline" are left unchanged.
                if (materials[i].HasProperty("_Outline")) {
                    materials[i].SetFloat("_Outline", Out_Line_Size);
                }
            }
            status_outLine = true;

            // The object's name alone chooses which resource is spent.
            if (gameObject.name == "eq_water")
            {
                // The sound plays only when there is stock and the player is thirsty.
                if (pickupSound && Load_Prefs.res_water > 0 && FPSPlayerComponent.thirstPoints > 0) { PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, 1f, 1f, 1f, 1f, 500f); }
                point_res = Load_Prefs.res_water;
                // Stock above the thirst value is reduced by the truncated thirst. For example, 50
                // stock and 30.7 thirst leave 20 stock; otherwise the stock is emptied. The new
                // value is saved to PlayerPrefs at once.
                if (Load_Prefs.res_water > FPSPlayerComponent.thirstPoints)
                {
                    Load_Prefs.res_water = Load_Prefs.res_water - (int)FPSPlayerComponent.thirstPoints;
                    PlayerPrefs.SetInt("res_water", Load_Prefs.res_water);
                    PlayerPrefs.Save();
                    GameManagerObj.GetComponent<GameManager>().Update_UI_Res();
                }
                else
                {
                    Load_Prefs.res_water = 0;
                    PlayerPrefs.SetInt("res_water", Load_Prefs.res_water);
                    PlayerPrefs.Save();
                    GameManagerObj.GetComponent<GameManager>().Update_UI_Res();
                }
                // With 10 stock and 30 thirst, thirst drops by 10. With 50 stock and 30.7 thirst,
                // the else branch removes the whole 30.7 and reports that amount in chat.
                if (FPSPlayerComponent.thirstPoints - point_res > 0)
                {
                    if (point_res > 0)
                    {
                        GameManagerObj.GetComponent<GameManager>().SendMessageToChat(color1, "Thirst", color1, "  - " + point_res, color1, "");
                        FPSPlayerComponent.UpdateThirst(-point_res); 
                    }
                }
                else
                {
                    if (FPSPlayerComponent.thirstPoints > 0 && point_res > 0)
                    {
                        GameManagerObj.GetComponent<GameManager>().SendMessageToChat(color1, "Thirst", color1, "  - " + FPSPlayerComponent.thirstPoints, color1, "");
                        FPSPlayerComponent.UpdateThirst(-FPSPlayerComponent.thirstPoints);
                    }
                }
            }
            // Same flow as water, using res_food and hungerPoints.
            if (gameObject.name == "eq_food")
            {
                if (pickupSound && Load_Prefs.res_food > 0 && FPSPlayerComponent.hungerPoints > 0) { PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, 1f, 1f, 1f, 1f, 500f); }
                point_res = Load_Prefs.res_food;
                if (Load_Prefs.res_food > FPSPlayerComponent.hungerPoints)
                {
                    Load_Prefs.res_food = Load_Prefs.res_food - (int)FPSPlayerComponent.hungerPoints;
                    PlayerPrefs.SetInt("res_food", Load_Prefs.res_food);
                    PlayerPrefs.Save();
                    GameManagerObj.GetComponent<GameManager>().Update_UI_Res();
                }
                else
                {
                    Load_Prefs.res_food = 0;
                    PlayerPrefs.SetInt("res_food", Load_Prefs.res_food);
                    PlayerPrefs.Save();
                    GameManagerObj.GetComponent<GameManager>().Update_UI_Res();
                }
                if (FPSPlayerComponent.hungerPoints - point_res > 0)
                {
                    if (point_res > 0)
                    {
                        GameManagerObj.GetComponent<GameManager>().SendMessageToChat(color1, "Hunger", color1, "  - " + point_res, color1, "");
                        FPSPlayerComponent.UpdateHunger(-point_res);
                    }
                }
                else
                {
                    if (FPSPlayerComponent.hungerPoints > 0 && point_res > 0)
                    {
                        GameManagerObj.GetComponent<GameManager>().SendMessageToChat(color1, "Hunger", color1, "  - " + FPSPlayerComponent.hungerPoints, color1, "");
                        FPSPlayerComponent.UpdateHunger(-FPSPlayerComponent.hungerPoints); 
                    }
                }
            }
            if (gameObject.name == "eq_medicine")
            {
                if (pickupSound && Load_Prefs.res_medicine > 0 && FPSPlayerComponent.hitPoints < FPSPlayerComponent.maximumHitPoints) { PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, 1f, 1f, 1f, 1f, 500f); }
                point_res = Load_Prefs.res_medicine;
                // The need is maximumHitPoints minus hitPoints. For example, with a maximum of
                // 100, 70 hit points and 50 stock, the need is 30 and the stock drops to 20. Stock
                // at or below the need is used up entirely.
                if (Load_Prefs.res_medicine > FPSPlayerComponent.maximumHitPoints - FPSPlayerComponent.hitPoints)
                {
                    Load_Prefs.res_medicine = Load_Prefs.res_medicine - (int)(FPSPlayerComponent.maximumHitPoints - FPSPlayerComponent.hitPoints);
                    PlayerPrefs.SetInt("res_medicine", Load_Prefs.res_medicine);
                    PlayerPrefs.Save();
                    GameManagerObj.GetComponent<GameManager>().Update_UI_Res();
                }
                else
                {
                    Load_Prefs.res_medicine = 0;
                    PlayerPrefs.SetInt("res_medicine", Load_Prefs.res_medicine);
                    PlayerPrefs.Save();
                    GameManagerObj.GetComponent<GameManager>().Update_UI_Res();
                }
                // With 70 hit points and 50 stock, 120 is not below 100, so the else branch
                // reports "+ 30" and calls HealPlayer with maximumHitPoints. With 10 stock, it
                // reports and heals 10.
                if (FPSPlayerComponent.hitPoints + point_res < FPSPlayerComponent.maximumHitPoints)
                {
                    if (point_res > 0)
                    {
                        GameManagerObj.GetComponent<GameManager>().SendMessageToChat(color1, "Health", color1, "  + " + point_res, color1, "");
                        FPSPlayerComponent.HealPlayer(point_res);
                    }
                }
                else
                {
                    if (FPSPlayerComponent.hitPoints < FPSPlayerComponent.maximumHitPoints && point_res > 0)
                    {
                        GameManagerObj.GetComponent<GameManager>().SendMessageToChat(color1, "Health", color1, "  + " + (FPSPlayerComponent.maximumHitPoints - FPSPlayerComponent.hitPoints), color1, "");
                        FPSPlayerComponent.HealPlayer(FPSPlayerComponent.maximumHitPoints);
                    }
                }
            }
            // When quest 18 is in state 1, highlighting the transmitter calls Quest_Done(18, 0),
            // once per highlight.
            if (gameObject.name == "radio_transmitter" && Load_Prefs.quest[18] == 1)
            {
                GameObject Quest_ManagerObj = GameObject.Find("Quest_Manager");
                Quest_ManagerObj.GetComponent<Quest_Manager>().Quest_Done(18, 0);
            }
        }
        else
        {
            // Tint-style highlight. The status_outLine guard means the colours are written once,
            // until Null_Outline restores Normal_color.
            if (Null_equipment && !status_outLine)
            {
                foreach (Material mat in gameObject.GetComponent<MeshRenderer>().sharedMaterials)
                {
                    mat.color = Selection_color;
                }
                status_outLine = true;
            }
        }

        // Runs on every call, even when the block above was skipped. The label shows once quest 5
        // reaches 2, and the name-specific checks below override that result.
        if (Text_Children)
        {
            if (Load_Prefs.quest[5] < 2)
            {
                Text_Children.SetActive(false);
            }
            else
            {
                Text_Children.SetActive(true);
            }
            // The generator label shows only while quest 3 is below 2.
            if (gameObject.name == "eq_generator")
            {
                if (Load_Prefs.quest[3] < 2)
                {
                    Text_Children.SetActive(true);
                }
                else
                {
                    Text_Children.SetActive(false);
                }
            }           
            // The weapons label shows only once quest 3 is above 1, the reverse of the generator.
            if (gameObject.name == "eq_weapons")
            {
                if (Load_Prefs.quest[3] > 1)
                {
                    Text_Children.SetActive(true);
                }
                else
                {
                    Text_Children.SetActive(false);
                }
            }
            // The Bed label always shows while highlighted, whatever the quests.
            if (gameObject.name == "Bed")
            {
                Text_Children.SetActive(true);
            }
        }
    }
}
