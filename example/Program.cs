// The start: does what the engine and the shelter scene would do, then sends a player's clicks and steps.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

static class Program
{
	static GameManager gameManager;
	static Quest_Manager questManager;
	static int chatShown;

	/// <summary>
	/// Every object gets a RectTransform ahead of the given components. It is put under parent only
	/// when one is given, so Make(name, null) makes a root object.
	/// </summary>
	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray());
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Makes a child object holding one T and returns that component rather than the object. For
	/// example, Ui&lt;Text&gt;("water", gameManager.gameObject) gives the Text the HUD writes the
	/// water count into.
	/// </summary>
	static T Ui<T>(string name, GameObject parent) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

	/// <summary>
	/// Each frame is half a second, so Frames(20) moves Time.time on by 10 seconds at a time scale
	/// of 1. chatShown holds the chat panel's child count from the end of the previous call, so
	/// only lines added since then are printed.
	/// </summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Host.Frame(0.5f);
		foreach (Transform line in gameManager.chatPanel.transform.Cast<Transform>().Skip(chatShown))
			Console.WriteLine("  chat: " + line.GetComponent<Text>().text);
		chatShown = gameManager.chatPanel.transform.Cast<Transform>().Count();
	}

	static void Show()
	{
		// The exp target printed is 100 + 50 × level, so at level 2 it reads exp/200.
		EnviroSky sky = EnviroSky.instance;
		Console.WriteLine($"  day {sky.GameTime.Days} {sky.GameTime.Hours:00}:{sky.GameTime.Minutes:00} | level {Load_Prefs.lvl}, exp {Load_Prefs.lvl_cur_exp}/{100 + 50 * Load_Prefs.lvl}, survival points {Load_Prefs.lvl_point_exp}");
		Console.WriteLine($"  HUD: medicine {gameManager.res_medicine_Text.text}, water {gameManager.res_water_Text.text}, food {gameManager.res_food_Text.text}, trash {gameManager.res_garbage_Text.text}");
		// A quest is listed only while its white marker is active, and it is marked done while its
		// green marker is active.
		for (int i = 0; i < questManager.quest_txt.Length; i++)
			if (questManager.quest_white[i].activeSelf)
				Console.WriteLine("  quest: " + questManager.quest_txt[i].text + (questManager.quest_green[i].activeSelf ? " [done]" : ""));
	}

	static void Main()
	{
		// Boot comes first, so the game's start-up methods have run before any scene object
		// exists.
		Host.Boot();

		// The shelter scene, wired as the editor would wire it.
		GameObject player = Make("FPS Player", null, typeof(CapsuleCollider), typeof(FPSRigidBodyWalker), typeof(FPSPlayer));
		// The name "FPS Player" matters as well as the tag, because GameManager.Start and
		// NPCAttack.Fire look the player up by that name.
		player.tag = "Player";
		GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(CameraControl));
		// Camera.main finds only an active, enabled camera tagged MainCamera.
		camera.tag = "MainCamera";
		camera.GetComponent<CameraControl>().playerObj = player;
		// The weapons wake once numbered, as a loaded scene's do.
		GameObject weapons = Make("FPS Weapons", null, typeof(PlayerWeapons));
		weapons.SetActive(false);
		// WeaponBehavior.Awake reads weaponNumber to restore ownership and damage from
		// Load_Prefs.weapon, so all eight numbers (0 to 7) are set while the parent is inactive.
		// Weapon 0 is never restored, since Awake handles only 1 to 7.
		weapons.GetComponent<PlayerWeapons>().weaponOrder = Enumerable.Range(0, 8).Select(i =>
		{
			GameObject weapon = Make("weapon " + i, weapons);
			weapon.AddComponent<WeaponBehavior>().weaponNumber = i;
			return weapon;
		}).ToArray();
		// Turning the parent on wakes every child weapon, now with its number set.
		weapons.SetActive(true);
		// EnviroSky's Awake sets EnviroSky.instance and starts the clock from
		// Load_Prefs.game_time, which Show reads.
		Make("Enviro Sky", null, typeof(EnviroSky));

		gameManager = Make("GameManager", null, typeof(AudioSource), typeof(GameManager)).GetComponent<GameManager>();
		// Both sound outputs share the one AudioSource on the manager.
		gameManager.sfx = gameManager.sfx2 = gameManager.GetComponent<AudioSource>();
		gameManager.res_medicine_Text = Ui<Text>("medicine", gameManager.gameObject);
		gameManager.res_water_Text = Ui<Text>("water", gameManager.gameObject);
		gameManager.res_food_Text = Ui<Text>("food", gameManager.gameObject);
		gameManager.res_garbage_Text = Ui<Text>("trash", gameManager.gameObject);
		// Frames counts and reads the children of this panel. The line template made next sits at
		// the root, so it is never counted as a chat line.
		gameManager.chatPanel = Make("Chat Panel", gameManager.gameObject);
		gameManager.textObject = Make("Chat Line", null, typeof(Text));

		questManager = Make("Quest_Manager", null, typeof(AudioSource), typeof(Animator), typeof(Quest_Manager)).GetComponent<Quest_Manager>();
		questManager.quest_txt = Enumerable.Range(0, 3).Select(i => Ui<Text>("quest " + i, questManager.gameObject)).ToArray();
		questManager.quest_white = Enumerable.Range(0, 3).Select(i => Make("white " + i, questManager.gameObject)).ToArray();
		questManager.quest_green = Enumerable.Range(0, 3).Select(i => Make("green " + i, questManager.gameObject)).ToArray();
		questManager.num_quest_pack = new[] { 1, 2, 1, 1, 2, 3, 2, 2, 1, 2, 2, 2, 1, 3 };

		LevelText levelText = Make("LevelText", null, typeof(LevelText)).GetComponent<LevelText>();
		levelText.lvl_bar = Ui<Image>("bar", levelText.gameObject);
		levelText.text_pro = Ui<TextMeshProUGUI>("level", levelText.gameObject);
		levelText.text_pro_max = Ui<TextMeshProUGUI>("max", levelText.gameObject);
		levelText.Days_TMP = Ui<TextMeshProUGUI>("days", levelText.gameObject);
		levelText.Move_to_UI = Make("move to", levelText.gameObject, typeof(Image));
		levelText.Folow_me_UI = Make("follow me", levelText.gameObject, typeof(Image));
		levelText.Healing_UI = Make("healing", levelText.gameObject);

		// The level-up screen starts closed.
		GameObject levelUpScreen = Make("LevelUp", null);
		levelUpScreen.SetActive(false);
		LevelUp_manager levelUp = levelUpScreen.AddComponent<LevelUp_manager>();
		levelUp.get_res = 5;
		// Every public TextMeshProUGUI field of LevelUp_manager gets its own child named after the
		// field. This is how survival_points_TMP and water_res_TMP, printed after the purchase,
		// are set.
		foreach (var field in typeof(LevelUp_manager).GetFields().Where(f => f.FieldType == typeof(TextMeshProUGUI)))
			field.SetValue(levelUp, Ui<TextMeshProUGUI>(field.Name, levelUpScreen));
		levelUp.hint_back_img = Make("hint", levelUpScreen);
		levelUp.Healing_ring = Make("healing ring", levelUpScreen);
		levelUp.Second_chance_green_ring = Make("green ring", levelUpScreen);
		levelUp.Second_chance_red_ring = Make("red ring", levelUpScreen);
		levelUp.buttons = Enumerable.Range(0, 16).Select(i => Ui<Button>("button " + i, levelUpScreen)).ToArray();

		// The first frame runs Start for every behaviour, filling the HUD. Twenty frames also move
		// the stub clock by 10 game minutes, at one game minute per second.
		Frames(20);
		Show();

		// New quests are taken once the current pack is done.
		if (Load_Prefs.quest_num < 0 || Load_Prefs.quest.Count(q => q == 1) == 0)
		{
			// An entry of 1 in Load_Prefs.quest counts here as an open quest, the same test the
			// trash loop applies to quest 0.
			Console.WriteLine("> take a new quest pack");
			questManager.Quest_NEW();
			Frames(2);
			Show();
		}

		// The body runs at least once, even with no quest open. Each pass makes a fresh trash
		// object and repeats until quest 0 no longer reads 1.
		do
		{
			Console.WriteLine("> pick up trash");
			Trash_Pickup trash = Make("trash", null, typeof(BoxCollider), typeof(Trash_Pickup)).GetComponent<Trash_Pickup>();
			trash.color1 = new Color32(178, 122, 72, 255);
			trash.color2 = trash.color3 = new Color32(236, 240, 241, 255);
			// One frame passes so the new object has been started, as a placed one would be,
			// before it is picked up.
			Frames(1);
			trash.PickUpItem();
			Frames(2);
		} while (Load_Prefs.quest[0] == 1);
		Show();

		Console.WriteLine("> level-up screen: buy water");
		levelUpScreen.SetActive(true);
		// The engine delivers a click only to an interactable button; the screen locks them while there are no survival points.
		if (levelUp.buttons[1].interactable)
			levelUp.water_res();
		else
			Console.WriteLine("  the water button is locked");
		// Two frames let the screen redraw its texts before they are printed.
		Frames(2);
		Console.WriteLine("  " + levelUp.survival_points_TMP.text + ", water " + levelUp.water_res_TMP.text);

		Console.WriteLine("> save");
		Load_Prefs.Save_Game();
		Frames(1);
		Show();
	}
}
