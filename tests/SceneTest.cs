// The tests' one helper: each test starts from an empty scene with fresh prefs, and builds its objects as a scene would.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Lean.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
		Host.Clear();
		PlayerPrefs.DeleteAll();
		Host.Boot();
		LevelLoadFade.load_level_fade = false;
		GameManager.s_mission = new int[4];
		GameManager.start_position_specific = 0;
		LeanLocalization.CurrentLanguage = "English";
		LeanLocalization.check_change_lang = false;
	}

	/// <summary>A UI object (RectTransform) with these components, under parent.</summary>
	protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
	{
		var go = new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray());
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

	/// <summary>
	/// Adds T to a new object while it is inactive, fills each unset GameObject, UI, TMP and
	/// AudioSource field (arrays get n) with a child as the editor would, runs setup, then
	/// activates it, so Awake and OnEnable see the wiring.
	/// </summary>
	protected static T Build<T>(string name, Action<T> setup = null, int n = 4, params Type[] before) where T : MonoBehaviour
	{
		GameObject go = Make(name, null, before);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (!(t == typeof(GameObject) || typeof(Graphic).IsAssignableFrom(t) || typeof(Selectable).IsAssignableFrom(t) || t == typeof(AudioSource))
				|| f.GetValue(c) is UnityEngine.Object o && o) continue;
			Func<int, object> child = i =>
			{
				GameObject g = Make(f.Name + i, go);
				return t == typeof(GameObject) ? g : g.AddComponent(t);
			};
			if (!f.FieldType.IsArray) f.SetValue(c, child(0));
			else
			{
				Array a = Array.CreateInstance(t, n);
				for (int i = 0; i < n; i++) a.SetValue(child(i), i);
				f.SetValue(c, a);
			}
		}
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	protected static void Frames(int count = 1, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++) Host.Frame(deltaTime);
	}

	/// <summary>"FPS Player" with its walker and capsule, and the main camera that points at it.</summary>
	protected static FPSPlayer Player()
	{
		GameObject player = Make("FPS Player", null, typeof(CapsuleCollider), typeof(FPSRigidBodyWalker), typeof(FPSPlayer));
		player.tag = "Player";
		GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(CameraControl));
		camera.tag = "MainCamera";
		camera.GetComponent<CameraControl>().playerObj = player;
		return player.GetComponent<FPSPlayer>();
	}

	/// <summary>"GameManager" with its HUD texts, chat panel and chat line template.</summary>
	protected static GameManager Manager() => Build<GameManager>("GameManager", gm =>
	{
		gm.chatPanel = Make("Chat Panel", gm.gameObject);
		gm.textObject = Make("Chat Line", null, typeof(Text));
	});

	protected static string[] Chat(GameManager gm) => gm.chatPanel.transform.Cast<Transform>().Select(t => t.GetComponent<Text>().text).ToArray();

	/// <summary>"Quest_Manager" with three slots and these pack sizes.</summary>
	protected static Quest_Manager Quests(params int[] packs) =>
		Build<Quest_Manager>("Quest_Manager", q => q.num_quest_pack = packs, 3, typeof(AudioSource), typeof(Animator));

	/// <summary>"FPS Weapons" with weaponOrder 0..7, weapon i numbered i before it wakes.</summary>
	protected static PlayerWeapons Weapons()
	{
		PlayerWeapons weapons = Add<PlayerWeapons>("FPS Weapons");
		weapons.gameObject.SetActive(false);
		weapons.weaponOrder = Enumerable.Range(0, 8).Select(i => Make("weapon " + i, weapons.gameObject)).ToArray();
		foreach (GameObject w in weapons.weaponOrder) w.AddComponent<WeaponBehavior>().weaponNumber = Array.IndexOf(weapons.weaponOrder, w);
		weapons.gameObject.SetActive(true);
		return weapons;
	}
}
