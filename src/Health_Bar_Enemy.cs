using UnityEngine;
using TMPro;

/// <summary>
/// Shows an enemy's or a good NPC's health and level above it; in shelter mode it shows only the
/// level.
/// </summary>
public class Health_Bar_Enemy : MonoBehaviour {

	public GameObject enemy;
	public GameObject pivot_health;
	public GameObject health_text_pro;
	public GameObject glob_lvl_text_pro;

	public bool GoodNPC;
	public int num_GoodNPC;

	public bool shelter;

	//запоминаем начальное кол-во хп
	private float full_health;
	//текущее кол-во хп
	private float cur_health;

	// Use this for initialization
	void Start () {

		if (!shelter) {

			if (enemy.name == "Zombie_New_quest_8" || enemy.name == "Zombie_New_quest_9") {
				cur_health = 950;
				enemy.GetComponent<CharacterDamage>().hitPoints = cur_health;
			} else {
				cur_health = enemy.GetComponent<CharacterDamage>().hitPoints;
			}

			// full_health is taken after the quest zombies are set to 950, so every bar starts full.
			full_health = enemy.GetComponent<CharacterDamage>().hitPoints;

			// The bar width is current over starting hit points, e.g. 30 of 120 gives 0.25.
			pivot_health.transform.localScale = new Vector3(enemy.GetComponent<CharacterDamage>().hitPoints/full_health,1,1 );
			// Rounds up, so 0.4 hit points still shows 1 rather than 0.
			health_text_pro.GetComponent<TMP_Text>().text = "" + Mathf.CeilToInt(cur_health);

			//global lvl
			if (!GoodNPC) {
				glob_lvl_text_pro.GetComponent<TMP_Text>().text = "" + Load_Prefs.global_lvl_infected;
			} else {
				glob_lvl_text_pro.GetComponent<TMP_Text>().text = "" + Load_Prefs.survivors [num_GoodNPC, 4];
			}

		} else {

			//global lvl
			if (glob_lvl_text_pro) {
				glob_lvl_text_pro.GetComponent<TMP_Text>().text = "" + Load_Prefs.survivors [num_GoodNPC, 4];
			}

		}
	}

	
	// Update is called once per frame
	void Update () {

		if (!shelter) {
			
			//уничтожаем полосу хп, когда враг убивается
			if (enemy.GetComponent<CharacterDamage> ().hitPoints <= 0) {

				// Destroy takes effect at the end of the frame, so the rest of this Update still
				// runs once.
				Destroy(gameObject);

			}
		
			//отнимаем хп
			if (cur_health > enemy.GetComponent<CharacterDamage> ().hitPoints) {
				
				//получаем коэффициент изменения scale.x
				pivot_health.transform.localScale = new Vector3 (enemy.GetComponent<CharacterDamage> ().hitPoints / full_health, 1, 1);
				cur_health = enemy.GetComponent<CharacterDamage> ().hitPoints;
				//меняем цифру хп
				health_text_pro.GetComponent<TMP_Text>().text = "" + Mathf.CeilToInt(cur_health);

			} else if (cur_health < enemy.GetComponent<CharacterDamage> ().hitPoints) { //прибавляем хп

				//получаем коэффициент изменения scale.x
				pivot_health.transform.localScale = new Vector3 (enemy.GetComponent<CharacterDamage> ().hitPoints / full_health, 1, 1);
				cur_health = enemy.GetComponent<CharacterDamage> ().hitPoints;
				//меняем цифру хп
				health_text_pro.GetComponent<TMP_Text>().text = "" + Mathf.CeilToInt(cur_health);

			}


			if (GoodNPC) {

				//при повышении уровня сбрасываем полосу хп
				if (enemy.GetComponent<Random_zombie> ().levelUP) {

					cur_health = enemy.GetComponent<CharacterDamage> ().hitPoints;
					full_health = enemy.GetComponent<CharacterDamage> ().hitPoints;

					pivot_health.transform.localScale = new Vector3 (enemy.GetComponent<CharacterDamage> ().hitPoints / full_health, 1, 1);
					cur_health = enemy.GetComponent<CharacterDamage> ().hitPoints;
					//меняем цифру хп
					health_text_pro.GetComponent<TMP_Text> ().text = "" + Mathf.CeilToInt (cur_health);

				}
				//global lvl
				if (glob_lvl_text_pro) {
					glob_lvl_text_pro.GetComponent<TMP_Text> ().text = "" + Load_Prefs.survivors [num_GoodNPC, 4];
				}

			}
		} else {

			//global lvl
			if (glob_lvl_text_pro) {
				glob_lvl_text_pro.GetComponent<TMP_Text>().text = "" + Load_Prefs.survivors [num_GoodNPC, 4];
			}

		}
	}


}
