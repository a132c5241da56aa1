// Stand-in for the Unity engine's services and built-in components: time, input, saved preferences, scenes, animation, audio, physics data, rendering data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	/// <summary>The host sets what a player presses and where the mouse is.</summary>
	public static class Input
	{
		public static bool anyKey { get; set; }
		public static Vector3 mousePosition { get; set; }
	}

	/// <summary>Kept in memory; Save writes them to a text file (PLAYERPREFS_FILE, default playerprefs.txt) that the next run reads back.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string[] f in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(f => f.Length == 3))
						values[f[1]] = f[0] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)int.Parse(f[2], CultureInfo.InvariantCulture);
				return values;
			}
		}

		public static void SetInt(string key, int value) => Values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() => Values.Clear();

		public static void Save() => File.WriteAllLines(FilePath, Values.Select(p =>
			(p.Value is float ? "f\t" : "i\t") + p.Key + "\t" + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
	}

	public static class Application
	{
		/// <summary>Raised by Quit; the host ends its run on it.</summary>
		public static event Action quitting;
		public static void Quit() => quitting?.Invoke();
	}

	public static class Resources
	{
		/// <summary>Inactive objects too.</summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
			Host.objects.SelectMany(g => g is T t ? new[] { t } : g.components.OfType<T>()).ToArray();
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (ignore) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
			else { ignored.Remove((collider1, collider2)); ignored.Remove((collider2, collider1)); }
		}

		public static bool GetIgnoreCollision(Collider collider1, Collider collider2) => ignored.Contains((collider1, collider2));
	}

	public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeLoadType loadType { get; }
		public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType = RuntimeInitializeLoadType.AfterSceneLoad) { this.loadType = loadType; }
	}

	public class HideInInspector : Attribute { }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class ExecuteInEditMode : Attribute { }

	/// <summary>Parameters only: bools, floats and triggers.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
		/// <summary>
		/// A trigger stays true until set again, unlike Unity, where the Animator resets a trigger
		/// once a transition uses it.
		/// </summary>
		public void SetTrigger(string name) => parameters[name] = true;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		/// <summary>
		/// Play and PlayOneShot do nothing in this stub, unlike Unity, where the source plays the
		/// clip.
		/// </summary>
		public void Play() { }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
		/// <summary>
		/// Only _Color and floats already set count as present here, unlike Unity, which answers
		/// from the shader's properties.
		/// </summary>
		public bool HasProperty(string name) => name == "_Color" || floats.ContainsKey(name);
	}

	public class MeshRenderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public enum ParticleSystemTriggerEventType { Inside, Outside, Enter, Exit }

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Color32 startColor { get; set; }
		}

		readonly Dictionary<ParticleSystemTriggerEventType, List<Particle>> triggered = new Dictionary<ParticleSystemTriggerEventType, List<Particle>>();
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;

		/// <summary>
		/// Returns only what SetTriggerParticles last stored for the type, unlike Unity, which
		/// reports the simulated particles that met the trigger condition.
		/// </summary>
		public int GetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles)
		{
			particles.Clear();
			if (triggered.TryGetValue(type, out List<Particle> kept)) particles.AddRange(kept);
			return particles.Count;
		}

		public void SetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles) => triggered[type] = particles.ToList();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	/// <summary>Records the scene that was loaded; scenes are not built.</summary>
	public static class SceneManager
	{
		static Scene active;
		/// <summary>
		/// Only the index is recorded and the current objects stay, unlike Unity, which unloads the
		/// scene and loads the new one.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex) => active = new Scene { buildIndex = sceneBuildIndex };
		public static Scene GetActiveScene() => active;
	}
}
