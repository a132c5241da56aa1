// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get => _name; set => _name = value; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>Destroyed at the end of the frame (or t seconds later); a GameObject takes its children along.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Host.destroyQueue.Add((obj, Time.time + t));
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			Instantiate(original, null, t => { t.position = position; t.rotation = rotation; });

		public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, null);

		/// <summary>Clones a GameObject (or a component's GameObject) with its components and children; references inside the copy are pointed at the copy.</summary>
		static T Instantiate<T>(T original, Transform parent, Action<Transform> place) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, parent, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
			place?.Invoke(copy.transform);
			Host.Refresh(copy);
			return (T)map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			go.wasActive = false;
			go.activeSelf = source.activeSelf;
			go.tag = source.tag;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			go.transform.SetParentRaw(parent);
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Skip(1))
			{
				// MemberwiseClone copies every field, private and unserialized ones too; Unity's
				// Instantiate builds a fresh component and copies only serialized fields, so the
				// others start at their initial values there.
				var cc = (Component)c.MemberwiseClone();
				cc.gameObject = go;
				if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToList())
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
					else if (v is Array a)
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType)
						f.SetValue(c, Activator.CreateInstance(v.GetType(), list));
				}
		}

		/// <summary>Components of that type on active objects, as an array of that element type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Host.objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).ToArray<Object>()).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}

		public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool wasActive = true;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }

		/// <summary>Passing typeof(RectTransform) gives the object a RectTransform, as a UI object has.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			this.components.Add(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			this.components[0].gameObject = this;
			Host.objects.Add(this);
			foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.Refresh(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (wasActive && c is MonoBehaviour mb) Host.Activate(mb);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Inactive objects are searched as well in this stub; Unity's GetComponentInParent skips
		/// them unless asked to include them.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T>()) return c;
			return default;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			Host.Subtree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		/// <summary>Calls the named method, public or private, on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				Host.Call(mb, methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub; Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Host.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(co);
			Host.Step(co);
			return co;
		}

		public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int steppedFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Position follows the parents by translation; rotation by composition.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// Unlike Unity, the parent's rotation and scale never turn or stretch the offset.
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => _parent;
			set
			{
				// Only the world position is kept; Unity's parent setter also keeps world rotation
				// and scale, while here localRotation and localScale stay as they were.
				Vector3 p = position;
				SetParentRaw(value);
				position = p;
				Host.Refresh(gameObject);
			}
		}

		internal void SetParentRaw(Transform value)
		{
			_parent?.children.Remove(this);
			_parent = value;
			_parent?.children.Add(this);
		}

		public Transform root => _parent == null ? this : _parent.root;

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position, worldUp);

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform { }
}
