/*
 * Covers survivor orders, survivor and zombie appearance, health bars, localized labels, lab
 * doors, the defence sphere, camera shakes, breakable groups, particles, the Steam achievement
 * call, the leaderboard button, a zombie hit and small scene helpers. The short helpers read TMP
 * text, animators and active children, and Door builds a Lab_Door with an Animator. Doors are
 * driven by sending trigger messages with the player's collider, and timers by frames of chosen
 * length, so each expected value follows from the summed frame time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using TMPro;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
	static string Tmp(GameObject g) => g.GetComponent<TMP_Text>().text;
	static Animator A(Component c) => c.GetComponent<Animator>();
	static GameObject TmpChild(string name, Component parent) => Make(name, parent.gameObject, typeof(TextMeshProUGUI));
	/// <summary>
	/// The tests read the door's open, close and error bools from this Animator.
	/// </summary>
	static Lab_Door Door(string name, Action<Lab_Door> setup) => Build(name, setup, 4, typeof(Animator));
	/// <summary>
	/// Names of active direct children, used to see which body part variants are switched on.
	/// </summary>
	static string[] Shown(Component c) => c.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

	[Fact]
	public void SurvivorOrderIsSavedAndCountsDown()
	{
		// surv_time_order 5 makes an order last 5 × 60 = 300 s.
		Load_Prefs.survivors[1, 0] = 1;
		Load_Prefs.surv_time_order = 5;
		Orders o = Build<Orders>("Orders", x =>
		{
			x.NPC_num = 1;
			x.mission_txt = Enumerable.Range(0, 4).Select(i => TmpChild("m" + i, x)).ToArray();
		});
		Frames();
		Assert.True(o.order_list_1.activeSelf);

		// Mission(2) stores the order in column 5 and the seconds left in column 6, saved as
		// survivors_1_5 and _6 and mirrored in s_mission[1].
		o.Mission(2);
		Assert.Equal(new[] { 2, 300 }, new[] { Load_Prefs.survivors[1, 5], Load_Prefs.survivors[1, 6] });
		Assert.Equal(new[] { 2, 300 }, new[] { PlayerPrefs.GetInt("survivors_1_5"), PlayerPrefs.GetInt("survivors_1_6") });
		Assert.Equal(300, GameManager.s_mission[1]);

		// While an order runs the list hides and only text 1 (order 2 minus one) shows; 125 s
		// reads 2:05.
		Load_Prefs.survivors[1, 6] = 125;
		Frames();
		Assert.False(o.order_list_1.activeSelf);
		Assert.Equal(new[] { false, true, false, false }, o.mission_txt.Select(m => m.activeSelf));
		Assert.Equal("2:05", Tmp(o.mission_txt[1]));
	}

	[Fact]
	public void EachOrderRunsDownOnItsOwnAndEnds()
	{
		Manager();
		// One minute per order: the first runs 20 s + 41 s = 61 s and ends, clearing its columns
		// and keys and showing the list again; the second has run 41 s, so 19 s remain, shown as
		// 0:19.
		Load_Prefs.surv_time_order = 1;
		Orders Survivor(int n) => Build<Orders>("Orders " + n, x =>
		{
			Load_Prefs.survivors[n, 0] = 1;
			x.NPC_num = n;
			x.mission_txt = Enumerable.Range(0, 4).Select(i => TmpChild("m" + i, x)).ToArray();
		});
		Orders first = Survivor(0), second = Survivor(1);
		Survivor(2);
		Frames();
		first.Mission(2);
		// 40 frames of 0.5 s, 20 s, before the second order starts.
		Frames(40, 0.5f);
		second.Mission(3);
		Frames(82, 0.5f);
		Assert.Equal(new[] { 0, 19, 0, 0 }, GameManager.s_mission);
		Assert.Equal(new[] { 0, 0, 3, 19, 0, 0 }, new[] { 0, 1, 2 }.SelectMany(n => new[] { Load_Prefs.survivors[n, 5], Load_Prefs.survivors[n, 6] }));
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("survivors_0_5"), PlayerPrefs.GetInt("survivors_0_6")));
		Assert.True(first.order_list_1.activeSelf);
		Assert.Equal("0:19", Tmp(second.mission_txt[2]));
	}

	[Fact]
	public void ZombieLookIsRandomAndRescuedSurvivorIsSavedDressedAndLevelsUp()
	{
		Add<EnviroSky>("Enviro Sky");
		// New_GoodNPC records this survivor level in column 4.
		Load_Prefs.surv_level = 3;
		Random_zombie zombie = Build<Random_zombie>("Zombie");
		Random_zombie s = Build<Random_zombie>("Survivor", z => { z.isSurvival = true; z.survivor_num = 2; }, 4, typeof(CharacterDamage), typeof(NPCAttack));
		s.New_GoodNPC(2);
		Assert.Equal(new[] { 1, 3, 0, 0, 1860 }, new[] { 0, 4, 5, 6, 7 }.Select(i => Load_Prefs.survivors[2, i]));
		Assert.Equal(Load_Prefs.survivors[2, 8], PlayerPrefs.GetInt("survivors_2_8"));

		Frames();
		// The zombie shows one variant each of body, head and legs, suffixed 0 to 3.
		Assert.Equal(new[] { "Body_parts", "Head_parts", "Legs_parts" }, Shown(zombie).Select(n => n.TrimEnd('0', '1', '2', '3')));
		// Survivor parts are named with sex 1 as m and 2 as f, and the variants stored in columns
		// 1 to 3.
		string sex = new[] { "", "m", "f" }[Load_Prefs.survivors[2, 8]];
		Assert.Equal(new[] { "Body", "Head", "Legs" }.Select((p, i) => p + "_parts_s_" + sex + Load_Prefs.survivors[2, i + 1]), Shown(s));
		Assert.False(s.levelUP);

		// Raising the stored level to 4 sets levelUP on the next frame, with 130 hit points and
		// damage 8.
		Load_Prefs.survivors[2, 4] = 4;
		Frames();
		Assert.True(s.levelUP);
		Assert.Equal(130f, s.GetComponent<CharacterDamage>().hitPoints);
		Assert.Equal(8f, s.GetComponent<NPCAttack>().damage);
	}

	[Fact]
	public void HealthBarFollowsHitPointsAndShowsLevel()
	{
		Load_Prefs.global_lvl_infected = 4;
		Load_Prefs.survivors[1, 4] = 6;
		Random_zombie survivor = Build<Random_zombie>("Survivor", z => { z.isSurvival = true; z.survivor_num = 1; }, 4, typeof(CharacterDamage));
		CharacterDamage hp = survivor.GetComponent<CharacterDamage>();
		hp.hitPoints = 120;
		// The named quest zombie is expected at 950 hit points once the bars wake.
		CharacterDamage quest = Add<CharacterDamage>("Zombie_New_quest_8");
		Func<GameObject, bool, Health_Bar_Enemy> bar = (enemy, good) => Build<Health_Bar_Enemy>("Bar", b =>
		{
			b.enemy = enemy;
			b.GoodNPC = good;
			b.num_GoodNPC = 1;
			b.health_text_pro = TmpChild("hp", b);
			b.glob_lvl_text_pro = TmpChild("lvl", b);
		});
		Health_Bar_Enemy good = bar(survivor.gameObject, true), zombie = bar(quest.gameObject, false);
		// The zombie bar shows its hit points and infection level 4; the survivor bar shows 120
		// and its own level 6.
		Frames();
		Assert.Equal(950f, quest.hitPoints);
		Assert.Equal(Vector3.one, zombie.pivot_health.transform.localScale);
		Assert.Equal(new[] { "950", "4", "120", "6" }, new[] { zombie.health_text_pro, zombie.glob_lvl_text_pro, good.health_text_pro, good.glob_lvl_text_pro }.Select(Tmp));

		// Width is hit points over the 120 seen at start; the text rounds 29.6 to 30.
		hp.hitPoints = 29.6f;
		Frames();
		Assert.Equal(new Vector3(29.6f / 120, 1, 1), good.pivot_health.transform.localScale);
		Assert.Equal("30", Tmp(good.health_text_pro));

		// At 0 hit points the survivor bar destroys itself while the zombie bar stays.
		hp.hitPoints = 0;
		Frames();
		Assert.True(good == null);
		Assert.True(zombie);
	}

	[Fact]
	public void LabelsAreLocalizedCongratulateWithPlaytimeAndCountDown()
	{
		// Phrase q19 is shown as is, in normal_color gray (red 0.5).
		Text_Localization mesh = Build<Text_Localization>("Label", t => { t.Phrase = "q19"; t.normal_color = Color.gray; }, 4, typeof(TextMesh));
		Add<EnviroSky>("Enviro Sky");
		Frames(1, 150f);
		Text_Localization congrats = Build<Text_Localization>("Congrats", t => { t.Phrase = "win"; t.TextMeshPro = true; t.Congratulation_txt_TMP = true; }, 4, typeof(TextMeshProUGUI));
		Text_Localization count = Build<Text_Localization>("Count", t => { t.Phrase = ""; t.TextMeshPro = true; t.UI_Last_time = true; t.time_UI_Last_time = 3; }, 4, typeof(TextMeshProUGUI));
		// The countdown from 3 s shows 2 after 0.5 s (2.5 left).
		Frames(1, 0.5f);
		Assert.Equal("q19", mesh.GetComponent<TextMesh>().text);
		Assert.Equal(0.5f, mesh.GetComponent<TextMesh>().color.r);
		Assert.Equal("win1d 9h 30m", Tmp(congrats.gameObject));
		Assert.Equal(new[] { 1, 9, 30 }, Load_Prefs.game_time);
		Assert.Equal("2", Tmp(count.gameObject));
		// 0.5 s left shows 0; one second later the time is over and the text is empty.
		Frames(1, 2f);
		Assert.Equal("0", Tmp(count.gameObject));
		Frames(1, 1f);
		Assert.Equal("", Tmp(count.gameObject));
	}

	[Fact]
	public void LabDoorsOpenByCardAndByQuest13()
	{
		Manager();
		Collider player = Player().GetComponent<Collider>();
		// A green door opens on OnTriggerStay because the card object Build gave the manager
		// starts active.
		Lab_Door green = Door("Lab_Door", d => d.green_door = true);
		Lab_Door plain = Door("Lab_Door_exit", d => d.lamp = Add<Animator>("lamp"));
		Load_Prefs.quest[13] = 1;
		Frames();
		Assert.False(A(plain).GetBool("open"));
		green.SendMessage("OnTriggerStay", player);
		Assert.True(A(green).GetBool("open"));

		// Once quest 13 reaches 2 the plain door opens itself with its lamp on, and stays open
		// when the player leaves.
		Load_Prefs.quest[13] = 2;
		Frames();
		Assert.True(A(plain).GetBool("open"));
		Assert.True(plain.lamp.GetBool("on"));
		plain.SendMessage("OnTriggerExit", player);
		Assert.True(A(plain).GetBool("open"));
	}

	[Fact]
	public void KeycardDoorsRefuseWithoutTheirCardAndRedNeedsQuest13AtOne()
	{
		GameManager gm = Manager();
		Collider player = Player().GetComponent<Collider>();
		Lab_Door[] doors = { Door("g", d => d.green_door = true), Door("b", d => d.blue_door = true), Door("r", d => d.red_door = true) };
		Func<string, bool[]> state = p => doors.Select(d => A(d).GetBool(p)).ToArray();
		Action stay = () => { foreach (Lab_Door d in doors) d.SendMessage("OnTriggerStay", player); };
		// Without the green and blue cards all three refuse and flag error; leaving clears only
		// that door's error.
		Load_Prefs.quest[13] = 2;
		gm.card_green.SetActive(false);
		gm.card_blue.SetActive(false);
		Frames();
		stay();
		Assert.Equal(new[] { false, false, false }, state("open"));
		Assert.Equal(new[] { true, true, true }, state("error"));
		doors[0].SendMessage("OnTriggerExit", player);
		Assert.Equal(new[] { false, true, true }, state("error"));

		// At quest 13 = 1 the green and blue doors open with their cards; red errors until its
		// card is active.
		Load_Prefs.quest[13] = 1;
		gm.card_green.SetActive(true);
		gm.card_blue.SetActive(true);
		gm.card_red.SetActive(false);
		stay();
		Assert.Equal(new[] { true, true, false }, state("open"));
		Assert.Equal(new[] { false, false, true }, state("error"));
		gm.card_red.SetActive(true);
		stay();
		Assert.Equal(new[] { true, true, true }, state("open"));

		// Leaving an open keycard door closes it.
		doors[0].SendMessage("OnTriggerExit", player);
		Assert.Equal(new[] { false, true }, new[] { A(doors[0]).GetBool("open"), A(doors[0]).GetBool("close") });
	}

	[Fact]
	public void DefenceSphereGoesDownOnAHitRechargesAndShakesAtTheEnd()
	{
		CameraShake camera = Add<CameraShake>("Camera");
		// rec_time 2: after deactivate the sphere is still down at 1.5 s and up again at 2 s.
		Defence_Sphere sphere = Build<Defence_Sphere>("Sphere", d => d.rec_time = 2, 4, typeof(Animator));
		Frames();
		Assert.True(A(sphere).GetBool("activate"));
		sphere.deactivate();
		Frames(3, 0.5f);
		Assert.Equal(new[] { false, true }, new[] { A(sphere).GetBool("activate"), A(sphere).GetBool("deactivate") });
		Frames(1, 0.5f);
		Assert.Equal(new[] { true, false }, new[] { A(sphere).GetBool("activate"), A(sphere).GetBool("deactivate") });

		// fin lowers the sphere, sets fin and shakes the camera within three frames.
		sphere.fin();
		Assert.Equal(new[] { false, true, true }, new[] { "activate", "deactivate", "fin" }.Select(A(sphere).GetBool));
		Frames(3);
		Assert.NotEqual(Vector3.zero, camera.transform.position);
	}

	[Fact]
	public void DefenceSphereIgnoresHitsWhileRechargingAndStaysDownWithoutItsAnomaly()
	{
		Defence_Sphere sphere = Build<Defence_Sphere>("Sphere", d => d.rec_time = 2, 4, typeof(Animator));
		Frames();
		// A second hit 1 s into the 2 s recharge is ignored: the sphere is back 2 s after the
		// first.
		sphere.deactivate();
		Frames(2, 0.5f);
		sphere.deactivate();
		Frames(2, 0.5f);
		Assert.True(A(sphere).GetBool("activate"));

		// With anomaly_main inactive it stays down past 3 s, and rises the frame after it is
		// re-enabled.
		sphere.anomaly_main.SetActive(false);
		Frames(6, 0.5f);
		Assert.Equal(new[] { false, true }, new[] { A(sphere).GetBool("activate"), A(sphere).GetBool("deactivate") });
		sphere.anomaly_main.SetActive(true);
		Frames();
		Assert.True(A(sphere).GetBool("activate"));
	}

	[Fact]
	public void CameraShakesForItsDurationAndTheZoneShakesAtRandomTimes()
	{
		CameraShake camera = Add<CameraShake>("Camera");
		// Shake for 2 s with 0.1 s frames: moving at 0.5 s, back at zero by 2.2 s and still
		// afterwards.
		CameraShake.Shake(2f, 0.1f);
		Frames(5);
		Assert.NotEqual(Vector3.zero, camera.transform.position);
		Frames(17);
		Vector3 stopped = camera.transform.position;
		Assert.Equal(Vector3.zero, stopped);
		Frames(5);
		Assert.Equal(stopped, camera.transform.position);

		// Fixed seed; the first wait is drawn in 1..3 s and already 0.5 s spent, so 0.5..2.5, and
		// 3 s more passes any draw.
		UnityEngine.Random.InitState(1);
		CameraShake_zone zone = Build<CameraShake_zone>("Zone", z => { z.time_min = 1; z.time_max = 3; });
		Frames(1, 0.5f);
		Assert.InRange(zone.time_to_shake, 0.5f, 2.5f);
		Assert.Equal(Vector3.zero, camera.transform.position);
		Frames(30);
		Assert.NotEqual(Vector3.zero, camera.transform.position);
	}

	[Fact]
	public void BreakableGroupIsReleasedTogether()
	{
		// Pieces start kinematic; Activate_Destroy(1) releases group 1 pieces, including an
		// inactive one and one deactivated before its first frame, but not group 2.
		Breakable_group[] pieces = new[] { 1, 1, 2 }.Select(g => Build<Breakable_group>("piece", b => b.group_num = g, 4, typeof(Rigidbody))).ToArray();
		Rigidbody unstarted = Build<Breakable_group>("unstarted piece", b => b.group_num = 1, 4, typeof(Rigidbody)).GetComponent<Rigidbody>();
		unstarted.isKinematic = true;
		unstarted.gameObject.SetActive(false);
		Frames();
		Assert.All(pieces, p => Assert.True(p.GetComponent<Rigidbody>().isKinematic));
		pieces[1].gameObject.SetActive(false);
		pieces[0].Activate_Destroy(1);
		Assert.Equal(new[] { false, false, true }, pieces.Select(p => p.GetComponent<Rigidbody>().isKinematic));
		Assert.False(unstarted.isKinematic);
	}

	[Fact]
	public void ParticlesPlayByDayOrNightFollowThePlayerAndFadeInside()
	{
		// The day set plays first; after a further 1 s frame the night set takes over.
		Load_Prefs.game_time = new[] { 1, 17, 59 };
		Add<EnviroSky>("Enviro Sky");
		Player().transform.position = new Vector3(1, 2, 3);
		Particles_Trigger day = Build<Particles_Trigger>("Day", t => { t.day_time_active = true; t.up_ps_y = 5; }, 4, typeof(ParticleSystem));
		Particles_Trigger night = Build<Particles_Trigger>("Night", t => t.night_time_active = true, 4, typeof(ParticleSystem));
		// The day system follows the player raised by up_ps_y 5, (1, 2, 3) to (1, 7, 3).
		Frames(1, 0.5f);
		Assert.Equal(new[] { true, false }, new[] { day.ps.isPlaying, night.ps.isPlaying });
		Frames(1, 1f);
		Assert.Equal(new[] { false, true }, new[] { day.ps.isPlaying, night.ps.isPlaying });
		Assert.Equal(new Vector3(1, 7, 3), day.transform.position);

		// A white particle inside the trigger is expected to have alpha 191 after a 0.05 s frame
		// and OnParticleTrigger.
		var inside = new List<ParticleSystem.Particle> { new ParticleSystem.Particle { startColor = Color.white } };
		day.ps.SetTriggerParticles(ParticleSystemTriggerEventType.Inside, inside);
		Frames(1, 0.05f);
		day.SendMessage("OnParticleTrigger");
		day.ps.GetTriggerParticles(ParticleSystemTriggerEventType.Inside, inside);
		Assert.Equal(191, inside[0].startColor.a);
	}

	[Fact]
	public void AchievementIsUnlockedOnSteam()
	{
		// The achievement reads false before UnlockAchievement and true after.
		Steam_Achievements steam = Add<Steam_Achievements>("Steam");
		Frames();
		SteamUserStats.GetAchievement("ACH_WORLD_TEST", out bool before);
		steam.UnlockAchievement("ACH_WORLD_TEST");
		SteamUserStats.GetAchievement("ACH_WORLD_TEST", out bool after);
		Assert.Equal(new[] { false, true }, new[] { before, after });
	}

	[Fact]
	public void LeaderboardButtonTogglesBothPanels()
	{
		// Each Click toggles Title and Leaderboard together; both start hidden.
		Button_LeaderBoard b = Build<Button_LeaderBoard>("Leaderboard");
		Frames();
		Func<bool[]> shown = () => new[] { b.Title.activeSelf, b.Leaderboard.activeSelf };
		Assert.Equal(new[] { false, false }, shown());
		b.Click();
		Assert.Equal(new[] { true, true }, shown());
		b.Click();
		Assert.Equal(new[] { false, false }, shown());
	}

	[Fact]
	public void ZombieSwingHitsThePlayerAtTheHitFrame()
	{
		FPSPlayer player = Player();
		NPCAttack attack = Add<NPCAttack>("Zombie");
		attack.damage = 7;
		// Infected_Hit on the child model applies the parent's damage 7 to the player: 100 to 93.
		GameObject model = Make("Model", attack.gameObject, typeof(Infected_Hit_Event));
		Frames();
		Assert.Equal(100f, player.hitPoints);
		model.SendMessage("Infected_Hit");
		Assert.Equal(93f, player.hitPoints);
	}

	[Fact]
	public void SceneHelpersFaceRotateCopyAndExpire()
	{
		Player();
		Camera main = Camera.main;
		// The billboard faces the camera at (10, 0, 0), yaw 90; the UI camera copies field of view
		// 40.
		main.transform.position = new Vector3(10, 0, 0);
		main.fieldOfView = 40;
		Billboard board = Add<Billboard>("Billboard");
		RenderSettings.skybox = new Material();
		Add<Rotating_Skybox>("Sky").rotating_speed = 2;
		Depth_Camera_UI ui = Build<Depth_Camera_UI>("UI Camera", d => d.cam = main.gameObject, 4, typeof(Camera));
		// Lives 1 s: still there after two 0.5 s frames, gone after 0.1 s more.
		Add<Time_Destroy>("Shell").time = 1;
		Frames(2, 0.5f);
		Assert.Equal(new Vector3(0, 90, 0), board.transform.eulerAngles);
		Assert.Equal(62f, RenderSettings.skybox.GetFloat("_Rotation"));
		Assert.Equal(40f, ui.GetComponent<Camera>().fieldOfView);
		Assert.True(GameObject.Find("Shell"));
		Frames(1, 0.1f);
		Assert.False(GameObject.Find("Shell"));
	}
}
