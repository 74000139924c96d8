// Stand-in for the Unity engine: objects, components, messages, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = go.CloneTree(null);
			copy.name = go.name + "(Clone)";
			copy.transform.position = go.transform.position;
			copy.transform.rotation = go.transform.rotation;
			PlayerLoop.Activate(copy);
			return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = go.CloneTree(null);
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			PlayerLoop.Activate(copy);
			// This returns the cloned GameObject even when original is a Component. Unity returns
			// the clone's matching component, as the one-argument overload here does.
			return copy;
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj) PlayerLoop.destroyQueue.Add(obj); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in PlayerLoop.ActiveObjects())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeField = true;
		internal bool isAsset;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			PlayerLoop.roots.Add(transform);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && !isAsset && activeField && (transform.parent == null ? PlayerLoop.roots.Contains(transform) : transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && !PlayerLoop.loading) PlayerLoop.Enable(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : class
		{
			T t = GetComponent<T>();
			if (t != null) return t;
			foreach (Transform child in transform.children)
			{
				t = child.gameObject.GetComponentInChildren<T>();
				if (t != null) return t;
			}
			return null;
		}

		/// <summary>
		/// The search includes components on inactive children, and GetComponentInChildren above
		/// does the same. Unity's default versions of both skip inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T) list.Add(c as T);
			foreach (Transform child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}

		public void SetActive(bool value)
		{
			if (activeField == value) return;
			bool was = activeInHierarchy;
			if (!value && was) PlayerLoop.Deactivate(this);
			activeField = value;
			if (value && activeInHierarchy && !PlayerLoop.loading) PlayerLoop.Activate(this);
		}

		public void SetActiveRecursively(bool value)
		{
			SetActive(value);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(value);
		}

		/// <summary>Calls the method of that name, of any access level, on every component.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
				if (PlayerLoop.Call(c, methodName, value)) found = true;
			if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>Finds an active object by name, or by a path of names ending at it.</summary>
		public static GameObject Find(string name)
		{
			// Trimming the slashes lets "/Name" match an object at any depth. In Unity, a leading
			// slash accepts only an object with no parent.
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in PlayerLoop.ActiveObjects())
			{
				if (go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				while (i >= 0 && t.parent != null && t.parent.name == parts[i]) { t = t.parent; i--; }
				if (i < 0) return go;
			}
			return null;
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			bool top = map == null;
			if (top) map = new Dictionary<Object, Object>();
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeField = activeField;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.CopyLocal(transform);
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = c.CloneFor(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
			{
				GameObject cg = child.gameObject.CloneTree(map);
				cg.transform.SetParentLocal(copy.transform);
			}
			if (top) foreach (Object o in map.Values) if (o is Component && !(o is Transform)) ((Component)o).Remap(map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.destroyed = false;
			return c;
		}

		/// <summary>Points fields that refer inside the copied tree at the copy.</summary>
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(this);
					Object o = v as Object;
					if (!ReferenceEquals(o, null) && map.ContainsKey(o)) f.SetValue(this, map[o]);
					else if (v is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object e = a.GetValue(i) as Object;
							if (!ReferenceEquals(e, null) && map.ContainsKey(e)) a.SetValue(map[e], i);
						}
						f.SetValue(this, a);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (gameObject != null && gameObject.activeInHierarchy && !PlayerLoop.loading && this is MonoBehaviour)
					PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)base.CloneFor(owner);
			m.awoken = m.started = false;
			return m;
		}

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { PlayerLoop.invokes.Add(new PlayerLoop.Pending { owner = this, method = methodName, due = Time.fixedTime + time }); }

		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = PlayerLoop.Find(GetType(), methodName);
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
			return PlayerLoop.Start(this, (IEnumerator)m.Invoke(this, args));
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal Coroutine waitFor;
		internal bool done;
		internal int startFrame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The type argument is ignored, so adding a component adds nothing it requires. Unity adds the
	/// required components as well.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
