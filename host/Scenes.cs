using UnityEngine;
using static Build;

/// <summary>
/// The game's scenes, built with the objects that the scripts load, find and send to, under those
/// names, with their public fields wired. Scene files are not written; art is blank.
/// </summary>
public static partial class Scenes
{
	public static void Build(string scene)
	{
		Prefabs();
		switch (scene)
		{
			case "Title": Title(); break;
			case "Main_GARNEREL": Lobby(); break;
			case "GameBase": GameBase(false); break;
			case "Tutorial": Tutorial(); break;
			case "TutorialIngame": GameBase(true); break;
			default: Debug.LogError("no scene " + scene); break;
		}
	}

	static void Title()
	{
		Go("Title").AddComponent<initialization>();
		Label("TitleLabel", Go("UI Root"), "FISHING");
	}

	/// <summary>The request state, its popups and the network error popup, in every scene that sends.</summary>
	static NetState NetStateObject()
	{
		NetState net = Go("NetState").AddComponent<NetState>();
		GameObject error = Make<ErrorPopupUI_Set>("NetErrorPopup", net.gameObject, false).gameObject;
		Button("Errorpopup", error, error);
		net.NetErrorPopup = error;
		net.ErrorPopupObj = Go("ErrorPopup", net.gameObject, false);
		net.ErrorLabel = Label("ErrorLabel", net.ErrorPopupObj, "");
		Button("ErrorOkButton", net.ErrorPopupObj, net.gameObject);
		net.WaitSprite = Sprite("WaitSprite", net.gameObject, "loading_wait").gameObject;
		net.WaitSprite.SetActive(false);
		net.ReconnectPopup = ReconnectPopup;
		return net;
	}

	static GameObject ReconnectPopup;
	static bool prefabsMade;

	/// <summary>The prefabs that scripts instantiate by path or from a field.</summary>
	static void Prefabs()
	{
		if (prefabsMade) return;
		prefabsMade = true;
		GameObject popup = Go("ErrorPopup1");
		Wire(popup.AddComponent<ErrorPopupUI_Set1>());
		MessageButton("YesButton", popup, popup, "ButtonClick2");
		MessageButton("NoButton", popup, popup, "ButtonClick2");
		ReconnectPopup = Prefab("Host/ErrorPopup1", popup);

		for (int i = 1; i <= 4; i++)
		{
			GameObject shot = Go("ShotCol00" + i);
			shot.tag = "ShotCol";
			shot.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1f);
			shot.AddComponent<Particle_Del>();
			GameObject sound = Go("ShotSound", shot);
			sound.AddComponent<AudioSource>();
			sound.AddComponent<SoundBox>();
			Prefab("Prefab/Gun/ShotCol00" + i, shot);
		}
		GameObject earn = Go("Earn_fish");
		Audio(earn, "earn_fish");
		earn.AddComponent<Earn_fish>();
		earn.AddComponent<Particle_Del>();
		Prefab("GARNEREL_UI/Earn_fish", earn);
		foreach (string effect in new[] { "GARNEREL_UI/PF_Ef_fish_dead", "GARNEREL_UI/PF_Ef_fish_dead2", "Prefab/etc/BlackWall", "Prefab/etc/BlackWall2" })
		{
			GameObject e = Go(effect.Substring(effect.LastIndexOf('/') + 1));
			e.AddComponent<Particle_Del>();
			Prefab(effect, e);
		}
	}

	/// <summary>A fish prefab for each fish of the table: the fish, its collider and its picture.</summary>
	static System.Collections.Generic.HashSet<string> fishMade = new System.Collections.Generic.HashSet<string>();

	static void FishPrefabs()
	{
		foreach (FishsInfo.Fish fish in FishsInfo.FishData)
		{
			string path = "Prefab/Fish/" + fish.mesh;
			if (!fishMade.Add(path)) continue;
			GameObject go = Go(fish.mesh);
			go.AddComponent<FishManager>();
			go.AddComponent<FishAnimation>();
			go.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.25f, 1f);
			Sprite(fish.mesh, go, fish.ui);
			Prefab(path, go);
		}
	}

	/// <summary>A loading page: a tip, its picture, a gauge and five little fish.</summary>
	static T Loading<T>(string name, GameObject parent) where T : Component, new()
	{
		return Make<T>(name, parent, false, "MiniFish", 5);
	}
}
