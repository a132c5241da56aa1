/*
 * Tests the weapon shop, the weapon bar, ammo and damage texts, the level-up screen and the level
 * bar. Weapons() from the base class gives eight weapon objects, W(i) looks one up by weaponOrder
 * index, Bar builds the seven-slot bar, Shop builds the shop with seven buy and ammo prices, and
 * LevelUp builds the screen with sixteen buttons. Each test seeds Load_Prefs or PlayerPrefs,
 * drives a public method or a frame, then checks saved values and displayed text. Shop prices in
 * the tests follow one rule: an upgrade costs half the buy price, rounded down, plus the level
 * minus one.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponsAndLevelTests : SceneTest
{
	/// <summary>
	/// Finds "FPS Weapons" by name, so it works only after Weapons() ran. The tests pair
	/// weaponOrder index i with Load_Prefs slot i - 1, so W(3) goes with weapon[2] and the key w_2.
	/// </summary>
	static WeaponBehavior W(int i) => GameObject.Find("FPS Weapons").GetComponent<PlayerWeapons>().weaponOrder[i].GetComponent<WeaponBehavior>();

	static string Txt(GameObject g) => g.GetComponent<Text>().text;

	/// <summary>
	/// Seven Image objects, one per shop or bar slot.
	/// </summary>
	static GameObject[] Images(string name, GameObject parent) => Enumerable.Range(0, 7).Select(i => Make(name + i, parent, typeof(Image))).ToArray();

	/// <summary>
	/// Seven children per array field; markers and no-weapon entries are real Images so their alpha
	/// can be read.
	/// </summary>
	static Cur_Weapons Bar() => Build<Cur_Weapons>("Cur_Weapons", c =>
	{
		c.weapons_marker = Images("marker", c.gameObject);
		c.no_weapon = Images("none", c.gameObject);
	}, 7, typeof(Animator));

	/// <summary>
	/// owned lists weaponOrder indices made owned before the manager and shop wake; scrap seeds
	/// res_garbage.
	/// </summary>
	static UI_Weapons_Table Shop(int scrap, params int[] owned)
	{
		Weapons();
		foreach (int i in owned) W(i).haveWeapon = true;
		Manager();
		Load_Prefs.res_garbage = scrap;
		UI_Weapons_Table shop = Build<UI_Weapons_Table>("Shop", s =>
		{
			// Build already gave these fields plain children without a Text; this replaces each
			// field ending in _Text, plus state_txt, with a Text child.
			foreach (var f in typeof(UI_Weapons_Table).GetFields().Where(f => f.Name.EndsWith("_Text") || f.Name == "state_txt"))
				f.SetValue(s, Make(f.Name, s.gameObject, typeof(Text)));
			s.Status_back = Make("Status_back", s.gameObject, typeof(Image));
			s.status_panel = Images("status", s.gameObject);
			// Slot 2, the pistol, costs 25 to buy and 3 per round; its first upgrade is 25 / 2 + 1
			// - 1 = 12.
			s.cost_buy = new[] { 10, 20, 25, 40, 50, 60, 70 };
			s.cost_ammo = new[] { 1, 2, 3, 4, 5, 6, 7 };
			s.yes = new Color(0, 1, 0);
			s.no = new Color(1, 0, 0);
		}, 7);
		Frames();
		return shop;
	}

	/// <summary>
	/// get_res 3 is the supply grant per click; the 16 fills the buttons array.
	/// </summary>
	static LevelUp_manager LevelUp() => Build<LevelUp_manager>("LevelUp", l => l.get_res = 3, 16);

	[Fact]
	public void ShopSellsUpgradesAndStocksAWeapon()
	{
		// Quest 4 at 1 should be completed by the first purchase.
		Load_Prefs.quest[4] = 1;
		Quests(3);
		Cur_Weapons bar = Bar();
		UI_Weapons_Table shop = Shop(100);
		GameObject pistol = Make("pistol");
		// Position_Frame moves the frame to the button's x and zeroes y, (50, 7) to (50, 0); a
		// button named pistol selects slot 2 and opens its buy panel at 25.
		pistol.transform.localPosition = new Vector3(50, 7, 0);
		shop.Position_Frame(pistol);
		Assert.Equal(new Vector3(50, 0, 0), shop.frame.transform.localPosition);
		Assert.True(shop.panel_buy.activeSelf && shop.preview_img[2].activeSelf);
		Assert.Equal("25", Txt(shop.cost_buy_Text));

		// Buying owns W(3), spends 100 - 25 = 75, saves w_2 as level 1, lights bar slot 2 and
		// switches to the upgrade panel priced 12.
		shop.Buy_Weapon();
		Assert.True(W(3).haveWeapon);
		Assert.Equal(2, Load_Prefs.quest[4]);
		Assert.Equal((1, 75), (PlayerPrefs.GetInt("w_2"), PlayerPrefs.GetInt("res_garbage")));
		Assert.True(bar.weapons_marker[2].activeSelf);
		Assert.False(shop.panel_buy.activeSelf);
		Assert.True(shop.panel_upgrade.activeSelf);
		Assert.Equal("12", Txt(shop.cost_weapon_up_Text));

		// With the pistol held, 10 rounds cost 10 × 3 = 30 and the upgrade 12: 75 - 30 - 12 = 33.
		W(3).GetComponentInParent<PlayerWeapons>().currentWeapon = 3;
		shop.Buy_Ammo(10);
		shop.Upgrade_Weapon();
		Assert.Equal(33, Load_Prefs.res_garbage);
		// Buy_Ammo_color only prices 20 rounds, 20 × 3 = 60, in the no colour since 33 scrap can't
		// pay.
		shop.Buy_Ammo_color(20);
		Assert.Equal("60", Txt(shop.cost_ammo_Text));
		Assert.Equal(shop.no, shop.cost_ammo_Text.GetComponent<Text>().color);

		// Re-enabling refreshes the panel: 10 rounds bought, upgrade at level 2 costs 12 + 1 = 13,
		// ammo 3 per round.
		shop.gameObject.SetActive(false);
		shop.gameObject.SetActive(true);
		Assert.Equal(new[] { "damage: 1", "ammo: 10", "13", "3" }, new[] { shop.damage_num_Text, shop.ammo_upg_Text, shop.cost_weapon_up_Text, shop.cost_ammo_Text }.Select(Txt));
	}

	[Fact]
	public void SavedWeaponsComeBackOwnedWithTheirUpgradedDamage()
	{
		// Levels stored before a second Host.Boot come back as owned weapons: the pistol at level
		// 3, the grenade at level 2.
		PlayerPrefs.SetInt("w_2", 3);
		PlayerPrefs.SetInt("w_6", 2);
		Host.Boot();
		UI_Weapons_Table shop = Shop(0);
		// Reports "for sale" when the buy panel opens, so the unsaved bow yields that instead of a
		// damage text.
		string Damage(string button)
		{
			shop.Position_Frame(Make(button));
			return shop.panel_buy.activeSelf ? "for sale" : Txt(shop.damage_num_Text);
		}
		Assert.Equal(new[] { "damage : 2", "damage : 5", "for sale" }, new[] { "pistol", "Grenade", "bow" }.Select(Damage));
	}

	[Fact]
	public void WeaponBarMarksOwnedWeaponsTheCurrentOneAndTheirStatus()
	{
		PlayerWeapons weapons = Weapons();
		Cur_Weapons bar = Bar();
		// Three status badges per marker, so the lit level badge can be read by name.
		foreach (GameObject m in bar.weapons_marker)
			foreach (string s in new[] { "status_1", "status_2", "status_3" }) Make(s, m, typeof(Image));
		// Weapons 1 to 3 owned with levels 5, 10 and 15 in slots 0 to 2; current weapon 2 is bar
		// slot 1.
		for (int i = 1; i <= 3; i++)
		{
			W(i).haveWeapon = true;
			Load_Prefs.weapon[i - 1] = 5 * i;
		}
		weapons.currentWeapon = 2;
		Load_Prefs.eq_weapons = 1;
		string[] Lit(int i) => bar.weapons_marker[i].transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

		// Expected: markers on for owned slots only, the empty fourth slot's no-weapon image at
		// alpha 0.1 and the current slot scaled 1.2.
		Frames();
		Assert.True(bar.GetComponent<Animator>().GetBool("anim"));
		Assert.Equal(new[] { true, true, true, false }, bar.weapons_marker.Take(4).Select(m => m.activeSelf));
		Assert.Equal(0.1f, bar.no_weapon[3].GetComponent<Image>().canvasRenderer.GetAlpha());
		Assert.Equal(new[] { 1f, 1.2f, 1f }, bar.weapons_marker.Take(3).Select(m => m.transform.localScale.x));
		Assert.Equal(new[] { 0.5f, 1f }, new[] { 0, 1 }.Select(i => bar.weapons_marker[i].transform.Cast<Transform>().First().GetComponent<Image>().canvasRenderer.GetAlpha()));
		// status_weapon copies the levels; level 15 lights only status_3.
		Assert.Equal(new[] { 5, 10, 15, 0, 0, 0, 0 }, Load_Prefs.status_weapon);
		Assert.Equal(new[] { "status_3" }, Lit(2));

		// Raising slot 0 to level 10 and calling Update_Status_Weapon lights status_2 there, and
		// the current slot keeps its 1.2 scale.
		Load_Prefs.weapon[0] = 10;
		bar.Update_Status_Weapon();
		Assert.Equal(10, Load_Prefs.status_weapon[0]);
		Assert.Equal(new[] { "status_2" }, Lit(0));
		Assert.Equal(1.2f, bar.weapons_marker[1].transform.localScale.x);
	}

	[Fact]
	public void AmmoCounterLoadsShowsAndSavesEveryChange()
	{
		Weapons().currentWeapon = 3;
		// Ammo slot 2 (40 reserve, 8 loaded) belongs to W(3), slot 1 (20, 5) to W(2).
		for (int i = 2; i <= 3; i++) W(i).haveWeapon = W(i).doReload = true;
		Load_Prefs.ammo[2] = 40;
		Load_Prefs.ammo_left[2] = 8;
		Load_Prefs.ammo[1] = 20;
		Load_Prefs.ammo_left[1] = 5;
		AmmoText gui = Add<AmmoText>("AmmoText");
		// Counter for weapon num n, linked to the shared AmmoText in setup.
		TextMeshProUGUI Counter(int n) => Build<Ammo_text_new>("ammo " + n, a =>
		{
			a.num_weapon = n;
			a.ammo_text = gui.gameObject;
		}, 4, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
		TextMeshProUGUI pistol = Counter(3), bow = Counter(2);
		WeaponBehavior p = W(3);
		// Waking the counter loads the saved ammo into the weapon.
		Assert.Equal((40, 8), (p.ammo, p.bulletsLeft));

		// Shows loaded/reserve and saves loaded under w_a_l_2 on the next frame.
		p.bulletsLeft = 7;
		gui.ammoGui = 7;
		gui.ammoGui2 = 40;
		gui.showMags = true;
		Frames();
		Assert.Equal("7/40", pistol.text);
		Assert.Equal(7, PlayerPrefs.GetInt("w_a_l_2"));

		// Update_Ammo after raising reserve to 50 saves w_a_2, while the bow counter keeps its own
		// 5/20.
		p.ammo = 50;
		pistol.GetComponent<Ammo_text_new>().Update_Ammo();
		Assert.Equal("7/50", pistol.text);
		Assert.Equal(50, PlayerPrefs.GetInt("w_a_2"));
		Assert.Equal("5/20", bow.text);
	}

	[Fact]
	public void DamageNumbersAreColouredAgainstWeaponDamagePlusStatus()
	{
		// The reference is weapon damage 10 plus status 5 = 15: a hit of 15 gets d_color1, 14 gets
		// d_color3, an explosion gets d_color2; all take alpha_text 0.5.
		Weapons().currentWeapon = 3;
		W(3).damage = 10;
		Load_Prefs.status_weapon[2] = 5;
		Color Hit(int damage, bool explosion = false)
		{
			Damage_Text d = Build<Damage_Text>("damage", t =>
			{
				t.damage = damage;
				t.explosion = explosion;
				t.alpha_text = 0.5f;
				t.d_color1 = new Color(0, 1, 0);
				t.d_color2 = new Color(1, 0, 0);
				t.d_color3 = new Color(0, 0, 1);
				t.damage_text = Make("mesh", t.gameObject, typeof(TextMesh));
				t.damage_text_pro = Make("pro", t.gameObject, typeof(TextMeshProUGUI));
			});
			Frames();
			Assert.Equal("" + damage, d.damage_text.GetComponent<TextMesh>().text);
			return d.damage_text_pro.GetComponent<TMP_Text>().color;
		}
		Assert.Equal(new Color(0, 1, 0, 0.5f), Hit(15));
		Assert.Equal(new Color(0, 0, 1, 0.5f), Hit(14));
		Assert.Equal(new Color(1, 0, 0, 0.5f), Hit(15, true));
	}

	[Fact]
	public void LevelUpScreenSpendsPointsOnSuppliesMaximumsAndUpgrades()
	{
		FPSPlayer player = Player();
		GameManager gm = Manager();
		// 20 points to spend; eq_medicine 2 is the medicine bonus.
		Load_Prefs.lvl_point_exp = 20;
		Load_Prefs.eq_medicine = 2;
		LevelUp_manager l = LevelUp();

		// Each supply click grants get_res 3 plus its bonus: medicine 3 + 2 = 5, the others 3,
		// each with a chat line.
		l.med_res();
		l.water_res();
		l.food_res();
		l.junk_res();
		Assert.Equal(new[] { 5, 3, 3, 3 }, new[] { Load_Prefs.res_medicine, Load_Prefs.res_water, Load_Prefs.res_food, Load_Prefs.res_garbage });
		Assert.Equal("3", gm.res_garbage_Text.text);
		Assert.Equal(4, Chat(gm).Length);
		Assert.Equal("<color=#E74C3CFF>Medicines</color><color=#ECF0F1FF>  + 3</color><color=#3498DBFF> (+2)</color>", Chat(gm)[0]);

		// After one click each: 110 hit points, 120 thirst and hunger, 3.5 s sprint stamina shown
		// as "3.5s".
		l.maximumHitPoints();
		l.maxThirstPoints();
		l.maxHungerPoints();
		l.maxStamina();
		Assert.Equal(new[] { 110f, 120f, 120f, 3.5f }, new[] { player.maximumHitPoints, player.maxThirstPoints, player.maxHungerPoints, player.FPSWalkerComponent.staminaForSprint });
		Assert.Equal("3.5s", l.Stamina_TMP.text);

		// The totals fit one point per call: 20 - 16 calls leaves 4, saved with the loot chance.
		l.Surv_time();
		l.Surv_add_res();
		l.Surv_healing();
		l.Surv_lvl();
		l.Loot_chance();
		l.Loot_add();
		l.Head_dmg();
		l.Second_chance();
		Assert.Equal(new[] { 9, 10, 1, 2, 60, 2, 6, 1, 4 }, new[] { Load_Prefs.surv_time_order, Load_Prefs.surv_res_order, Load_Prefs.surv_heal, Load_Prefs.surv_level,
			Load_Prefs.kill_loot_chance, Load_Prefs.kill_loot_add, Load_Prefs.head_dmg_add, Load_Prefs.second_chance, Load_Prefs.lvl_point_exp });
		Assert.Equal((60, 4), (PlayerPrefs.GetInt("kill_loot_chance"), PlayerPrefs.GetInt("lvl_point_exp")));
		Assert.Equal(new[] { "survival points: 4", "9m", "60%", "x6" }, new[] { l.survival_points_TMP, l.Surv_time_TMP, l.Loot_chance_TMP, l.Head_dmg_TMP }.Select(t => t.text));
		Assert.True(l.Healing_ring.activeSelf && l.Second_chance_green_ring.activeSelf);

		// This host lets the test set the mouse; the hint box is expected 30 units left of it,
		// (100, 50) to (70, 50).
		Input.mousePosition = new Vector3(100, 50, 0);
		l.hint_on(3);
		Frames();
		Assert.Equal("hint 3", l.hint_TMP.text);
		Assert.Equal(new Vector3(70, 50, 0), l.hint_back_img.transform.position);
		l.hint_off();
		Assert.False(l.hint_back_img.activeSelf);
	}

	[Fact]
	public void LevelBarLevelsUpShowsTheClockAndTheLeaderOrders()
	{
		GameManager gm = Manager();
		Add<EnviroSky>("Enviro Sky");
		// Survivor 1 with order 5 and healing unlocked, so the order and healing icons show.
		Load_Prefs.survivors[1, 0] = 1;
		Load_Prefs.survivors[1, 5] = 5;
		Load_Prefs.surv_heal = 1;
		Load_Prefs.lvl = 1;
		Load_Prefs.lvl_cur_exp = 160;
		LevelText t = Build<LevelText>("LevelText", l =>
		{
			l.Move_to_UI = Make("move", l.gameObject, typeof(Image));
			l.Folow_me_UI = Make("follow", l.gameObject, typeof(Image));
		});

		// Level 1 needs 150: 160 - 150 leaves 10 at level 2 with one point, and the bar shows 10 /
		// 200 = 0.05.
		Frames();
		Assert.Equal((2, 10, 1), (Load_Prefs.lvl, Load_Prefs.lvl_cur_exp, Load_Prefs.lvl_point_exp));
		Assert.Equal("<color=#808080FF>new level</color><color=#ECF0F1FF> 2</color><color=#808080FF>!</color>", Chat(gm).Single());
		Assert.Equal(("2", "200", 0.05f), (t.text_pro.text, t.text_pro_max.text, t.lvl_bar.fillAmount));
		Assert.Equal("day: 1  time: 07:00", t.Days_TMP.text);
		Assert.True(t.Move_to_UI.activeSelf && t.Folow_me_UI.activeSelf && t.Healing_UI.activeSelf);
		Assert.Equal(0.3f, t.Move_to_UI.transform.localScale.x);

		// With Move_to_order set, the move icon grows from 0.3 to 0.4 and dims to alpha 150.
		LevelText.Move_to_order = true;
		Frames();
		Assert.True(t.text_pro_Tab.activeSelf);
		Assert.Equal((0.4f, 0.3f), (t.Move_to_UI.transform.localScale.x, t.Folow_me_UI.transform.localScale.x));
		Assert.Equal(new Color32(255, 255, 255, 150), (Color32)t.Move_to_UI.GetComponent<Image>().color);
	}

	[Fact]
	public void AmmoPurchasesStopAt999AndClampTheReserve()
	{
		// 30 loaded and 960 reserve: 20 rounds at 3 cost 60 (1000 to 940), and reserve is clamped
		// so loaded plus reserve is 999, giving 969.
		UI_Weapons_Table shop = Shop(1000, 3);
		shop.Position_Frame(Make("pistol"));
		WeaponBehavior p = W(3);
		p.bulletsLeft = 30;
		p.ammo = 960;
		shop.Buy_Ammo(20);
		Assert.Equal((969, 940), (p.ammo, Load_Prefs.res_garbage));
		// At 999 in total a further round is refused without charge.
		shop.Buy_Ammo(1);
		Assert.Equal((969, 940), (p.ammo, Load_Prefs.res_garbage));
		// A reserve already over the cap, 980 + 30, is left as it is and costs nothing.
		p.ammo = 980;
		shop.Buy_Ammo(1);
		Assert.Equal((980, 940), (p.ammo, Load_Prefs.res_garbage));
	}

	[Fact]
	public void UpgradeCostsHalfTheBuyPricePlusLevelMinusOneAndNeedsTheScrap()
	{
		// Level 3 pistol: 25 / 2 + 3 - 1 = 14; 28 scrap pays once, leaving 14.
		Load_Prefs.weapon[2] = 3;
		UI_Weapons_Table shop = Shop(28, 3);
		shop.Position_Frame(Make("pistol"));
		Assert.Equal("14", Txt(shop.cost_weapon_up_Text));
		// The next price, 15, shows in the no colour and is refused; w_2 stays saved as 4.
		shop.Upgrade_Weapon();
		Assert.Equal((14, 4), (Load_Prefs.res_garbage, Load_Prefs.weapon[2]));
		Assert.Equal("15", Txt(shop.cost_weapon_up_Text));
		Assert.Equal(shop.no, shop.cost_weapon_up_Text.GetComponent<Text>().color);
		shop.Upgrade_Weapon();
		Assert.Equal((14, 4, 4), (Load_Prefs.res_garbage, Load_Prefs.weapon[2], PlayerPrefs.GetInt("w_2")));
	}

	[Fact]
	public void UpgradeWithNoWeaponHeldRunsToTheEnd()
	{
		// Nothing is held or owned, yet the upgrade runs: 40 / 2 + 4 - 1 = 23 spent (100 to 77),
		// level 5, damage 12 to 13, status 5, badge and panel lit, next price 24.
		Load_Prefs.weapon[2] = 4;
		GameObject badge = Make("status_1", Bar().weapons_marker[2], typeof(Image));
		UI_Weapons_Table shop = Shop(100);
		shop.cost_buy[2] = 40;
		W(3).damage = 12;
		shop.Position_Frame(Make("pistol"));
		shop.Upgrade_Weapon();
		Assert.Equal((77, 5, 13f, 5), (Load_Prefs.res_garbage, Load_Prefs.weapon[2], W(3).damage, Load_Prefs.status_weapon[2]));
		Assert.True(badge.activeSelf && shop.status_panel[2].activeSelf);
		Assert.Equal("24", Txt(shop.cost_weapon_up_Text));
	}

	[Fact]
	public void SurplusExperienceRaisesOneLevelPerFrameAndKeepsTheRest()
	{
		Add<EnviroSky>("Enviro Sky");
		// 400 at level 1: the first frame takes 150 (level 2, 250 left).
		Load_Prefs.lvl = 1;
		Load_Prefs.lvl_cur_exp = 400;
		LevelText t = Build<LevelText>("LevelText");
		// One level per frame: the next frames take 200 (level 3, 50 left, two points in all) and
		// the bar shows 50 / 250 = 0.2.
		Frames();
		Assert.Equal((2, 250), (Load_Prefs.lvl, Load_Prefs.lvl_cur_exp));
		Frames(2);
		Assert.Equal((3, 50, 2), (Load_Prefs.lvl, Load_Prefs.lvl_cur_exp, Load_Prefs.lvl_point_exp));
		Assert.Equal(("3", "250", 0.2f), (t.text_pro.text, t.text_pro_max.text, t.lvl_bar.fillAmount));
	}

	[Fact]
	public void LevelUpUpgradesStopAtTheirCapsAndButtonsLock()
	{
		Player();
		Manager();
		Load_Prefs.lvl_point_exp = 16;
		// Each value starts one step from its cap, so the second loop finds all seven upgrades
		// capped; 16 - 14 calls leaves 2, so capped calls still use a point.
		Load_Prefs.surv_time_order = 6;
		Load_Prefs.surv_res_order = 45;
		Load_Prefs.kill_loot_chance = 85;
		Load_Prefs.kill_loot_add = 2;
		Load_Prefs.head_dmg_add = 9;
		LevelUp_manager l = LevelUp();
		for (int i = 0; i < 2; i++)
		{
			l.Surv_time();
			l.Surv_add_res();
			l.Surv_healing();
			l.Loot_chance();
			l.Loot_add();
			l.Head_dmg();
			l.Second_chance();
		}
		Assert.Equal(new[] { 5, 50, 1, 90, 3, 10, 1, 2 }, new[] { Load_Prefs.surv_time_order, Load_Prefs.surv_res_order, Load_Prefs.surv_heal,
			Load_Prefs.kill_loot_chance, Load_Prefs.kill_loot_add, Load_Prefs.head_dmg_add, Load_Prefs.second_chance, Load_Prefs.lvl_point_exp });
		// The seven capped upgrades lock their buttons; buttons 0 to 7 and 11 stay clickable.
		Assert.Equal(Enumerable.Range(0, 16).Select(i => i < 8 || i == 11), l.buttons.Select(b => b.interactable));

		// Three medicine clicks with 2 points stop at 0, saved, and then every button locks.
		for (int i = 0; i < 3; i++) l.med_res();
		Assert.Equal((0, 0), (Load_Prefs.lvl_point_exp, PlayerPrefs.GetInt("lvl_point_exp")));
		Assert.All(l.buttons, b => Assert.False(b.interactable));
	}
}
