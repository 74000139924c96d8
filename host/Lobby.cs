/*
 * Builds the Main_GARNEREL scene in one pass: the title's login objects and the whole lobby, with
 * its stage map, bottom menu, popups, shops and lists. Most popups start inactive under "Popups".
 * Each script is wired with Build.Wire only after the fields set here by hand, because Wire fills
 * only fields that are still empty. Every list gets a camera, an anchored table and a row
 * registered with Build.Prefab, which the list scripts copy at run time. The helpers in Shops.cs
 * fill more UIManager_GARNEREL menu slots.
 */
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Main_GARNEREL: the title's login on "LangageManager", then, loaded again, the lobby.
	/// </summary>
	static void Lobby()
	{
		NetStateObject();
		Go("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		GameObject root = Go("UI Root");

		//== 타이틀
		GameObject lang = Go("LangageManager");
		lang.AddComponent<XML_Parser_GARNEREL>();
		TitleManager title = lang.AddComponent<TitleManager>();
		title.TitleUI = Go("TitleUI", root, false);
		Label("TitleLabel", title.TitleUI, "FISHING");
		GameObject noVer = Make<NoVerUI_Set>("NoVerPopup", root, false).gameObject;
		Button("Button", noVer, noVer);
		title.NoVerPopup = noVer;
		// Loading passes false to Make, so this page starts hidden, and its counts give it five
		// MiniFish children.
		title.LoadingPage = Loading<LoadingManager2>("LoadingPage2", root).gameObject;

		//== 로비
		GameObject lobby = Go("_UIManager");
		Audio(lobby, "lobby_bgm", true);
		UIManager_GARNEREL ui = lobby.AddComponent<UIManager_GARNEREL>();
		ui.CoinLabel = Label("CoinLabel", root, "");
		GameObject popups = Go("Popups", root);

		// 지도: 스테이지, 화살표, 챕터 구름
		GameObject map = Go("Map", root);
		// Indexed by stage number, so slot 0 stays empty and the array is one longer than the
		// mission count.
		GameObject[] stages = new GameObject[StageInfo.MissionData.Count + 1];
		// Stages are built from the last down to the first, so each stage's following stage
		// already exists when nextStage is set below.
		for (int n = StageInfo.MissionData.Count; n >= 1; n--)
		{
			GameObject stage = Button("Stage" + n.ToString("000"), map, lobby);
			// Stages zigzag up the map, with odd stages at x -0.8 and even stages at 0.8, each 1.2
			// higher. Stage 1 sits at (-0.8, 1.2) and stage 2 at (0.8, 2.4).
			stage.transform.localPosition = new Vector3(n % 2 == 0 ? 0.8f : -0.8f, n * 1.2f, 0);
			GameObject number = Go("StageNumber", stage);
			for (int i = 0; i < 5; i++) Sprite("number" + i, number);
			StageUI_Set set = stage.AddComponent<StageUI_Set>();
			set.FlagSprite = Sprite("FlagSprite", stage, "stage_flag");
			set.ClearSprite = Sprite("ClearSprite", stage, "stage_clear");
			set.NonClearSprite = Sprite("NonClearSprite", stage, "stage_lock");
			// Wire keeps the three sprites set above and makes children only for the script's
			// other empty fields.
			Wire(set);
			// For the last stage, n + 1 equals the array length, so the index falls back to n,
			// whose slot is still null, and the stage points to itself. With three missions,
			// Stage003 points to itself and Stage002 points to Stage003.
			set.nextStage = stages[n + 1 < stages.Length ? n + 1 : n] ?? stage;
			iTweenPath path = stage.AddComponent<iTweenPath>();
			path.pathName = stage.name;
			path.nodeCount = 3;
			path.enabled = false;
			stages[n] = stage;
			// The two arrows step 0.55 across and 0.4 up toward the next stage. For stage 1 they
			// sit at (-0.25, 1.6) and (0.3, 2.0).
			for (int i = 1; i <= 2; i++)
			{
				GameObject arrow = Go("Arrow" + n.ToString("000") + "_" + i, map, true, n % 2 == 0 ? 0.8f - 0.55f * i : -0.8f + 0.55f * i, n * 1.2f + 0.4f * i);
				ArrowUI_Set set2 = arrow.AddComponent<ArrowUI_Set>();
				set2.Arrow1 = Sprite("Arrow1", arrow, "arrow_on");
				set2.Arrow2 = Sprite("Arrow2", arrow, "arrow_off");
			}
		}
		ui.Player = Go("Player", map);
		Sprite("PlayerSprite", ui.Player, "map_player");
		// ChapterClouds and ChapterLabels must already be allocated by UIManager_GARNEREL, and
		// ChapterLabels must be at least as long.
		for (int c = 0; c < ui.ChapterClouds.Length; c++)
		{
			// The clouds are 6 units apart, which is five stages' height. Chapter 1's cloud is at
			// y 3.6 and chapter 2's at 9.6, and each chapter label sits two stages lower, at 1.2
			// and 7.2.
			ui.ChapterClouds[c] = Go("Chapter" + (c + 1) + "Cloud", map, true, 0, (c * 5 + 3) * 1.2f);
			Sprite("Cloud", ui.ChapterClouds[c], "cloud").gameObject.AddComponent<CloudAnimation>();
			ui.ChapterLabels[c] = Label("Chapter" + (c + 1) + "Label", map, "");
			ui.ChapterLabels[c].transform.localPosition = new Vector3(0, (c * 5 + 1) * 1.2f, 0);
		}

		// 아래 메뉴 버튼
		LanguageOption language = Make<LanguageOption>("LanguagePopup", popups, false);
		string[] buttons = { "CoinShopButton", "FishListButton", "OptionButton", "MailButton", "PKCButton", "GunShopButton", "CharacterShopButton" };
		foreach (string b in buttons) Button(b, root, lobby);
		// GameObject.Find sees only active objects, so these lookups work because the buttons were
		// just made active under the active root. Their names must stay unique in the scene.
		language.CoinShopLabel = Label("CoinShopLabel", GameObject.Find("CoinShopButton"), "");
		language.FishListLabel = Label("FishListLabel", GameObject.Find("FishListButton"), "");
		language.OptionLabel = Label("OptionLabel", GameObject.Find("OptionButton"), "");
		language.MailLabel = Label("MailLabel", GameObject.Find("MailButton"), "");
		language.PKCLabel = Label("PKCLabel", GameObject.Find("PKCButton"), "");
		// The lobby manager and the language popup hold the same label objects.
		ui.CoinShopLabel = language.CoinShopLabel;
		ui.FishListLabel = language.FishListLabel;
		ui.OptionLabel = language.OptionLabel;
		ui.MailLabel = language.MailLabel;
		ui.PKCLabel = language.PKCLabel;

		// 팝업
		ui.PushPopup = Go("PushPopup", popups, false);
		ui.PushLabel = Label("PushLabel", ui.PushPopup, "");
		Button("PushOkButton", ui.PushPopup, lobby);
		ui.ExitPopup = Make<MainExitPopupUI_Set>("MainExitPopup", popups, false).gameObject;
		Button("YesButton", ui.ExitPopup, ui.ExitPopup);
		Button("NoButton", ui.ExitPopup, ui.ExitPopup);
		ui.EndPopup = Make<EndPopup>("EndPopup", popups, false).gameObject;
		Button("YesButton", ui.EndPopup, ui.EndPopup);
		ui.ChapterPopup = Make<ChapterClearPapupUI_Set>("ChapterPopup", popups, false).gameObject;
		Button("ClearYesButton", ui.ChapterPopup, ui.ChapterPopup);

		// 스테이지 미션 정보, 게임 준비, 낚싯대 권유, 로딩
		ui.MissionInfoTemplate = Make<MissionInfoUI_Set>("MissionInfoPopup", popups, false).gameObject;
		Button("GameReadyButton", ui.MissionInfoTemplate, lobby);
		Button("MissionInfoBackButton", ui.MissionInfoTemplate, lobby);
		GameReadyUI_Set ready = GameReady(popups);
		ui.Menus[UIManager_GARNEREL.GAMEREADY] = ready.gameObject;

		// 출석
		GameObject attend = Make<AttendUI_Set>("AttendPopup", popups, false).gameObject;
		Button("AttendBackButton", attend, attend);
		// Makes seven day cells, "Day01" to "Day07". Each mark has alpha 0, so the text screen
		// skips it, and its scale tween starts disabled.
		for (int day = 1; day <= 7; day++)
		{
			GameObject cell = Go("Day" + day.ToString("00"), attend);
			UISprite mark = Sprite("AttendMarkSprite", cell, "attend_mark");
			mark.alpha = 0f;
			mark.gameObject.AddComponent<TweenScale>().enabled = false;
			Label("DayLabel", cell, "");
			Label("DayCoinLabel", cell, "");
			cell.AddComponent<AttendItem_Set>();
		}
		ui.Menus[UIManager_GARNEREL.ATTEND] = attend;

		// 우편
		MailUI_Set mail = Make<MailUI_Set>("MailPopup", popups, false);
		Button("MailBackButton", mail.gameObject, lobby);
		// AnchoredTable nests "MailAnchor" over "MailList" over "MailTable", so mailList is the
		// table's parent, "MailList".
		GameObject mailCamera = ListCamera("MailListCamera", mail.gameObject);
		GameObject mailTable = AnchoredTable(mail.gameObject, "MailAnchor", "MailList", "MailTable", 0.4f, 1);
		GameObject mailList = mailTable.transform.parent.gameObject;
		MailList_Set mailSet = mailTable.AddComponent<MailList_Set>();
		mailSet.ListCamera = mailCamera;
		mailSet.ListItem = MailRow();
		mailList.AddComponent<MailReMake>();
		// The scroll bar reads the UIPanel that Table added and the list camera, and it counts
		// five rows to a screen.
		ScrollBar2_GARNEREL bar = mail.gameObject.AddComponent<ScrollBar2_GARNEREL>();
		bar.verticalScroll = Go("MailScroll", mail.gameObject).AddComponent<UIScrollBar>();
		bar.Target = mailTable.GetComponent<UIPanel>();
		bar.viewCam = mailCamera.GetComponent<Camera>();
		bar.ScreenItemNum = 5;
		ui.MailTable = mailTable;
		ui.Menus[UIManager_GARNEREL.MAIL] = mail.gameObject;

		// Besides the shop it returns, CoinShop fills Menus slots 17 and 18 and ui.CoinShopList.
		ui.Menus[UIManager_GARNEREL.COINSHOP] = CoinShop(popups, ui);
		ui.Menus[UIManager_GARNEREL.GUNSHOP] = ListShop<GunChangeUI_set, GunList_Set, GunListItem_Set>("Gun", popups, lobby);
		ui.Menus[UIManager_GARNEREL.CHARACTERSHOP] = ListShop<CharacterShopUI_Set, CharacterList_Set, CharacterListItem_Set>("Character", popups, lobby);
		Book(popups, ui);

		// 옵션, 언어, 닉네임
		OptionUI_Set option = Make<OptionUI_Set>("OptionPopup", popups, false);
		// Each option button sends its click to the lobby and also plays the "Sound/click" clip.
		foreach (string b in new[] { "BGMButton", "EffectButton", "LanguageButton", "NickButton", "OptionBackButton" })
		{
			GameObject button = Button(b, option.gameObject, lobby);
			button.AddComponent<SoundManager_GARNEREL>().audioClip = (AudioClip)Resources.Load("Sound/click");
		}
		ui.Menus[UIManager_GARNEREL.OPTION] = option.gameObject;
		language.gameObject.AddComponent<XML_Parser_GARNEREL>();
		language.OptionPopup = option.gameObject;
		language.Loading = Loading<LangLoading>("LangLoading", popups).gameObject;
		foreach (string b in new[] { "KRButton", "ENButton", "CNButton", "LangBackButton" }) Button(b, language.gameObject, language.gameObject);
		// Wired after its labels, popup and loading page are set, so Wire leaves those fields
		// alone.
		Wire(language);
		ui.Menus[UIManager_GARNEREL.LANGUAGE] = language.gameObject;
		NickChangeUI_Set nick = Go("IDChangePopup", popups, false).AddComponent<NickChangeUI_Set>();
		nick.NoNickPopup = Go("NoNickPopup", nick.gameObject, false);
		nick.NoNickLabel = Label("NoNickLabel", nick.NoNickPopup, "");
		// Button returns the button object, so the label goes under "NoNick".
		nick.NoNickbuttonlabel = Label("NoNickbuttonlabel", Button("NoNick", nick.NoNickPopup, nick.gameObject), "");
		Wire(nick);
		// Copies what Make's wiring put in option.NickLabel. Because this runs after Wire(nick),
		// it replaces anything Wire put in OptionNickLabel.
		nick.OptionNickLabel = option.NickLabel;
		foreach (string b in new[] { "YesButton", "NoButton" }) Button(b, nick.gameObject, nick.gameObject);
		ui.Menus[UIManager_GARNEREL.NICK] = nick.gameObject;
	}

	/// <summary>
	/// Rows built with UIDragCamera drag this camera.
	/// </summary>
	static GameObject ListCamera(string name, GameObject parent)
	{
		GameObject cam = Go(name, parent);
		cam.AddComponent<Camera>();
		cam.AddComponent<UIDraggableCamera>();
		return cam;
	}

	/// <summary>A list: an anchor, a list under it, and the table of rows under that.</summary>
	static GameObject AnchoredTable(GameObject parent, string anchor, string list, string table, float cell, int columns)
	{
		// Returns the table, three levels down. Callers reach the list with transform.parent and
		// the anchor with parent.parent.
		GameObject a = Go(anchor, parent);
		a.AddComponent<UIAnchor>();
		GameObject t = Go(table, Go(list, a));
		Table(t, cell, columns);
		return t;
	}

	/// <summary>
	/// Uses square cells of the given size, and the UIPanel added here is what the scroll bars take
	/// as Target.
	/// </summary>
	static UITable Table(GameObject go, float cell, int columns)
	{
		UITable table = go.AddComponent<UITable>();
		table.cellSize = new Vector2(cell, cell);
		table.columns = columns;
		go.AddComponent<UIPanel>();
		return table;
	}

	/// <summary>
	/// Unparented, and registered as the "Host/MailItem" prefab.
	/// </summary>
	static GameObject MailRow()
	{
		GameObject row = Go("MailItem");
		row.AddComponent<BoxCollider>();
		row.AddComponent<UIDragCamera>();
		Wire(row.AddComponent<MailItem_Set>());
		// Wire creates GameObject fields inactive, so the body children are turned on here.
		// MailItem_Set must declare body1 to body3, or Find returns null.
		foreach (string body in new[] { "body1", "body2", "body3" }) row.transform.Find(body).gameObject.SetActive(true);
		Button("MailYesButton", row, row);
		return Prefab("Host/MailItem", row);
	}

	/// <summary>The game-ready popup, its rod offer and the loading page to the round.</summary>
	static GameReadyUI_Set GameReady(GameObject parent)
	{
		// RodPush and its loading page are siblings of the ready popup, not its children.
		GameReadyUI_Set ready = Go("NewGameReady", parent, false).AddComponent<GameReadyUI_Set>();
		RodPush push = Make<RodPush>("RodPush", parent, false);
		push.LoadingPage = Loading<LoadingManager>("LoadingPage", parent).gameObject;
		Button("NoButton", push.gameObject, push.gameObject);
		Button("YesButton", push.gameObject, push.gameObject);
		ready.RodPushPopup = push.gameObject;
		foreach (string b in new[] { "RodButton", "StartButton", "ReadyBackButton" }) Button(b, ready.gameObject, ready.gameObject);
		// Wired last, so RodPushPopup stays as set.
		return Wire(ready);
	}
}
