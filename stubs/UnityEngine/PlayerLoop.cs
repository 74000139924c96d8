// Stand-in for the Unity engine: the player loop that the host drives. It runs Awake, OnEnable,
// Start and Update, Invoke and coroutines on game time, trigger contacts between box colliders,
// and removes destroyed objects at the end of each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Pending { public MonoBehaviour owner; public string method; public float due; }

		internal static List<Transform> roots = new List<Transform>();
		internal static bool loading;
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Game time of one frame.</summary>
		public static float FrameStep = 1f / 60f;
		/// <summary>The level that Application.LoadLevel asked for; the host builds it after the frame.</summary>
		public static string PendingLevel;
		public static bool QuitRequested;
		public static string LoadedLevel = "";
		/// <summary>Errors and exceptions logged since the last clear.</summary>
		public static List<string> Errors = new List<string>();

		static PlayerLoop() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

		/// <summary>Drops the current scene and starts building the next one; nothing wakes until EndLoad.</summary>
		public static void BeginLoad(string level)
		{
			// Unlike Unity, which calls OnDisable and OnDestroy on the behaviours of a scene it
			// unloads, this stub only marks the old objects destroyed and calls none of their
			// methods.
			foreach (Transform t in roots.ToArray()) MarkDestroyed(t.gameObject);
			roots.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			contacts.Clear();
			PendingLevel = null;
			LoadedLevel = level;
			loading = true;
		}

		/// <summary>Wakes the built scene: Awake and OnEnable on every active object.</summary>
		public static void EndLoad()
		{
			loading = false;
			foreach (Transform t in roots.ToArray()) Activate(t.gameObject);
		}

		public static IEnumerable<GameObject> ActiveObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (Transform t in roots.ToArray()) Collect(t, list);
			return list;
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			if (t.gameObject.destroyed || !t.gameObject.activeField) return;
			list.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Collect(c, list);
		}

		internal static void Activate(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Enable(c);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		internal static void Enable(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || !c.gameObject.activeInHierarchy) return;
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
			if (m.enabled && c.gameObject.activeInHierarchy) Call(m, "OnEnable", null);
		}

		internal static void Deactivate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null) continue;
				coroutines.RemoveAll(r => r.owner == (object)m);
				if (m.enabled && m.awoken) Call(m, "OnDisable", null);
			}
		}

		internal static MethodInfo Find(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 1)) found = m;
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a method by name; an exception is logged, as the engine does, and the caller goes on.</summary>
		internal static bool Call(object target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, startFrame = Time.frameCount };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (true)
			{
				if (c.stack.Count == 0) { c.done = true; return; }
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is WaitForSeconds) { c.waitUntil = Time.fixedTime + ((WaitForSeconds)y).seconds; return; }
				if (y is Coroutine) { c.waitFor = (Coroutine)y; return; }
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				return;
			}
		}

		/// <summary>One frame: Start and Update, invokes, coroutines, trigger contacts, then destruction.</summary>
		public static void Frame()
		{
			// Unity advances time by the measured length of each frame; here every frame adds
			// exactly FrameStep of game time.
			Time.fixedTime += FrameStep;
			Time.frameCount++;
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			foreach (MonoBehaviour m in list)
			{
				if (m.destroyed || !m.enabled || !m.gameObject.activeInHierarchy) continue;
				if (!m.started) { m.started = true; Call(m, "Start", null); }
				if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Call(m, "Update", null);
			}
			foreach (Pending p in invokes.ToArray())
			{
				if (p.due > Time.fixedTime) continue;
				invokes.Remove(p);
				if (!p.owner.destroyed) Call(p.owner, p.method, null);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (c.startFrame == Time.frameCount || (c.waitFor != null && !c.waitFor.done) || Time.fixedTime < c.waitUntil) continue;
				c.waitFor = null;
				Step(c);
				if (c.done) coroutines.Remove(c);
			}
			Physics();
			Input.EndFrame();
			Flush();
		}

		/// <summary>
		/// Unity sends trigger messages only when a collider is a trigger and one side has a
		/// Rigidbody; this stub pairs any two enabled colliders on different objects, and through
		/// Overlaps only boxes ever meet.
		/// </summary>
		static void Physics()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components) if (c is Collider && ((Collider)c).enabled) all.Add((Collider)c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
			foreach (var pair in now)
				if (!contacts.Contains(pair)) Touch(pair, "OnTriggerEnter");
			foreach (var pair in contacts)
				if (!now.Contains(pair) && all.Contains(pair.Item1) && all.Contains(pair.Item2)) Touch(pair, "OnTriggerExit");
			contacts = now;
		}

		static void Touch((Collider, Collider) pair, string message)
		{
			foreach (Component c in pair.Item1.gameObject.components.ToArray()) Call(c, message, pair.Item2);
			foreach (Component c in pair.Item2.gameObject.components.ToArray()) Call(c, message, pair.Item1);
		}

		/// <summary>
		/// Unity calls OnDestroy on each destroyed behaviour; this stub calls only OnDisable and
		/// never OnDestroy.
		/// </summary>
		static void Flush()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue)
				{
					if (o.destroyed) continue;
					GameObject go = o as GameObject;
					if (go != null)
					{
						Deactivate(go);
						if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform); else roots.Remove(go.transform);
						MarkDestroyed(go);
					}
					else
					{
						Component c = (Component)o;
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable", null);
						c.gameObject.components.Remove(c);
						c.destroyed = true;
					}
				}
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}
	}
}
