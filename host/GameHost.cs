using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: loads the first scene, runs frames, and takes a user's taps as
/// typed commands.
/// </summary>
public static class GameHost
{
	public static bool Quit;

	/// <summary>Loads the first scene, as the player does.</summary>
	public static void Start()
	{
		Quit = false;
		PlayerLoop.QuitRequested = false;
		Load("Title");
	}

	public static void Load(string scene)
	{
		PlayerLoop.BeginLoad(scene);
		Scenes.Build(scene);
		PlayerLoop.EndLoad();
	}

	/// <summary>Runs the game for that many seconds of game time.</summary>
	public static void Wait(float seconds)
	{
		int frames = (int)Math.Round(seconds / PlayerLoop.FrameStep);
		for (int i = 0; i < frames && !Quit; i++) Frame();
	}

	/// <summary>One frame; an answer on its way from the server is awaited first, as on a fast network.</summary>
	public static void Frame()
	{
		for (int i = 0; i < 1000 && SJNetPrc.Instance.isWait; i++) System.Threading.Thread.Sleep(1);
		PlayerLoop.Frame();
		if (PlayerLoop.PendingLevel != null) Load(PlayerLoop.PendingLevel);
		if (PlayerLoop.QuitRequested) Quit = true;
	}

	static string[] Split(string line)
	{
		List<string> parts = new List<string>();
		StringBuilder cur = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"') { quoted = !quoted; any = true; }
			else if (c == ' ' && !quoted) { if (any) parts.Add(cur.ToString()); cur.Clear(); any = false; }
			else { cur.Append(c); any = true; }
		}
		if (any) parts.Add(cur.ToString());
		return parts.ToArray();
	}

	/// <summary>Runs one command line; what it prints goes to Debug's output.</summary>
	public static void Command(string line)
	{
		string[] a = Split(line.Trim());
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		GameObject go;
		switch (a[0])
		{
			case "scene": Load(a[1]); break;
			case "wait": Wait(float.Parse(a[1], System.Globalization.CultureInfo.InvariantCulture)); break;
			case "seed": UnityEngine.Random.InitState(int.Parse(a[1])); break;
			case "click":
				go = Find(a[1]);
				if (go != null) go.SendMessage("OnClick");
				break;
			case "type":
				go = Find(a[1]);
				if (go != null) go.GetComponentInChildren<UIInput>().text = a.Length > 2 ? a[2] : "";
				break;
			case "touch":
				TouchPhase phase = a[1] == "down" ? TouchPhase.Began : a[1] == "move" ? TouchPhase.Moved : TouchPhase.Ended;
				Input.SetTouch(phase, float.Parse(a[2]), float.Parse(a[3]));
				Frame();
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
				Frame();
				break;
			case "show": Debug.Output(Screen()); break;
			case "fish": Debug.Output(Fish()); break;
			case "quit": Quit = true; break;
			default: Debug.Output("unknown command: " + a[0]); break;
		}
		if (PlayerLoop.QuitRequested) Quit = true;
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Debug.Output("no active object: " + name);
		return go;
	}

	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	/// <summary>The screen as text: the active labels' texts and the shown sprites' names, and the sounds playing.</summary>
	public static string Screen()
	{
		GameData_GARNEREL d = GameData_GARNEREL.Instance;
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("== " + PlayerLoop.LoadedLevel + " (" + Time.fixedTime.ToString("0.00") + "s) language " + d.Language +
			", music " + (d.BGM ? "on" : "off") + ", effects " + (d.EFFECT ? "on" : "off") + ", user " + d.UserIndex + " " + d.UserID + ", coin " + d.Coin);
		foreach (GameObject go in PlayerLoop.ActiveObjects())
		{
			UILabel l = go.GetComponent<UILabel>();
			if (l != null && l.enabled && l.alpha > 0 && l.text.Trim() != "") sb.AppendLine(PathOf(go.transform) + ": " + l.text);
			UISprite s = go.GetComponent<UISprite>();
			if (s != null && s.enabled && s.alpha > 0 && s.spriteName != "") sb.AppendLine(PathOf(go.transform) + ": [" + s.spriteName + "]");
			AudioSource au = go.GetComponent<AudioSource>();
			if (au != null && au.isPlaying) sb.AppendLine(PathOf(go.transform) + ": playing " + au.clip.name);
		}
		return sb.ToString().TrimEnd();
	}

	/// <summary>Where the fish are on the screen, so a player can aim.</summary>
	public static string Fish()
	{
		StringBuilder sb = new StringBuilder();
		Camera cam = Camera.main;
		foreach (GameObject go in PlayerLoop.ActiveObjects())
		{
			FishManager f = go.GetComponent<FishManager>();
			if (f == null) continue;
			Vector3 p = cam.WorldToScreenPoint(go.transform.position);
			if (p.x < 0 || p.x > UnityEngine.Screen.width || p.y < 0 || p.y > UnityEngine.Screen.height) continue;
			sb.AppendLine("fish " + f.GetFishIndex() + " at " + (int)p.x + " " + (int)p.y + " hp " + f.FishHp);
		}
		return sb.ToString().TrimEnd();
	}
}
