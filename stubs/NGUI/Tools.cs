// Small replacements for NGUITools, iTween and iTweenPath as the game calls them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	static AudioSource listener;

	/// <summary>A copy of prefab as a child of parent, at the parent's place.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	/// <summary>Plays a clip on one shared audio source.</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null) return null;
		if (listener == null) listener = new GameObject("NGUI Sound").AddComponent<AudioSource>();
		listener.clip = clip;
		listener.volume = volume;
		listener.pitch = pitch;
		// Calling Play on the one shared source cuts off any clip still playing. Real NGUI uses
		// PlayOneShot, so its sounds overlap.
		listener.Play();
		return listener;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T c = t.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}

	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}

/// <summary>Moves an object along a path over a time, or shakes it, as a component on that object.</summary>
public class iTween : MonoBehaviour
{
	Vector3[] path;
	float time = 1f, elapsed;
	Vector3 shake, home;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static float Float(Hashtable h, string key, float def) { return h.ContainsKey(key) ? System.Convert.ToSingle(h[key]) : def; }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		// The object moves in straight lines at an even speed, and keys such as easetype, delay
		// and oncomplete are ignored. iTween eases by default and honours those keys.
		t.path = args.ContainsKey("path") ? (Vector3[])args["path"] : new[] { target.transform.position, (Vector3)args["position"] };
		t.time = Float(args, "time", 1f);
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		if (target == null) return;
		iTween t = target.AddComponent<iTween>();
		t.shake = new Vector3(Float(args, "x", 0f), Float(args, "y", 0f), 0f);
		t.home = target.transform.localPosition;
		t.time = Float(args, "time", 1f);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = Mathf.Clamp01(elapsed / time);
		if (path != null) transform.position = PointOnPath(path, f);
		else transform.localPosition = f < 1f ? home + new Vector3(shake.x * Random.Range(-1f, 1f), shake.y * Random.Range(-1f, 1f), 0f) : home;
		if (f >= 1f) Destroy(this);
	}

	/// <summary>The point at fraction f of the path's length.</summary>
	static Vector3 PointOnPath(Vector3[] nodes, float f)
	{
		float total = 0f;
		for (int i = 1; i < nodes.Length; i++) total += Vector3.Distance(nodes[i - 1], nodes[i]);
		float left = f * total;
		for (int i = 1; i < nodes.Length; i++)
		{
			float seg = Vector3.Distance(nodes[i - 1], nodes[i]);
			if (left <= seg && seg > 0f) return Vector3.Lerp(nodes[i - 1], nodes[i], left / seg);
			left -= seg;
		}
		return nodes[nodes.Length - 1];
	}
}

/// <summary>A named path of nodes; enabled paths are listed by name.</summary>
public class iTweenPath : MonoBehaviour
{
	public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
	public string pathName = "";
	public int nodeCount;
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable()
	{
		while (nodes.Count < nodeCount) nodes.Add(Vector3.zero);
		paths[pathName.ToLower()] = this;
	}

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath p;
		return paths.TryGetValue(requestedName.ToLower(), out p) ? p.nodes.ToArray() : null;
	}
}
