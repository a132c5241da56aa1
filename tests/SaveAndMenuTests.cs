/*
 * Scene tests for saving and loading through PlayerPrefs: first-launch defaults written at boot, a
 * saved player read back by the menu after Host.Clear and Host.Boot, a new game that wipes
 * progress but keeps settings, and the main menu's Continue, play panel, quit, click sound and
 * post-processing toggle.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SaveAndMenuTests : SceneTest
{
	[Fact]
	public void StartUpWritesFirstLaunchDefaultsAndReadsSavedValues()
	{
		// These values are expected before anything is saved, from the boot that precedes the test
		// body.
		Assert.Equal(50, PlayerPrefs.GetInt("kill_loot_chance"));
		Assert.Equal(1, PlayerPrefs.GetInt("provisions_14"));
		Assert.Equal(-1, Load_Prefs.quest_num);
		Assert.Equal(new[] { 1, 7, 0 }, Load_Prefs.game_time);
		Assert.Equal(1, Load_Prefs.new_game);

		PlayerPrefs.SetInt("res_garbage", 7);
		PlayerPrefs.SetInt("survivors_3_8", 2);
		// Booting again reads saved keys back, including the two-index key survivors_3_8 into
		// survivors[3, 8].
		Host.Boot();
		Assert.Equal(7, Load_Prefs.res_garbage);
		Assert.Equal(2, Load_Prefs.survivors[3, 8]);
	}

	[Fact]
	public void SavedPlayerIsRestoredByTheMenuOfTheNextRun()
	{
		FPSPlayer player = Player();
		Add<EnviroSky>("Enviro Sky");
		GameManager gm = Manager();
		Frames(1, 150f);
		player.hitPoints = 80;
		player.thirstPoints = 30;
		player.hungerPoints = 12;
		Load_Prefs.lvl_point_exp = 2;
		Load_Prefs.survivors[1, 4] = 3;
		Load_Prefs.Save_Game();

		Assert.Equal(new[] { 80, 30, 12, 2, 3 }, new[] { "Player_hitPoints", "Player_thirst", "Player_hunger", "lvl_point_exp", "survivors_1_4" }.Select(k => PlayerPrefs.GetInt(k)));
		// The clock moved from the default day 1, 7:00 to 9:30 during the long frame above.
		Assert.Equal(new[] { 1, 9, 30 }, new[] { "game_time_day", "game_time_hour", "game_time_minute" }.Select(k => PlayerPrefs.GetInt(k)));
		// The save posts one chat line of three coloured parts, only the first carrying text.
		Assert.Equal("<color=#ECF0F1FF>save_game</color><color=#ECF0F1FF></color><color=#ECF0F1FF></color>", Chat(gm).Single());

		// Clearing and booting again drops every object, so the new player's values must come back
		// through the saved keys.
		Host.Clear();
		Host.Boot();
		player = Player();
		Game_Manager_Menu menu = Build<Game_Manager_Menu>("Menu", null, 4, typeof(AudioSource));
		Frames();
		Assert.Equal(new[] { 80f, 30f, 12f }, new[] { player.hitPoints, player.thirstPoints, player.hungerPoints });
		// Continue stays off after a save here; the menu test below turns it on by setting
		// new_game to 0.
		Assert.False(menu.Button_Continue_on.activeSelf);
		Assert.True(menu.Button_Continue_off.activeSelf);
	}

	[Fact]
	public void NewGameResetsProgressButKeepsSettings()
	{
		FPSPlayer player = Player();
		But_Play button = Add<But_Play>("new game");
		Frames();
		Load_Prefs.res_garbage = 40;
		Load_Prefs.quest[0] = 2;
		PlayerPrefs.SetInt("q_0", 2);
		PlayerPrefs.SetFloat("sound_volume", 0.2f);
		PlayerPrefs.SetInt("check_Post_Processing", 0);

		button.Play_New_Game();

		Assert.Equal(0, Load_Prefs.res_garbage);
		Assert.Equal(0, PlayerPrefs.GetInt("q_0"));
		Assert.Equal(0, Load_Prefs.new_game);
		Assert.Equal(-1, Load_Prefs.quest_num);
		// Settings keys survive the reset while progress returns to first-launch values and scene
		// 2 loads.
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("sound_volume"));
		Assert.Equal(0, PlayerPrefs.GetInt("check_Post_Processing"));
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void MenuShowsContinueTogglesThePlayPanelQuitsAndClicks()
	{
		Player();
		Load_Prefs.new_game = 0;
		bool quit = false;
		System.Action onQuit = () => quit = true;
		Game_Manager_Menu menu = Build<Game_Manager_Menu>("Menu", m => m.cash = new AudioClip(), 4, typeof(AudioSource));
		Frames();
		Assert.True(menu.Button_Continue_on.activeSelf);
		Assert.False(menu.Button_Continue_off.activeSelf);
		Assert.False(menu.UI_PLAY_BackGround.activeSelf);

		// But_PLAY toggles the panel each call; Close_But_PLAY hides it when it is open.
		menu.But_PLAY();
		Assert.True(menu.UI_PLAY_BackGround.activeSelf);
		menu.But_PLAY();
		Assert.False(menu.UI_PLAY_BackGround.activeSelf);
		menu.But_PLAY();
		menu.Close_But_PLAY();
		Assert.False(menu.UI_PLAY_BackGround.activeSelf);

		menu.Click_sfx();
		Assert.Same(menu.cash, menu.sfx.clip);

		// The handler is removed again so later quits in other tests don't call it.
		Application.quitting += onQuit;
		menu.Quit_Game();
		Application.quitting -= onQuit;
		Assert.True(quit);
	}

	[Fact]
	public void PostProcessingSwitchIsSavedAndApplied()
	{
		Player();
		Game_Manager_Menu menu = Build<Game_Manager_Menu>("Menu", null, 4, typeof(AudioSource));
		Frames();
		Assert.True(menu.Post_Processing_Toggle.isOn);

		menu.Post_Processing_Toggle.isOn = false;
		menu.Post_Processing();
		Assert.Equal(0, PlayerPrefs.GetInt("check_Post_Processing"));

		// The effect object is added only now, so the first switch shows that saving works with no
		// effect in the scene.
		PostProcessingBehaviour effect = Add<PostProcessingBehaviour>("Camera effects");
		menu.Post_Processing_Toggle.isOn = true;
		menu.Post_Processing();
		Assert.Equal(1, PlayerPrefs.GetInt("check_Post_Processing"));
		Assert.True(effect.enabled);

		// Post_Processing_Update works the other way, from the stored value to the toggle and the
		// effect.
		Load_Prefs.check_Post_Processing = 0;
		menu.Post_Processing_Update();
		Assert.False(menu.Post_Processing_Toggle.isOn);
		Assert.False(effect.enabled);
	}
}
