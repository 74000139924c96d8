using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Helpers that make the scenes' objects: plain objects, buttons, and the wiring of a script's
/// public fields to child objects named after them.
/// </summary>
public static class Build
{
	public static GameObject Go(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>A new object with one script, its fields wired.</summary>
	public static T Make<T>(string name, GameObject parent, bool active = true, params object[] counts) where T : Component, new()
	{
		return Wire(Go(name, parent, active).AddComponent<T>(), counts);
	}

	/// <summary>A button: a tap sends ButtonClick with its name to target.</summary>
	public static GameObject Button(string name, GameObject parent, GameObject target, string label = null)
	{
		GameObject go = Go(name, parent);
		go.AddComponent<ButtonManager_GARNEREL>().target = target;
		if (label != null) Label(label, go, "");
		return go;
	}

	/// <summary>An NGUI button that sends a method by name to target.</summary>
	public static GameObject MessageButton(string name, GameObject parent, GameObject target, string method)
	{
		GameObject go = Go(name, parent);
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = method;
		return go;
	}

	public static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel l = Go(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	public static UISprite Sprite(string name, GameObject parent, string sprite = "")
	{
		UISprite s = Go(name, parent).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	public static AudioSource Audio(GameObject go, string clip, bool loop = false)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = (AudioClip)Resources.Load("Sound/" + clip);
		a.loop = loop;
		return a;
	}

	/// <summary>Makes an object tree a prefab that Instantiate copies.</summary>
	public static GameObject Prefab(string path, GameObject go)
	{
		Resources.Register(path, go);
		return go;
	}

	/// <summary>
	/// Fills each empty public field of the script with a child object named after it: labels,
	/// sprites (showing their name, as art is blank), inputs, objects (made inactive, as effects and popups start) and transforms; arrays
	/// get one child an element ("Name0", "Name1"...), as many as they hold or as counts gives
	/// ("Name", count pairs).
	/// </summary>
	public static T Wire<T>(T script, params object[] counts) where T : Component
	{
		Dictionary<string, int> sizes = new Dictionary<string, int>();
		for (int i = 0; i + 1 < counts.Length; i += 2) sizes[(string)counts[i]] = (int)counts[i + 1];
		GameObject go = script.gameObject;
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type t = f.FieldType;
			if (t.IsArray && IsWired(t.GetElementType()))
			{
				Array a = (Array)f.GetValue(script);
				int n = sizes.ContainsKey(f.Name) ? sizes[f.Name] : a == null ? 0 : a.Length;
				Array filled = Array.CreateInstance(t.GetElementType(), n);
				for (int i = 0; i < n; i++)
				{
					object old = a != null && i < a.Length ? a.GetValue(i) : null;
					filled.SetValue(old != null && !old.Equals(null) ? old : Child(t.GetElementType(), f.Name + i, go), i);
				}
				f.SetValue(script, filled);
			}
			else if (IsWired(t))
			{
				object v = f.GetValue(script);
				if (v == null || v.Equals(null)) f.SetValue(script, Child(t, f.Name, go));
			}
		}
		return script;
	}

	static bool IsWired(Type t)
	{
		return t == typeof(UILabel) || t == typeof(UISprite) || t == typeof(UIInput) || t == typeof(GameObject) || t == typeof(Transform);
	}

	static object Child(Type t, string name, GameObject parent)
	{
		if (t == typeof(GameObject)) return Go(name, parent, false);
		GameObject go = Go(name, parent);
		if (t == typeof(Transform)) return go.transform;
		if (t == typeof(UIInput))
		{
			UIInput input = go.AddComponent<UIInput>();
			input.label = Label("Label", go, "");
			return input;
		}
		Component c = go.AddComponent(t);
		if (c is UISprite) ((UISprite)c).spriteName = name;
		return c;
	}
}
