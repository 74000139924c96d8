/*
 * Builds the round scene, GameBase, or TutorialIngame when tutorial is true. It creates the fish
 * prefabs, the camera, the game manager, the needle with its hook, the sounds, and then the 2D
 * interface root with its popups. The popups are linked by hand, and one loading page, chosen by
 * the tutorial flag, is shared by the exit and mission result popups. Each script is wired only
 * after its hand-set fields. Wire(ui) runs after everything else exists.
 */
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// GameBase, and TutorialIngame with the in-round tutorial manager: the sea, the needle, the fish,
	/// the round's interface, the item shop, and the result, roulette and exit popups.
	/// </summary>
	static void GameBase(bool tutorial)
	{
		// Registers one prefab per mesh path; fishMade stops a later load from adding the same one
		// again.
		FishPrefabs();
		NetStateObject();
		GameObject cam = Go("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);

		GameObject manager = Go("InGameManager");
		manager.AddComponent<InGameInfo>();
		InGameManager game = manager.AddComponent<InGameManager>();
		manager.AddComponent<InGameController>().enabled = false;

		GameObject needle = Go("Needle", null, true, 0, 0.5f);
		// Go set a local position of (0, 0.5, 0) with no parent; this line then moves the needle
		// to z -1.5, toward the camera at -10.
		needle.transform.position = new Vector3(0, 0.5f, -1.5f);
		NeedleManager needles = needle.AddComponent<NeedleManager>();
		GameObject hook = Go("NeedleObject", needle);
		hook.tag = "NeedleCol";
		hook.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.3f, 1f);
		// Makes five catch points, "FishingPos" and "FishingPos1" to "FishingPos4", at x -0.16 to
		// 0.16 in 0.08 steps, 0.1 below the hook.
		for (int i = 0; i < 5; i++) Go(i == 0 ? "FishingPos" : "FishingPos" + i, hook, true, (i - 2) * 0.08f, -0.1f);
		needles.NeedleObject = hook;
		// The counts give numSprite four children, "numSprite0" to "numSprite3".
		Make<DrillKillCoin>("DrillCoin", needle, true, "numSprite", 4);
		Go("Fish").AddComponent<LevelLoader>();
		Go("Sea").AddComponent<SeaSetMove>();

		GameObject sound = Go("EffectSound");
		Audio(sound, "effect");
		EffectSound effects = sound.AddComponent<EffectSound>();
		// Loads one clip per slot of Sounds: "Sound/effect_0", "Sound/effect_1" and so on.
		for (int i = 0; i < effects.Sounds.Length; i++) effects.Sounds[i] = (AudioClip)Resources.Load("Sound/effect_" + i);
		// Each source loads its clip by its own name, and every one loops except FeverGaugeSound.
		foreach (string s in new[] { "IngameWait", "FeverGaugeSound", "FeverSound", "Shrimp", "FisingupSound", "SuperDrill" })
			Audio(Go(s, sound), s, s != "FeverGaugeSound");

		GameObject root = Go("UI Root (2D)");
		Audio(root, "ingame_bgm");
		InGameUIManager ui = root.AddComponent<InGameUIManager>();
		// The interface nests as root, then "Camera", then "Anchor", then "InGameUI".
		GameObject ingame = Go("InGameUI", Go("Anchor", Go("Camera", root)));
		ui.MainCamera = cam.GetComponent<Camera>();
		ui.PlayerPos = Go("PlayerPos", ingame);
		Button("PauseButton", ingame, root);
		ui.drillButton = Go("DrillButton", ingame);
		// Instead of sending ButtonClick, this button calls DrillStart on the root by name.
		UIButtonMessage drill = ui.drillButton.AddComponent<UIButtonMessage>();
		drill.target = root;
		drill.functionName = "DrillStart";
		ui.DrillCountSprite = Sprite("DrillCountSprite", ui.drillButton);
		GameObject shotCoin = Go("ShotCoin");
		Label("ShotCoinLabel", shotCoin, "");
		shotCoin.AddComponent<Particle_Del>();
		// The coin pop-up is unparented and is used only as the "Host/ShotCoin" prefab.
		ui.ShotCoinOBJ = Prefab("Host/ShotCoin", shotCoin);
		ui.ComboObj = Go("ComboObj", ingame);
		ui.ComboObj.AddComponent<TweenScale>().enabled = false;
		// The four combo sprites are made first and then found by name, so the names must match.
		foreach (string c in new[] { "Combo1", "Combo10", "Combo100", "ComboSprite" }) Sprite(c, ui.ComboObj);
		ui.Combo1 = ui.ComboObj.transform.Find("Combo1").GetComponent<UISprite>();
		ui.Combo10 = ui.ComboObj.transform.Find("Combo10").GetComponent<UISprite>();
		ui.Combo100 = ui.ComboObj.transform.Find("Combo100").GetComponent<UISprite>();
		ui.ComboSprite = ui.ComboObj.transform.Find("ComboSprite").GetComponent<UISprite>();

		GameObject popups = Go("Popups", root);
		// Unlike the other popups, this one starts active, and its ButtonManager sends clicks to
		// the root.
		ui.MissionInfoPopup = Make<MissionInfoUI_Set>("MissionInfoPopup", popups).gameObject;
		ui.MissionInfoPopup.AddComponent<ButtonManager_GARNEREL>().target = root;

		// The tutorial round uses TutoLoading2 and the normal round uses LoadingPage1. The exit
		// and mission result popups below share the one chosen.
		GameObject loading = tutorial ? Loading<TutoLoading2>("TutoLoading2", popups).gameObject : Loading<LoadingManager1>("LoadingPage1", popups).gameObject;
		ExitUI_Set exit = Go("ExitPopup", popups, false).AddComponent<ExitUI_Set>();
		exit.LoadingPage = loading;
		ExitUI2_Set exit2 = Go("ExitPopup2", popups, false).AddComponent<ExitUI2_Set>();
		exit2.LoadingPage = loading;
		foreach (MonoBehaviour e in new MonoBehaviour[] { exit, exit2 })
		{
			Button("YesButton", e.gameObject, e.gameObject);
			Button("NoButton", e.gameObject, e.gameObject);
		}
		Wire(exit);
		Wire(exit2);
		ui.ExitPopup = exit.gameObject;
		ui.ExitPopup2 = exit2.gameObject;

		// 아이템 상점
		NewItemShopUI_Set shop = Go("ItemShop", popups, false).AddComponent<NewItemShopUI_Set>();
		// The six item buttons send to the shop, but the start button sends to the root.
		foreach (string b in new[] { "ShrimpItem", "Super1Item", "DrillItem", "ShieldItem", "Super2Item", "Super3Item" }) Button(b, shop.gameObject, shop.gameObject);
		Button("GameStartButton", shop.gameObject, root);
		Wire(shop);
		ui.ItemShop = shop.gameObject;

		// 결과
		GameResultPopUpUI_Set result = Go("GameResultPopup", popups, false).AddComponent<GameResultPopUpUI_Set>();
		Audio(result.gameObject, "result");
		// Makes two reels of six digit objects, "GetCoinNum0" to "GetCoinNum5" and "SumCoinNum0"
		// to "SumCoinNum5". They are set before Wire(result), so Wire keeps their non-null
		// elements.
		string[] reels = { "GetCoinNum", "SumCoinNum" };
		foreach (string reel in reels)
		{
			GameObject[] nums = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				nums[i] = Go(reel + i, result.gameObject);
				nums[i].AddComponent<UISprite>();
				nums[i].AddComponent<UISpriteAnimation>();
				nums[i].AddComponent<TweenScale>().enabled = false;
			}
			if (reel == "GetCoinNum") result.GetCoinNum = nums; else result.SumCoinNum = nums;
		}
		// The fever popup's buttons also send to the result popup.
		result.BottomButton = Button("5YesButton", result.gameObject, result.gameObject);
		result.SkipButton = Button("SkipButton", result.gameObject, result.gameObject);
		result.FeverPopup = Go("FeverPopup", result.gameObject, false);
		result.PopupTitleLabel = Label("PopupTitleLabel", result.FeverPopup, "");
		result.RoulletSpinLabel = Label("RoulletSpinLabel", result.FeverPopup, "");
		result.PopupYesButtonLabel = Label("PopupYesButtonLabel", Button("YesButton", result.FeverPopup, result.gameObject), "");
		result.PopupNoButtonLabel = Label("PopupNoButtonLabel", Button("NoButton", result.FeverPopup, result.gameObject), "");
		game.ResultPopup = result.gameObject;

		GameObject missionResult = Make<MissionResultUI_Set>("1MissionResultUI", popups, false).gameObject;
		MissionResultUI2_Set missionResult2 = Go("1MissionResultUI2", popups, false).AddComponent<MissionResultUI2_Set>();
		foreach (GameObject m in new[] { missionResult, missionResult2.gameObject })
		{
			Button("0ReStageButton", m, m);
			Button("1NextStageStartButton", m, m);
		}
		missionResult.GetComponent<MissionResultUI_Set>().LoadingPage = loading;
		missionResult.GetComponent<MissionResultUI_Set>().ItemShop = shop.gameObject;
		missionResult2.LoadingPage = loading;
		missionResult2.ItemShop = shop.gameObject;
		// Finds by name the buttons made in the loop above.
		missionResult2.RestartButton = missionResult2.transform.Find("0ReStageButton").gameObject;
		missionResult2.NextButton = missionResult2.transform.Find("1NextStageStartButton").gameObject;
		Wire(missionResult2);
		result.MissionResultPopup = missionResult;
		result.MissionResultPopup2 = missionResult2.gameObject;

		CoinSumUI_Set sum = Go("0CoinSumUI", popups, false).AddComponent<CoinSumUI_Set>();
		sum.gameObject.AddComponent<ButtonManager_GARNEREL>().target = sum.gameObject;
		sum.MissionResultPopup = missionResult;
		sum.MissionResultPopup2 = missionResult2.gameObject;
		// The counts give Coins and SumCoins six children each.
		Wire(sum, "Coins", 6, "SumCoins", 6);

		Roulette_GARNEREL roulette = Go("Roulette", popups, false).AddComponent<Roulette_GARNEREL>();
		roulette.ResultPopup = Make<RoulettePopup>("RoulettePopup", Go("RoulettePanel", roulette.gameObject), false).gameObject;
		Button("RouletteOkButton", roulette.ResultPopup, roulette.gameObject);
		roulette.CoinSumPopup = sum.gameObject;
		roulette.Wheel = Go("Wheel", roulette.gameObject);
		Wire(roulette);
		result.RoulletPopup = roulette.gameObject;
		// Wired after every hand-set field. Each count gives six children to the array whose field
		// name matches exactly, case included.
		Wire(result, "GetCoinEffect1", 6, "GetcoinEffect2", 6, "GetCoinEffect3", 6, "SumCoinEffect1", 6, "SumcoinEffect2", 6, "SumCoinEffect3", 6);

		// Only the tutorial round gets this manager. Its hint box starts hidden, and its next
		// button is added after Wire.
		if (tutorial)
		{
			IngameTutorialManager tuto = Go("_IngameTutorialManager").AddComponent<IngameTutorialManager>();
			tuto.ResultPopup = result.gameObject;
			tuto.HintBox = Go("HintBox", tuto.gameObject, false);
			tuto.HintLabel = Label("HintLabel", tuto.HintBox, "");
			Wire(tuto);
			Button("TutoNextButton", tuto.HintBox, tuto.gameObject);
		}
		// Runs last, so every field set above is kept and only the empty ones get new children.
		Wire(ui);
	}
}
