/*
 * Exercises the shelter scripts (trash pickups, loot spawners, equipment, selectable levers and
 * computers, price tags) by building a small scene per test with the SceneTest helpers. Each test
 * seeds static Load_Prefs and GameManager values, calls the method under test or advances frames,
 * then reads back Load_Prefs, PlayerPrefs, HUD text and chat lines. The helpers here build shared
 * fixtures: a trash pickup with three chat colours, a spawner fed from a one-item store, outlined
 * equipment with its own material, and a price tag. Load_Prefs is read through its type name, so
 * each test sets every value it depends on after the base constructor has cleared prefs and booted
 * the host.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShelterTests : SceneTest
{
	/// <summary>
	/// Pure red, green and blue, so the colour tags in expected chat lines read #FF0000FF,
	/// #00FF00FF and #0000FFFF.
	/// </summary>
	static readonly Color Red = new Color(1, 0, 0), Green = new Color(0, 1, 0), Blue = new Color(0, 0, 1);

	/// <summary>
	/// Builds the pickup inactive with a BoxCollider and Provisions added first, sets the amount
	/// and chat colours, then runs one frame so its startup has run. The first test expects the
	/// default 10 to read back anywhere in 7..13 after that frame, so tests that need an exact
	/// amount set trashToAdd after calling this.
	/// </summary>
	static Trash_Pickup Trash(int amount = 10)
	{
		Trash_Pickup t = Build<Trash_Pickup>("Trash", p => { p.trashToAdd = amount; p.color1 = Red; p.color2 = Green; p.color3 = Blue; }, 4, typeof(BoxCollider), typeof(Provisions));
		Frames();
		return t;
	}

	/// <summary>
	/// The store's only pick_up entry is a template named drop, so spawned copies are counted by
	/// the name drop + "(Clone)". quest_item is cleared in setup; a test that wants a quest drop
	/// assigns it after the spawner is active.
	/// </summary>
	static Random_pick_up_res Spawner(string drop, int chance, int count, bool location = false)
	{
		GameObject store = Make("store", null, typeof(pick_up_res));
		store.GetComponent<pick_up_res>().pick_up = new[] { Make(drop) };
		return Build<Random_pick_up_res>("spawner", s => { s.pick_up_res_store = store; s.quest_item = null; s.chance = chance; s.count_res = count; s.location_spawn = location; });
	}

	/// <summary>
	/// Exact-name count; Unity names an Instantiate copy with a "(Clone)" suffix, which separates
	/// spawned drops from their templates.
	/// </summary>
	static int Count(string name) => Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);

	/// <summary>
	/// First shared material, the one assigned by Equip and the Select_Obj builder, whose
	/// "_Outline" float the outline checks read.
	/// </summary>
	static Material Mat<T>(T c) where T : Component => c.GetComponent<MeshRenderer>().sharedMaterials[0];

	/// <summary>
	/// choose turns on one cost flag before the Cost wakes; the tests expect the tag green when the
	/// player can pay and red when not.
	/// </summary>
	static TextMesh PriceTag(System.Action<Cost> choose) =>
		Build<Cost>("price", c => { choose(c); c.normal_color = Green; c.second_color = Red; }, 4, typeof(TextMesh)).GetComponent<TextMesh>();

	/// <summary>
	/// The Equipment objects differ only in name, so the supply each one uses is chosen from the
	/// object name; outline size 2 is what the tests read back as _Outline.
	/// </summary>
	static Equipment Equip(string name) => Build<Equipment>(name, e => { e.Out_Line_Size = 2; e.color1 = Red; e.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material() }; }, 4, typeof(MeshRenderer));

	[Fact]
	public void PickingUpTrashAddsStockCompletesQuestZeroAndRemovesThePickup()
	{
		FPSPlayer player = Player();
		GameManager gm = Manager();
		// Quest 0 active at state 1; a pickup that brings stock to 50 should move it to 2 and tag
		// the shelter entrance Usable.
		Load_Prefs.quest_num = 0;
		Load_Prefs.quest[0] = 1;
		Quests(3);
		GameObject entrance = Make("Shelter_Entrance_luk");
		AzuObjectPool pool = Add<AzuObjectPool>("Pool");
		// Stock 40 plus the eq_garbage bonus of 3: a pickup of n adds n + 3, giving 43 + n, which
		// reaches 50 since n is at least 7.
		Load_Prefs.res_garbage = 40;
		Load_Prefs.eq_garbage = 3;
		Trash_Pickup trash = Trash();
		trash.GetComponent<Provisions>().provisions = true;
		trash.GetComponent<Provisions>().provisions_num = 14;
		// A decal and an arrow parented to the pickup must outlive it: the decal is expected under
		// the pool and inactive, the arrow detached, tagged Usable and falling with a
		// non-kinematic body.
		GameObject decal = Make("decal", trash.gameObject, typeof(FadeOutDecals));
		ArrowObject arrow = Make("arrow", trash.gameObject, typeof(Rigidbody), typeof(BoxCollider), typeof(ArrowObject)).GetComponent<ArrowObject>();
		int n = (int)trash.trashToAdd;
		Assert.InRange(n, 7, 13);
		// The pickup must already ignore collisions with the player's capsule after its first
		// frame.
		Assert.True(Physics.GetIgnoreCollision(trash.GetComponent<Collider>(), player.GetComponent<CapsuleCollider>()));

		trash.PickUpItem();
		// Destroy takes effect at the end of a frame, so this frame is needed before trash == null
		// can hold.
		Frames();

		Assert.Equal(43 + n, Load_Prefs.res_garbage);
		Assert.Equal(43 + n, PlayerPrefs.GetInt("res_garbage"));
		Assert.Equal(2, Load_Prefs.quest[0]);
		Assert.Equal("Usable", entrance.tag);
		Assert.Equal("" + (43 + n), gm.res_garbage_Text.text);
		// Name in color1, amount in color2, the eq_garbage bonus in color3.
		Assert.Equal($"<color=#FF0000FF>Trash</color><color=#00FF00FF>  + {n}</color><color=#0000FFFF> (+3)</color>", Chat(gm).Last());
		// The Provisions flag with index 14 zeroes provisions slot 14 both in memory and in the
		// PlayerPrefs key provisions_14.
		Assert.Equal(0, Load_Prefs.provisions[14]);
		Assert.Equal(0, PlayerPrefs.GetInt("provisions_14"));
		Assert.True(trash == null);
		Assert.Same(pool.transform, decal.transform.parent);
		Assert.False(decal.activeSelf);
		Assert.True(arrow.falling && arrow.tag == "Usable" && !arrow.myRigidbody.isKinematic && !arrow.myBoxCol.isTrigger);
		Assert.Null(arrow.transform.parent);
	}

	[Fact]
	public void LootSpawnerDropsThreeTenthsOfASecondApartThenGoes()
	{
		GameObject key = Make("key");
		Random_pick_up_res s = Spawner("water", 100, 3);
		s.quest_item = key;
		// Checked after frames 2, 3, 5 and 7 of 0.25 s, the regular drop counts are 0, 1, 2 and 3
		// while the quest item has already dropped; each 0.3 s wait spans two such frames.
		Frames(2, 0.25f);
		Assert.Equal(1, Count("key(Clone)"));
		Assert.Equal(0, Count("water(Clone)"));
		Frames(1, 0.25f);
		Assert.Equal(1, Count("water(Clone)"));
		Frames(2, 0.25f);
		Assert.Equal(2, Count("water(Clone)"));
		// The spawner is still alive after its second drop and gone after the last of its
		// count_res drops.
		Assert.True(s);
		Frames(2, 0.25f);
		Assert.Equal(3, Count("water(Clone)"));
		Assert.True(s == null);
	}

	[Fact]
	public void EquipmentSpendsWaterCompletesTheRadioQuestAndShowsLabels()
	{
		FPSPlayer player = Player();
		GameManager gm = Manager();
		Quests(3);
		Equipment water = Equip("eq_water"), radio = Equip("radio_transmitter"), generator = Equip("eq_generator");
		Frames();
		// Thirst 4 with 10 water: using eq_water should spend 4 water (10 to 6, saved) and bring
		// thirst to 0; quest 18 at 1 should be completed by the radio transmitter.
		player.status_equipment = true;
		player.thirstPoints = 4;
		Load_Prefs.res_water = 10;
		Load_Prefs.quest[18] = 1;

		water.Outline();
		radio.Outline();
		generator.Outline();

		Assert.Equal(2f, Mat(water).GetFloat("_Outline"));
		Assert.Equal(6, Load_Prefs.res_water);
		Assert.Equal(6, PlayerPrefs.GetInt("res_water"));
		Assert.Equal("6", gm.res_water_Text.text);
		Assert.Equal(0f, player.thirstPoints);
		Assert.Contains("<color=#FF0000FF>Thirst</color><color=#FF0000FF>  - 4</color><color=#FF0000FF></color>", Chat(gm));
		Assert.Equal(2, Load_Prefs.quest[18]);
		// With quests 5 and 3 unset the water label is hidden and the generator label shown.
		Assert.False(water.Text_Children.activeSelf);
		Assert.True(generator.Text_Children.activeSelf);

		// Setting both quests to 2 swaps which label is shown, and a second water use with thirst
		// already 0 spends nothing, so stock stays 6.
		Load_Prefs.quest[5] = 2;
		Load_Prefs.quest[3] = 2;
		water.Outline();
		generator.Outline();
		Assert.True(water.Text_Children.activeSelf);
		Assert.False(generator.Text_Children.activeSelf);
		Assert.Equal(6, Load_Prefs.res_water);

		// Turning equipment status off and running a frame drops the outline to 0 and hides the
		// label.
		player.status_equipment = false;
		Frames();
		Assert.Equal(0f, Mat(water).GetFloat("_Outline"));
		Assert.False(water.Text_Children.activeSelf);
	}

	[Fact]
	public void SelectedObjectsOutlineAndLeversPowerComputers()
	{
		// light_MilBase is static, so it is set here rather than left as another test set it.
		GameManager.light_MilBase = false;
		FPSPlayer player = Player();
		GameManager gm = Manager();
		Add<CameraShake>("Shake");
		// parent_obj is set only when a parent is given; each object gets its own material so
		// outline values stay independent.
		System.Func<string, GameObject, Select_Obj> sel = (name, parent) => Build<Select_Obj>(name, s =>
		{
			s.outline_size = 3;
			if (parent) s.parent_obj = parent;
			s.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material() };
		}, 4, typeof(Animator), typeof(MeshRenderer));
		// Both computers hang off the lever: comp_on is powered by the lever's Activate_Anim,
		// comp_on_MB by GameManager.light_MilBase.
		Select_Obj lever = sel("lever_box", null), comp = sel("comp_on", lever.gameObject), mb = sel("comp_on_MB", lever.gameObject);
		Frames();
		player.status_equipment = true;
		// Selecting the lever outlines only it, at its outline_size 3, and shows its info text;
		// its unselected child stays at 0.
		gm.cur_select_equipment = lever.gameObject;
		Frames();
		Assert.Equal(3f, Mat(lever).GetFloat("_Outline"));
		Assert.True(lever.info_txt.activeSelf);
		Assert.Equal(0f, Mat(comp).GetFloat("_Outline"));
		Assert.False(comp.info_txt.activeSelf);

		// Before the lever is pulled, activation fails and raises the error flag; after it, the
		// first activation returns true and a second returns false.
		Assert.False(comp.Activate_Anim_Comp());
		Assert.True(comp.GetComponent<Animator>().GetBool("error"));
		lever.Activate_Anim();
		Frames();
		Assert.True(comp.GetComponent<Animator>().GetBool("screen"));
		Assert.True(comp.Activate_Anim_Comp());
		Assert.False(comp.Activate_Anim_Comp());

		Assert.False(mb.Activate_Anim_Comp());
		// The unpowered MB computer posts exactly one grey chat line.
		Assert.Equal("<color=#808080FF>de energized equipment</color><color=#808080FF></color><color=#808080FF></color>", Chat(gm).Single());
		Assert.False(mb.GetComponent<Animator>().GetBool("screen"));
		GameManager.light_MilBase = true;
		Frames();
		Assert.True(mb.GetComponent<Animator>().GetBool("screen"));
		Assert.True(mb.Activate_Anim_Comp());

		player.status_equipment = false;
		Frames();
		Assert.Equal(0f, Mat(lever).GetFloat("_Outline"));
		Assert.False(lever.info_txt.activeSelf);
		// A lever_box created while light_MilBase is true starts with state_1 set.
		Select_Obj lit = sel("lever_box", null);
		Frames();
		Assert.True(lit.GetComponent<Animator>().GetBool("state_1"));
	}

	[Fact]
	public void PriceTagIsColouredByWhatThePlayerCanPay()
	{
		GameManager gm = Manager();
		gm.cost_water = 10;
		Load_Prefs.eq_water = 2;
		Load_Prefs.res_garbage = 11;
		// The price shown is cost_water plus eq_water, 10 + 2 = 12, so 11 scrap shows red and 12
		// scrap shows green after a frame.
		TextMesh tm = PriceTag(c => c.cost_water = true);
		Assert.Equal("12", tm.text);
		Assert.Equal(Red, tm.color);
		Load_Prefs.res_garbage = 12;
		Frames();
		Assert.Equal(Green, tm.color);
	}

	[Fact]
	public void TrashQuestCompletesAtFiftyOnlyWhileActive()
	{
		Player();
		Manager();
		Load_Prefs.quest_num = 0;
		Load_Prefs.quest[0] = 1;
		Quests(3);
		GameObject entrance = Make("Shelter_Entrance_luk");
		Load_Prefs.res_garbage = 40;
		// No bonus, so 40 + 9 = 49 stays below 50 and the entrance stays Untagged; the next pickup
		// of 1 reaches 50 and completes quest 0.
		Load_Prefs.eq_garbage = 0;
		Trash_Pickup t = Trash();
		t.trashToAdd = 9;
		t.PickUpItem();
		Assert.Equal(1, Load_Prefs.quest[0]);
		Assert.Equal("Untagged", entrance.tag);

		t = Trash();
		t.trashToAdd = 1;
		t.PickUpItem();
		Assert.Equal(2, Load_Prefs.quest[0]);
		Assert.Equal("Usable", entrance.tag);

		// With quest 0 already at 2, a further pickup must not grant the experience again.
		int exp = Load_Prefs.lvl_cur_exp;
		Trash().PickUpItem();
		Assert.Equal(exp, Load_Prefs.lvl_cur_exp);
	}

	[Fact]
	public void LootChanceBounds()
	{
		// Expected drops are 3, 1, 0 and 0: chance 30 gains the kill-loot extras, chance 100 drops
		// just its count of 1, and chance 0 drops nothing with location_spawn set or with count 5.
		Load_Prefs.kill_loot_chance = 100;
		Load_Prefs.kill_loot_add = 3;
		Spawner("a", 30, 1);
		Spawner("b", 100, 1);
		Spawner("c", 0, 1, true);
		Spawner("d", 0, 5);
		// Twelve 0.25 s frames give every spawner time to finish and destroy itself.
		Frames(12, 0.25f);
		Assert.Equal(new[] { 3, 1, 0, 0 }, new[] { "a", "b", "c", "d" }.Select(d => Count(d + "(Clone)")));
		Assert.Equal(0, Count("spawner"));
	}

	[Fact]
	public void EquipmentSupplyRules()
	{
		FPSPlayer player = Player();
		GameManager gm = Manager();
		Equipment food = Equip("eq_food"), med = Equip("eq_medicine"), med2 = Equip("eq_medicine");
		Frames();
		player.status_equipment = true;
		// Hunger 8 with only 3 food: all 3 are spent and hunger falls to 5, so use is capped by
		// stock.
		player.hungerPoints = 8;
		Load_Prefs.res_food = 3;
		food.Outline();
		Assert.Equal(0, Load_Prefs.res_food);
		Assert.Equal(5f, player.hungerPoints);

		// 70 of 100 hit points with 50 medicine: 30 are spent to heal to 100, leaving 20; with
		// only 10, healing stops at 80 and stock hits 0.
		player.hitPoints = 70;
		Load_Prefs.res_medicine = 50;
		med.Outline();
		Assert.Equal(20, Load_Prefs.res_medicine);
		Assert.Equal(100f, player.hitPoints);

		Load_Prefs.res_medicine = 10;
		player.hitPoints = 70;
		med2.Outline();
		Assert.Equal(0, Load_Prefs.res_medicine);
		Assert.Equal(80f, player.hitPoints);
		// Split('>')[3] up to the next '<' is the content of the second colour tag, the amount
		// part of each chat line.
		Assert.Equal(new[] { "  - 3", "  + 30", "  + 10" }, Chat(gm).Select(l => l.Split('>')[3].Split('<')[0]));
	}

	[Fact]
	public void CostPriceRules()
	{
		GameManager gm = Manager();
		gm.cost_radio_transmitter = 20;
		gm.cost_rooms_water = 5;
		gm.cost_rooms_food = 6;
		Load_Prefs.radio_transmitter = 3;
		Load_Prefs.res_garbage = 22;
		Load_Prefs.res_water = 5;
		Load_Prefs.res_food = 5;
		// The radio price is its cost 20 plus the 3 owned, 23, so 22 scrap is red; room prices are
		// just their cost compared with water and food stock, so 5 water pays 5 and 5 food can't
		// pay 6.
		TextMesh radio = PriceTag(c => c.cost_radio_transmitter = true), water = PriceTag(c => c.cost_rooms_water = true), food = PriceTag(c => c.cost_rooms_food = true);
		Assert.Equal(new[] { "23", "5", "6" }, new[] { radio.text, water.text, food.text });
		Assert.Equal(new[] { Red, Green, Red }, new[] { radio.color, water.color, food.color });

		// One frame recolours every tag from the new stock: 23 scrap, 4 water and 6 food flip all
		// three.
		Load_Prefs.res_garbage = 23;
		Load_Prefs.res_water = 4;
		Load_Prefs.res_food = 6;
		Frames();
		Assert.Equal(new[] { Green, Red, Green }, new[] { radio.color, water.color, food.color });
	}
}
