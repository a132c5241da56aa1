/*
 * Scene tests that build menu, play button, intro, titles, volume, music, quest panel and trigger
 * zone objects, advance them with Frames and check the state the scripts leave behind. Most
 * results are read from static stores: Load_Prefs, PlayerPrefs, SceneManager's active scene,
 * AudioListener.volume and the localisation language. Statics such as But_Play.rnd_glob_inf,
 * Menu_Manager.intro, LevelLoadFade.load_level_fade and GameManager.start_position_specific are
 * set before objects are built, so each scenario starts from a known value. Quest states seen here
 * are 1 while a quest is open, 2 once done and 3 once archived.
 */
using System.Linq;
using Lean.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class QuestAndMenuTests : SceneTest
{
	[Fact]
	public void FlagsFollowTheLanguage()
	{
		Player();
		Game_Manager_Menu menu = Build<Game_Manager_Menu>("Menu", null, 4, typeof(AudioSource));
		Frames();
		Assert.True(menu.flag_EN.activeSelf);
		Assert.False(menu.flag_RU.activeSelf);

		LeanLocalization.CurrentLanguage = "Russian";
		Frames();
		Assert.False(menu.flag_EN.activeSelf);
		Assert.True(menu.flag_RU.activeSelf);
		Assert.False(LeanLocalization.check_change_lang);

		LeanLocalization.CurrentLanguage = "English";
		Frames();
		Assert.True(menu.flag_EN.activeSelf);
		Assert.False(menu.flag_RU.activeSelf);
	}

	[Fact]
	public void ChosenStartPointPlacesThePlayerInTheLocation()
	{
		// Builds a player at (9,0,9) and three start points at x = 1, 2, 3, hands them to the
		// manager, runs a frame and clears the scene, so each call starts from nothing but the
		// static choice.
		Vector3 Arrive()
		{
			FPSPlayer player = Player();
			player.transform.position = new Vector3(9, 0, 9);
			Transform[] points = Enumerable.Range(1, 3).Select(i => Make("start " + i).transform).ToArray();
			for (int i = 0; i < 3; i++) points[i].position = new Vector3(i + 1, 0, 0);
			Manager().start_positions = points;
			Frames();
			Vector3 at = player.transform.position;
			Host.Clear();
			return at;
		}
		// With no point chosen, the player is expected to stay where it was put.
		Assert.Equal(new Vector3(9, 0, 9), Arrive());
		// Choice 2 must select points[1], at x = 1 + 1 = 2, so the choice counts from one; it is
		// kept in GameManager.start_position_specific and must outlive Host.Clear.
		Add<But_Play>("play").position_specific(2);
		Host.Clear();
		Assert.Equal(new Vector3(2, 0, 0), Arrive());
	}

	[Fact]
	public void PlayButtonsLoadLevelsAndCloseTheMenu()
	{
		Player();
		// Both statics are zeroed so the infection count and start point below start from known
		// values.
		But_Play.rnd_glob_inf = 0;
		GameManager.start_position_specific = 0;
		GameObject canvas = Make("Canvas");
		But_Play button = Add<But_Play>("play", canvas);
		Frames();

		button.Play_Game_RND();
		Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, Load_Prefs.global_lvl_infected);

		// A quest level also raises infection, to 2, and the new value must already be saved in
		// PlayerPrefs.
		button.Play_Game_Quest_Level(5);
		Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(2, PlayerPrefs.GetInt("global_lvl_infected"));

		// Cleared first so the assertion shows that RestartMap raises the fade flag itself.
		LevelLoadFade.load_level_fade = false;
		button.RestartMap();
		Assert.True(LevelLoadFade.load_level_fade);
		Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
		Assert.True(canvas.activeSelf);

		button.position_specific(3);
		Assert.Equal(3, GameManager.start_position_specific);

		button.Play_Game();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

		Time.timeScale = 0f;
		// The location menu is placed under the same canvas as the button; exiting must deactivate
		// that canvas and undo the pause.
		button.Location_Menu = Make("Locations", canvas);
		button.Exit_Menu();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(canvas.activeSelf);
	}

	[Fact]
	public void MenuButtonsFollowQuestState()
	{
		SceneManager.LoadScene(2);
		Load_Prefs.quest[14] = 1;
		Load_Prefs.quest[23] = 1;
		// Each object also carries a But_Play, which sets its own Button's interactable from the
		// quest states; the last check expects "return to shelter" and "med" to differ.
		Button[] buttons = new[] { "return to shelter", "med", "wat", "food", "junk" }
			.Select(n => Make(n, null, typeof(Button), typeof(But_Play)).GetComponent<Button>()).ToArray();
		Assert.All(buttons, b => Assert.False(b.interactable));

		Load_Prefs.quest[14] = 2;
		Load_Prefs.quest[23] = 2;
		// Switching each object off and on makes the buttons read the quest states again, which is
		// what unlocks them here.
		foreach (Button b in buttons) { b.gameObject.SetActive(false); b.gameObject.SetActive(true); }
		Assert.All(buttons, b => Assert.True(b.interactable));

		// Finishing quest 24 must lock the return button after one frame while "med" stays open.
		Load_Prefs.quest[24] = 2;
		Frames();
		Assert.False(buttons[0].interactable);
		Assert.True(buttons[1].interactable);
	}

	[Fact]
	public void IntroShowsUntilAKeyIsPressed()
	{
		// The static flag marks the intro as seen; it starts false so the first manager shows its
		// inactive canvas.
		Menu_Manager.intro = false;
		Canvas_Intro intro = Add<Canvas_Intro>("Canvas_Intro");
		intro.gameObject.AddComponent<Animator>();
		intro.gameObject.SetActive(false);
		Build<Menu_Manager>("Menu_Manager", m => m.Canvas_Intro = intro.gameObject);
		Frames(3);
		Assert.True(intro.gameObject.activeSelf);
		Assert.False(Menu_Manager.intro);

		// Any key marks the intro as seen and sets the animator's speedMultiplier to 5.
		Input.anyKey = true;
		Frames();
		Assert.True(Menu_Manager.intro);
		Assert.Equal(5f, intro.GetComponent<Animator>().GetFloat("speedMultiplier"));
		intro.Hide();
		Assert.False(intro.gameObject.activeSelf);

		// The flag is now true, so a second manager must switch its active canvas off instead of
		// showing it.
		GameObject next = Make("Canvas_Intro 2");
		Build<Menu_Manager>("Menu_Manager 2", m => m.Canvas_Intro = next);
		Frames();
		Assert.False(next.activeSelf);
	}

	[Fact]
	public void TitlesFadeSoundInShowThePromptAndLeave()
	{
		Input.anyKey = true;
		SceneManager.LoadScene(1);
		// The prompt time is shortened to 0.5 so it falls between the second and third frames
		// below; a key is already held, and the "out" animation starts only once the prompt is up.
		Titres titres = Build<Titres>("Titres", t => t.check_AnyKey_txt_time = 0.5f, 4, typeof(Animator));
		Animator anim = titres.GetComponent<Animator>();
		Frames(2, 0.25f);
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.False(titres.AnyKey_txt.activeSelf);
		Assert.False(anim.GetBool("out"));

		Frames(1, 0.25f);
		Assert.True(titres.AnyKey_txt.activeSelf);
		Assert.True(anim.GetBool("out"));

		// After Sound_off one more frame must bring the volume from 0.5 down to 0.
		titres.Sound_off();
		Frames(1, 1f);
		Assert.Equal(0f, AudioListener.volume);
		titres.Load_Scene();
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void VolumeSliderIsAppliedAndSaved()
	{
		// While a level fade runs the listener is expected to stay at 0 even though the slider
		// reads 0.5.
		LevelLoadFade.load_level_fade = true;
		Sound_Music_volume volume = Build<Sound_Music_volume>("Volume");
		Frames();
		Assert.Equal(0.5f, volume.sound_volume.value);
		Assert.Equal(0f, AudioListener.volume);

		volume.sound_volume.value = 0.8f;
		Frames();
		Assert.Equal(0.8f, AudioListener.volume);
		Assert.Equal(0.8f, Load_Prefs.sound_volume);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("sound_volume"));

		LevelLoadFade.load_level_fade = false;
		// The listener is zeroed from outside; the next frame must put the slider's 0.8 back once
		// no fade is running.
		AudioListener.volume = 0f;
		Frames();
		Assert.Equal(0.8f, AudioListener.volume);
	}

	[Fact]
	public void GameModeSoundsAreOffAtStart()
	{
		// Sound 2 is left null to check that a missing sound doesn't stop the other two from being
		// switched off.
		Music_Manager music = Build<Music_Manager>("Music", m => m.game_mode_2_snd = null);
		Frames();
		Assert.False(music.game_mode_1_snd.activeSelf);
		Assert.False(music.game_mode_3_snd.activeSelf);
	}

	[Fact]
	public void QuestPanelIssuesShowsAndCompletesQuests()
	{
		GameManager gm = Manager();
		Quest_Manager q = Quests(2, 3);
		Animator anim = q.GetComponent<Animator>();
		Frames();
		Frames(1, 3f);
		Assert.True(anim.GetBool("show"));

		q.Quest_NEW();
		Load_Prefs.res_garbage = 7;
		Frames();
		// Quest 0 shows the garbage count against its target, 7 of 50; the third row is blank and
		// unmarked.
		Assert.Equal(new[] { "q0 (7/50)", "q1", "" }, q.quest_txt.Select(t => t.text));
		Assert.Equal(new[] { true, true, false }, q.quest_white.Select(w => w.activeSelf));

		q.Quest_Done(0, 0);
		Assert.Equal(2, PlayerPrefs.GetInt("q_0"));
		Assert.True(q.quest_green[0].activeSelf);
		Assert.Equal(q.color_done, q.quest_txt[0].color);
		Assert.Single(Chat(gm));
		q.Quest_Done(1, 1);
		// With both quests done the panel hides only on a later frame, not inside Quest_Done.
		Assert.False(anim.GetBool("hide"));
		Frames(1, 3f);
		Assert.True(anim.GetBool("hide"));

		q.Quest_NEW();
		// Quest 2 is marked done directly, so Quest_Show_Current must show it as the only green
		// row of the next pack, q2 to q4.
		Load_Prefs.quest[2] = 2;
		q.Quest_Show_Current();
		Assert.Equal(new[] { "q2", "q3", "q4" }, q.quest_txt.Select(t => t.text));
		Assert.Equal(new[] { true, false, false }, q.quest_green.Select(g => g.activeSelf));

		// Setting eq_generator is enough for a frame to complete quest 3, with no call to
		// Quest_Done.
		Load_Prefs.eq_generator = 1;
		Frames();
		Assert.Equal(2, Load_Prefs.quest[3]);

		anim.SetBool("show", false);
		q.Show_Quest();
		Assert.True(anim.GetBool("show"));
		q.hide_show_sfx = new AudioClip();
		q.Sfx_hide_show();
		Assert.Same(q.hide_show_sfx, q.GetComponent<AudioSource>().clip);
	}

	[Fact]
	public void TriggerZonesCompleteQuestsLoadLevelsAndSpawn()
	{
		FPSPlayer player = Player();
		Collider body = player.GetComponent<CapsuleCollider>();
		Quest_Manager q = Quests(1);
		Load_Prefs.quest[5] = 1;
		Trigger_zone zone = Build<Trigger_zone>("zone", z => z.Prefs_quest_num_done = 5);
		Trigger_zone exit = Build<Trigger_zone>("exit", z => { z.isLoadLevel = true; z.level = 4; });
		Frames();

		// A collider that isn't the player's must leave quest 5 open; the player's capsule
		// completes it and marks its row.
		zone.SendMessage("OnTriggerStay", Add<BoxCollider>("crate"));
		Assert.Equal(1, Load_Prefs.quest[5]);
		zone.SendMessage("OnTriggerStay", body);
		Assert.Equal(2, Load_Prefs.quest[5]);
		Assert.True(q.quest_green[0].activeSelf);

		exit.SendMessage("OnTriggerStay", body);
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);

		LevelLoadFade.load_level_fade = false;
		Build<Load_Level>("door", l => l.load_level = 6).SendMessage("OnTriggerStay", body);
		Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);

		// The NPC is a child of the spawn zone: the player staying inside turns it on and leaving
		// turns it off.
		Collider_for_spawn spawn = Add<Collider_for_spawn>("spawn zone");
		GameObject npc = Make("npc", spawn.gameObject);
		npc.SetActive(false);
		spawn.SendMessage("OnTriggerStay", body);
		Assert.True(npc.activeSelf);
		spawn.SendMessage("OnTriggerExit", body);
		Assert.False(npc.activeSelf);
	}

	[Fact]
	public void QuestNewArchivesDoneQuestsAndIssuesTheNextPack()
	{
		Quest_Manager q = Quests(2, 3);
		Load_Prefs.quest_num = 0;
		Load_Prefs.quest[0] = 2;
		Load_Prefs.quest[1] = 1;
		q.Quest_NEW();
		// Quest 0 was done (2) and is archived (3); quest 1, unfinished, stays at 1; the new pack,
		// quests 2 to 4, is issued at 1; quest 5 stays 0.
		Assert.Equal(new[] { 3, 1, 1, 1, 1, 0 }, Load_Prefs.quest.Take(6));
		Assert.Equal(1, PlayerPrefs.GetInt("quest_num"));
		Assert.Equal(3, PlayerPrefs.GetInt("q_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("q_4"));
		Assert.Equal(new[] { "q2", "q3", "q4" }, q.quest_txt.Select(t => t.text));
	}

	[Fact]
	public void KillQuestsCountOneKillPerFrameUpToTheirTargets()
	{
		Manager();
		GameObject spawner = Add<Spawner>("Spawner").gameObject;
		Load_Prefs.quest[19] = 1;
		Load_Prefs.quest[23] = 1;
		Quest_Manager q = Quests(1);
		Frames();
		Assert.Equal("q23 (0/200)", q.quest_txt[0].text);
		Assert.Equal("q19 (0/100)", q.quest_txt[1].text);
		// The row is rewritten from the counter on the next frame, so the stray text is replaced.
		q.quest_txt[1].text = "x";
		Frames();
		Assert.Equal("q19 (0/100)", q.quest_txt[1].text);

		// Each frame with the flag set adds one kill; the extra frame after the loop, with no
		// flag, must add none, leaving 99.
		for (int i = 0; i < 99; i++) { q.kill_Q19_check = q.kill_Q23_check = true; Frames(); }
		Frames();
		Assert.Equal("q19 (99/100)", q.quest_txt[1].text);
		Assert.Equal(1, Load_Prefs.quest[19]);
		Assert.True(spawner.activeSelf);

		// The 100th kill completes quest 19, marks its row green and switches the spawner off.
		q.kill_Q19_check = q.kill_Q23_check = true;
		Frames();
		Assert.Equal(2, Load_Prefs.quest[19]);
		Assert.True(q.quest_green[1].activeSelf);
		Assert.False(spawner.activeSelf);

		// Quest 23 already had 99 + 1 = 100 kills from the frames above, so 99 more give 199 and
		// the next reaches 200.
		for (int i = 0; i < 99; i++) { q.kill_Q23_check = true; Frames(); }
		Assert.Equal("q23 (199/200)", q.quest_txt[0].text);
		Assert.Equal(1, Load_Prefs.quest[23]);
		q.kill_Q23_check = true;
		Frames();
		Assert.Equal(2, Load_Prefs.quest[23]);
		Assert.True(q.quest_green[0].activeSelf);
	}

	[Fact]
	public void QuestDoneGivesExperienceOnlyWithAGameManager()
	{
		Quest_Manager q = Quests(3);
		Frames();
		q.Quest_Done(2, 0);
		Assert.Equal(2, Load_Prefs.quest[2]);
		Assert.Equal(0, Load_Prefs.lvl_cur_exp);

		GameManager gm = Manager();
		q.Quest_Done(0, 1);
		q.Quest_Done(7, 2);
		// Only the two calls made with a manager give experience: 10 + 70 = 80.
		Assert.Equal(80, Load_Prefs.lvl_cur_exp);
		// Each chat line is built from coloured parts; splitting after the first closing tag and
		// then after the next '>' picks out the experience text.
		Assert.Equal(new[] { " +10", " +70" }, Chat(gm).Select(l => l.Split("</color>")[1].Split('>')[1]));
	}

	[Fact]
	public void RandomPlayRaisesInfectionEveryThirdGameAndLeadsQuest8()
	{
		Player();
		But_Play.rnd_glob_inf = 0;
		But_Play button = Add<But_Play>("random");
		Frames();
		var seen = Enumerable.Range(0, 7).Select(i =>
		{
			// From the fourth play quest 8 is open: plays four to six raise q8_level from 1 to 3,
			// and the seventh loads scene 3 instead of 13; infection rises on plays one, three and
			// six.
			if (i == 3) Load_Prefs.quest[8] = 1;
			button.Play_Game_RND();
			return (Load_Prefs.global_lvl_infected, Load_Prefs.q8_level, SceneManager.GetActiveScene().buildIndex);
		}).ToArray();
		Assert.Equal(new[] { (1, 0, 13), (1, 0, 13), (2, 0, 13), (2, 1, 13), (2, 2, 13), (3, 3, 13), (3, 3, 3) }, seen);
		Assert.Equal(3, PlayerPrefs.GetInt("q8_level"));
	}
}
