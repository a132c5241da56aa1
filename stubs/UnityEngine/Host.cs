// Stand-in for the part of the Unity engine that hosts the scripts: start-up, the frame loop and the life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		/// <summary>Runs the game assembly's [RuntimeInitializeOnLoadMethod] methods, BeforeSceneLoad first.</summary>
		public static void Boot()
		{
			try { Assembly.Load("Game"); } catch (IOException) { }
			var found = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine"))
				.SelectMany(a => a.GetTypes())
				.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Select(m => (m, attr: m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()))
				.Where(x => x.attr != null)
				.OrderBy(x => x.attr.loadType != RuntimeInitializeLoadType.BeforeSceneLoad);
			// Both load types run here, before any scene object is made, unlike Unity, which runs
			// AfterSceneLoad methods only once the first scene has loaded.
			foreach (var (m, _) in found) m.Invoke(null, null);
		}

		/// <summary>One frame: Start for new behaviours, Update, coroutines, LateUpdate, then the due destroys.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			frame++;
			var live = objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in live)
				if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in live)
				if (Runs(mb) && mb.started) Call(mb, "Update");
			foreach (Coroutine co in coroutines.ToList())
				if (coroutines.Contains(co) && co.steppedFrame < frame && Time.time >= co.resumeAt) Step(co);
			foreach (MonoBehaviour mb in live)
				if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
			var due = destroyQueue.Where(d => d.time <= Time.time).ToList();
			destroyQueue.RemoveAll(due.Contains);
			foreach (var (obj, _) in due) DestroyNow(obj);
		}

		/// <summary>Drops every object and resets the clock and input, so that the next scene starts empty.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects) DestroyNow(g, false);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.anyKey = false;
			Input.mousePosition = Vector3.zero;
		}

		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;

		internal static IEnumerable<GameObject> Subtree(GameObject g) =>
			new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

		/// <summary>Fires Awake/OnEnable or OnDisable for the objects under g whose active state changed.</summary>
		internal static void Refresh(GameObject g)
		{
			foreach (GameObject o in Subtree(g).ToList())
			{
				bool now = o.activeInHierarchy;
				if (now == o.wasActive || o.destroyed) continue;
				o.wasActive = now;
				foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (now) Activate(mb);
					else
					{
						if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
						coroutines.RemoveAll(c => c.owner == mb);
					}
				}
			}
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		/// <summary>Calls a message method as the engine does: exceptions are logged, not thrown.</summary>
		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			if (!methods.TryGetValue((mb.GetType(), name), out MethodInfo m))
			{
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(mb.GetType(), name)] = m;
			}
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(mb.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void Step(Coroutine co)
		{
			co.steppedFrame = frame;
			try
			{
				if (!co.routine.MoveNext()) { coroutines.Remove(co); return; }
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(co.owner.GetType().Name + " coroutine: " + e);
				coroutines.Remove(co);
				return;
			}
			// Any yielded value other than WaitForSeconds resumes on the next frame. A yielded
			// nested coroutine is therefore not waited for, unlike Unity, which waits until it
			// finishes.
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		static void DestroyNow(Object obj, bool detach = true)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (GameObject o in Subtree(g).ToList())
				{
					foreach (Component c in o.components) c.destroyed = true;
					coroutines.RemoveAll(c => c.owner.gameObject == o);
					o.destroyed = true;
					if (detach) objects.Remove(o);
				}
				if (detach) g.transform.SetParentRaw(null);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(co => co.owner == c);
				c.destroyed = true;
			}
			obj.destroyed = true;
		}
	}
}
