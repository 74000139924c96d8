/*
 * Builds the tutorial scene in code: a camera, a UI root holding Stage001, Stage002 and the iTween
 * path "Path1" between them, and a TutorialManager whose fields are filled with the objects made
 * here. Popups, button labels, text boxes and step buttons are created under the root and handed
 * to the manager, so each lookup by name must come after the object it looks for.
 */
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Tutorial: the map's first stage, the player and its path "Path1", the intro, stage info,
	/// game-ready, character and gun popups, the text boxes, the step buttons and the loading page.
	/// </summary>
	static void Tutorial()
	{
		NetStateObject();
		Go("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
		GameObject root = Go("UI Root");
		GameObject stage = Go("Stage001", root, true, -0.8f, 1.2f);
		Go("Stage002", root, true, 0.8f, 2.4f);
		iTweenPath path = Go("Path1", root).AddComponent<iTweenPath>();
		path.pathName = "Path1";
		// The first and last nodes repeat the coordinates given to Stage001 and Stage002, with (0,
		// 1.8) halfway between.
		path.nodes.Add(new Vector3(-0.8f, 1.2f, 0));
		path.nodes.Add(new Vector3(0f, 1.8f, 0));
		path.nodes.Add(new Vector3(0.8f, 2.4f, 0));
		path.nodeCount = 3;

		GameObject manager = Go("TutorialManager");
		Audio(manager, "lobby_bgm", true);
		TutorialManager tuto = manager.AddComponent<TutorialManager>();
		tuto.Player = Go("Player", root);
		Sprite("PlayerSprite", tuto.Player, "map_player");
		GameObject popups = Go("Popups", root);
		tuto.StageInfoPopup = Make<StageInfoToturialUISet>("StageInfoPopup", popups, false).gameObject;
		tuto.GameReadyPopup = GameReady(popups).gameObject;
		tuto.TutorialLoading = Loading<TutoLoading>("TutoLoading", popups).gameObject;
		tuto.CharacterChangePopup = ListShop<CharacterShopUI_Set, CharacterList_Set, CharacterListItem_Set>("Character", popups, null);
		// Looks up the table by name inside the popup just built; if no child has that name, Find
		// returns null and this line throws.
		tuto.CharacterList = tuto.CharacterChangePopup.transform.Find("CharacterTable").gameObject;
		tuto.CharacterList.SetActive(false);
		tuto.GunShopPopup = ListShop<GunChangeUI_set, GunList_Set, GunListItem_Set>("Gun", popups, null);
		tuto.GunList = tuto.GunShopPopup.transform.Find("GunTable").gameObject;
		tuto.GunList.SetActive(false);
		foreach (string b in new[] { "CoinShopButton", "FishListButton", "OptionButton", "MailButton", "PKCButton" })
			Go(b, root);
		// GameObject.Find searches active objects by name, so these labels depend on the buttons
		// made in the loop above.
		tuto.CoinShopLabel = Label("CoinShopLabel", GameObject.Find("CoinShopButton"), "");
		tuto.FishListLabel = Label("FishListLabel", GameObject.Find("FishListButton"), "");
		tuto.OptionLabel = Label("OptionLabel", GameObject.Find("OptionButton"), "");
		tuto.MailLabel = Label("MailLabel", GameObject.Find("MailButton"), "");
		tuto.PKCLabel = Label("PKCLabel", GameObject.Find("PKCButton"), "");
		Wire(tuto, "TextBox", 26);
		foreach (GameObject box in tuto.TextBox) Label("Text", box, "");
		GameObject steps = Go("Steps", root);
		// i <= 26 gives 27 buttons, Step0 through Step26.
		for (int i = 0; i <= 26; i++) Button("Step" + i, steps, manager);
	}
}
