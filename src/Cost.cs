/*
 * Shows one price in a TextMesh and tints it by whether the stored resource counts in Load_Prefs
 * cover it. Inspector flags choose which price is shown. Once on enable and then every frame,
 * Update_UI reads the base price from the GameManager component, adds a Load_Prefs term for some
 * items, writes the number as text, and picks normal_color or second_color. If no flag is set, the
 * text and colour are never touched.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cost : MonoBehaviour {

	/// <summary>
	/// Each flag selects one price. When several are set, Update_UI runs every enabled block in
	/// order, so the last one (the satellite receiver block) decides the final text and colour.
	/// </summary>
	public bool cost_medicine;
	public bool cost_water;
	public bool cost_food;
	public bool cost_garbage;
	public bool cost_weapons;
	public bool cost_generator;
	public bool cost_rooms_water;
	public bool cost_rooms_food;
	public bool cost_radio_transmitter;
	public bool cost_satellite_receiver;
	/// <summary>
	/// normal_color marks a price the stored resource can cover; second_color marks one it cannot.
	/// </summary>
	public Color normal_color;
	public Color second_color;
	[HideInInspector] public GameObject _Game_Manager;

    private void Start () {
		
	}

	/// <summary>
	/// Redrawing every frame keeps the number and colour current while resources or prices change
	/// elsewhere.
	/// </summary>
	void Update () {
		Update_UI ();
	}

    private void OnEnable ()
    {
		// Unity calls OnEnable before Update, and Update_UI reads _Game_Manager, so this lookup
		// must come first. An object named GameManager must exist whenever this component is
		// enabled.
		_Game_Manager = GameObject.Find ("GameManager");
        Update_UI ();
    }

	void Update_UI () {
		// The displayed price is the GameManager cost plus Load_Prefs.radio_transmitter, and the
		// test is >=, so an exact match counts as affordable. For example, cost 20 plus 2 shows
		// 22: res_garbage 22 gives normal_color and 21 gives second_color.
		if(cost_radio_transmitter){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_radio_transmitter
				+ Load_Prefs.radio_transmitter) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_radio_transmitter
					+ Load_Prefs.radio_transmitter);
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_radio_transmitter
					+ Load_Prefs.radio_transmitter);
			}
		}
		// Only the two room prices are checked against res_water and res_food; every other block
		// compares against res_garbage.
		if(cost_rooms_water){
			if (Load_Prefs.res_water >= _Game_Manager.GetComponent<GameManager> ().cost_rooms_water) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_rooms_water;
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_rooms_water;
			}
		}
		if(cost_rooms_food){
			if (Load_Prefs.res_food >= _Game_Manager.GetComponent<GameManager> ().cost_rooms_food) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_rooms_food;
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_rooms_food;
			}
		}
		// Medicine, water, food and garbage add their matching Load_Prefs.eq_ value to the base
		// price. For example, cost_medicine 10 and eq_medicine 3 display 13.
		if(cost_medicine){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_medicine
				+ Load_Prefs.eq_medicine) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_medicine
					+ Load_Prefs.eq_medicine);
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_medicine
					+ Load_Prefs.eq_medicine);
			}
		}
		if(cost_water){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_water
				+ Load_Prefs.eq_water) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_water
					+ Load_Prefs.eq_water);
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_water 
					+ Load_Prefs.eq_water);
			}
		}
		if(cost_food){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_food
				+ Load_Prefs.eq_food) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_food
					+ Load_Prefs.eq_food);
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_food 
					+ Load_Prefs.eq_food);
			}
		}
		if(cost_garbage){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_garbage
				+ Load_Prefs.eq_garbage) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_garbage
					+ Load_Prefs.eq_garbage);
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + (_Game_Manager.GetComponent<GameManager>().cost_garbage 
					+ Load_Prefs.eq_garbage);
			}
		}
		// Weapons, generator and satellite receiver show the GameManager price as is, with no
		// added term.
		if(cost_weapons){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_weapons) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_weapons;
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_weapons;
			}
		}
		if(cost_generator){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_generator) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_generator;
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_generator;
			}
		}
		if(cost_satellite_receiver){
			if (Load_Prefs.res_garbage >= _Game_Manager.GetComponent<GameManager> ().cost_satellite_receiver) {
				GetComponent<TextMesh> ().color = normal_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_satellite_receiver;
			}else{
				GetComponent<TextMesh> ().color = second_color;
				GetComponent<TextMesh> ().text = "" + _Game_Manager.GetComponent<GameManager>().cost_satellite_receiver;
			}
		}
	}
}
