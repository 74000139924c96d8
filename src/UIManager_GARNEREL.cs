/*
 * Runs the lobby once the title is done. Awake opens the next stage when the stage just cleared
 * was the highest open one, and Start, which reads the flags Awake set, draws the labels, chapter
 * clouds and player marker, then asks the server for attendance. Update reads the server's answers
 * each frame and handles the back key through MenuStack. ButtonClick routes each tapped button:
 * menus open and close through Open and Close, which keep MenuStack and the Menus array in step,
 * and a gun or character row records pendingItem for the Equip that BuyGunOk, BuyCharacterOk or
 * ChangePush later run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby (on "_UIManager"): the stage map and its chapters, attendance, mail, the shops, the
/// fish book, the options and the back key. It reads the server's answers each frame.
/// </summary>
public class UIManager_GARNEREL : MonoBehaviour
{
	private static UIManager_GARNEREL _instance = null;

	public static UIManager_GARNEREL Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(UIManager_GARNEREL)) as UIManager_GARNEREL;
			return _instance;
		}
	}

	/// <summary>
	/// The open menus by number, the last opened on top; popping an empty stack gives 0.
	/// </summary>
	public class MenuStackList
	{
		List<int> menus = new List<int>();
		public int Count { get { return menus.Count; } }
		public void Push(int menu) { menus.Add(menu); }
		/// <summary>
		/// An empty stack also peeks as 0, which is no menu number, so callers that index Menus
		/// with the result check Count first, as the back key does.
		/// </summary>
		public int Peek() { return menus.Count > 0 ? menus[menus.Count - 1] : 0; }
		public int Pop()
		{
			int menu = Peek();
			if (menus.Count > 0)
				menus.RemoveAt(menus.Count - 1);
			return menu;
		}
		public void Clear() { menus.Clear(); }
	}

	//== 메뉴 번호
	public const int COINSHOP = 1, BOOK = 2, OPTION = 3, MAIL = 4, GUNSHOP = 5, CHARACTERSHOP = 6,
		MISSIONINFO = 7, GAMEREADY = 8, ATTEND = 10, LANGUAGE = 11, NICK = 12, OLDBOOK = 13;

	/// <summary>
	/// Buttons that open a menu, and buttons that close one.
	/// </summary>
	static readonly Dictionary<string, int> OpenButtons = new Dictionary<string, int> {
		{ "FishListButton", BOOK }, { "OldBookButton", OLDBOOK }, { "OptionButton", OPTION }, { "LanguageButton", LANGUAGE },
		{ "NickButton", NICK }, { "GunShopButton", GUNSHOP }, { "CharacterShopButton", CHARACTERSHOP } };
	static readonly Dictionary<string, int> CloseButtons = new Dictionary<string, int> {
		{ "MissionInfoBackButton", MISSIONINFO }, { "BookBackButton", BOOK }, { "OldBookBackButton", OLDBOOK }, { "OptionBackButton", OPTION },
		{ "MailBackButton", MAIL }, { "GunShopBackButton", GUNSHOP }, { "CharacterShopBackButton", CHARACTERSHOP } };

	public MenuStackList MenuStack = new MenuStackList();
	/// <summary>
	/// Each menu by its number, for the back key.
	/// </summary>
	public GameObject[] Menus = new GameObject[19];

	public bool AttendChecker;
	public int DayLink;
	/// <summary>
	/// The chapter that has just opened, 0 for none.
	/// </summary>
	public int ChapterEvent;
	/// <summary>
	/// Maps stage numbers to chapters for Awake and Start: with 5, stages 1 to 5 are chapter 1 and
	/// stages 6 to 10 are chapter 2.
	/// </summary>
	public int StagesPerChapter = 5;

	public UILabel CoinLabel;
	public UILabel CoinShopLabel;
	public UILabel FishListLabel;
	public UILabel OptionLabel;
	public UILabel MailLabel;
	public UILabel PKCLabel;
	public UILabel[] ChapterLabels = new UILabel[2];
	public GameObject[] ChapterClouds = new GameObject[2];
	public GameObject ChapterPopup;
	public GameObject EndPopup;
	public GameObject ExitPopup;
	public GameObject Player;
	public GameObject MissionInfoTemplate;
	public GameObject PushPopup;
	public UILabel PushLabel;
	public GameObject CoinShopList;
	public GameObject MailTable;

	GameObject MissionInfoPopup;
	/// <summary>
	/// Row index into GunData or CharacterData of the last row picked in SelectItem, and -1 until
	/// one is picked; Equip and the buy handlers read it, so they must follow a SelectItem.
	/// </summary>
	int pendingItem = -1;
	/// <summary>
	/// Set in Awake when a stage opens, so that Start puts the player on the cleared stage and then
	/// walks it on to the new one.
	/// </summary>
	bool bStageOpened;

	void Awake()
	{
		GameData_GARNEREL data = GameData_GARNEREL.Instance;
		// A cleared stage that was the highest open one opens the next.
		if (!data.TitleState && data.StageClearState && data.playStage == data.myMaxStage)
		{
			data.myMaxStage += 1;
			data.myStage = data.myMaxStage;
			data.lastStage = data.myMaxStage;
			bStageOpened = true;
			// With 5 stages a chapter, clearing stage 5 while it is the highest makes myMaxStage
			// 6; (6 - 1) % 5 is 0, so ChapterEvent becomes 5 / 5 + 1 = 2, but only if a sixth
			// mission exists.
			if ((data.myMaxStage - 1) % StagesPerChapter == 0 && data.myMaxStage <= StageInfo.MissionData.Count)
				ChapterEvent = (data.myMaxStage - 1) / StagesPerChapter + 1;
			data.SaveGameData();
		}
	}

	void Start()
	{
		GameData_GARNEREL data = GameData_GARNEREL.Instance;
		if (data.TitleState)
			return;
		data.ingamestate = false;
		CoinLabelReMech();
		CoinShopLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91003).Title;
		FishListLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91005).Title;
		OptionLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91006).Title;
		MailLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91016).Title;
		PKCLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91019).Title;
		ChapterParse();
		for (int i = 0; i < ChapterClouds.Length; i++)
		{
			// A cloud stays while its chapter's first stage (i * StagesPerChapter + 1) is still
			// locked, and also for the chapter just opened, so that CloudEvent can lift it;
			// myMaxStage 6 with ChapterEvent 2 hides cloud 0 and keeps cloud 1.
			ChapterClouds[i].SetActive(i * StagesPerChapter + 1 > data.myMaxStage || i + 1 == ChapterEvent);
		}
		if (ChapterEvent > 0)
			ChapterPopup.SetActive(true);
		// myMaxStage passes the mission count only once the last stage is cleared.
		if (data.myMaxStage > StageInfo.MissionData.Count)
			EndPopup.SetActive(true);
		// Min keeps the marker on the last stage once every stage is cleared, and the number is
		// padded to three digits, so stage 7 looks up Stage007.
		GameObject stage = GameObject.Find("Stage" + Mathf.Min(bStageOpened ? data.playStage : data.myStage, StageInfo.MissionData.Count).ToString("000"));
		if (stage != null)
			Player.transform.position = stage.transform.position;
		if (bStageOpened)
			Invoke("MovePlayer", 0.1f);
		if (data.BGM)
			audio.Play();
		Net.Send_Attend();
	}

	/// <summary>
	/// The player walks the path that the cleared stage laid to the next one.
	/// </summary>
	void MovePlayer()
	{
		// The path is named for the stage just cleared, which is playStage; if no such path
		// exists, the player stays where Start put it.
		Vector3[] path = iTweenPath.GetPath("Stage" + GameData_GARNEREL.Instance.playStage.ToString("000"));
		if (path != null)
			iTween.MoveTo(Player, iTween.Hash("path", path, "time", 2f));
	}

	void Update()
	{
		// In title state TitleManager reads the answers instead, so nothing runs here.
		if (GameData_GARNEREL.Instance.TitleState)
			return;

		Net.ReceiveGamePlayData();

		if (AttendChecker)
		{
			AttendChecker = false;
			DayLink = GameData_GARNEREL.Instance.dayLink;
			// The first visit of the day: the day's reward, and the attendance popup.
			if (GameData_GARNEREL.Instance.attendChecker == 1)
			{
				// DailyInfo keys its rows by text, so the day number is turned into a string to
				// match; a missing row gives no coins, but the popup still opens.
				DailyInfo.Daily daily = DailyInfo.DailyData.Find(item => item.idx == DayLink.ToString());
				if (daily != null)
					GameData_GARNEREL.Instance.Coin += daily.coin;
				CoinLabelReMech();
				GameData_GARNEREL.Instance.SaveGameData();
				Open(ATTEND);
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// An empty stack means no menu is open, so the back key offers the exit popup instead
			// of indexing Menus with 0.
			if (MenuStack.Count > 0)
			{
				int menu = MenuStack.Pop();
				Menus[menu].SetActive(false);
				// CoinShopButton opens the coin list together with the shop, so the list is hidden
				// with it here.
				if (menu == COINSHOP)
					CoinShopList.SetActive(false);
			}
			else
			{
				ExitPopup.SetActive(true);
			}
		}
	}

	void Open(int menu)
	{
		Menus[menu].SetActive(true);
		MenuStack.Push(menu);
	}

	void Close(int menu)
	{
		Menus[menu].SetActive(false);
		MenuStack.Pop();
	}

	public void CoinLabelReMech()
	{
		CoinLabel.text = GameData_GARNEREL.Instance.Coin.ToString();
	}

	/// <summary>
	/// The chapter names in the loaded language.
	/// </summary>
	public void ChapterParse()
	{
		for (int i = 0; i < ChapterLabels.Length; i++)
		{
			int id = 91501 + i;
			ChapterLabels[i].text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == id).Title;
		}
	}

	/// <summary>
	/// Lifts the clouds of the chapter that has just opened.
	/// </summary>
	public void CloudEvent()
	{
		// ChapterEvent must be 1 or more here, because chapter N's cloud sits at index N - 1;
		// resetting it to 0 stops Start's cloud rule from keeping that cloud.
		ChapterClouds[ChapterEvent - 1].SetActive(false);
		ChapterEvent = 0;
	}

	void Push(int id)
	{
		PushLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == id).Title;
		PushPopup.SetActive(true);
	}

	void ButtonClick(string name)
	{
		GameData_GARNEREL data = GameData_GARNEREL.Instance;

		if (name.StartsWith("Stage"))
		{
			// Stage buttons are named Stage plus three digits, so Stage012 gives 12; stages above
			// myMaxStage are still locked and are ignored.
			int stage = int.Parse(name.Substring(5, 3));
			if (stage > data.myMaxStage)
				return;
			data.playStage = stage;
			// A fresh popup, so that its Start shows this stage's mission.
			if (MissionInfoPopup != null)
				Destroy(MissionInfoPopup);
			// The copy goes under the template's parent and is stored in Menus, so Close and the
			// back key hide this copy and not the template.
			MissionInfoPopup = NGUITools.AddChild(MissionInfoTemplate.transform.parent.gameObject, MissionInfoTemplate);
			MissionInfoPopup.name = "MissionInfoPopup";
			MissionInfoPopup.SetActive(true);
			Menus[MISSIONINFO] = MissionInfoPopup;
			MenuStack.Push(MISSIONINFO);
		}
		else if (name == "GameReadyButton")
		{
			Close(MISSIONINFO);
			Open(GAMEREADY);
		}
		else if (OpenButtons.ContainsKey(name))
		{
			Open(OpenButtons[name]);
		}
		else if (CloseButtons.ContainsKey(name))
		{
			Close(CloseButtons[name]);
		}
		else if (name == "CoinShopButton")
		{
			Open(COINSHOP);
			CoinShopList.SetActive(true);
		}
		else if (name == "BGMButton")
		{
			data.BGM = !data.BGM;
			if (data.BGM)
				audio.Play();
			else
				audio.Stop();
			data.SaveGameData();
			// Running the options menu's OnEnable again redraws its switch sprites from the new
			// setting.
			Menus[OPTION].SendMessage("OnEnable");
		}
		else if (name == "EffectButton")
		{
			data.EFFECT = !data.EFFECT;
			data.SaveGameData();
			Menus[OPTION].SendMessage("OnEnable");
		}
		else if (name == "MailButton")
		{
			data.MailButtonChecker = true;
			Net.Send_Mail();
		}
		else if (name == "PushOkButton")
		{
			PushPopup.SetActive(false);
		}
		else if (name.EndsWith("GunButton"))
		{
			// Row buttons begin with a two-digit row number, so 03GunButton selects GunData[3].
			SelectItem(int.Parse(name.Substring(0, 2)), 1);
		}
		else if (name.EndsWith("CharacterButton"))
		{
			SelectItem(int.Parse(name.Substring(0, 2)), 2);
		}
	}

	/// <summary>
	/// A gun (type 1) or character (type 2) row: an unowned one is bought, an owned one equipped.
	/// </summary>
	void SelectItem(int num, int type)
	{
		// BuyType 0 means not owned and starts a purchase, 1 means owned and starts an equip, and
		// 2 means already equipped, which sends nothing; pendingItem and buyType are set in every
		// case.
		int buyType = type == 1 ? Gun_Info.GunData[num].BuyType : Character_Info.CharacterData[num].BuyType;
		int idx = type == 1 ? Gun_Info.GunData[num].id : int.Parse(Character_Info.CharacterData[num].Idx);
		pendingItem = num;
		GameData_GARNEREL.Instance.buyType = type;
		if (buyType == 0)
			Net.Buy_Item(idx, type);
		else if (buyType == 1)
			Net.Send_Gun(idx, type);
	}

	/// <summary>
	/// Marks the pending item equipped (2) and the one before it owned (1), saves, and redraws the rows.
	/// </summary>
	void Equip(int type)
	{
		GameData_GARNEREL data = GameData_GARNEREL.Instance;
		if (type == 1)
		{
			// The old item is demoted before the new one is marked, so choosing the item already
			// equipped still leaves it marked 2; the whole list is then copied into GunBuyType, so
			// the saved data matches it.
			Gun_Info.GunData[data.GunNum].BuyType = 1;
			Gun_Info.GunData[pendingItem].BuyType = 2;
			data.GunNum = pendingItem;
			for (int i = 0; i < Gun_Info.GunData.Count; i++)
				data.GunBuyType[i] = Gun_Info.GunData[i].BuyType;
		}
		else
		{
			Character_Info.CharacterData[data.MyCharacterNum].BuyType = 1;
			Character_Info.CharacterData[pendingItem].BuyType = 2;
			data.MyCharacterNum = pendingItem;
			for (int i = 0; i < Character_Info.CharacterData.Count; i++)
				data.CharBuyType[i] = Character_Info.CharacterData[i].BuyType;
		}
		data.SaveGameData();
		CoinLabelReMech();
		GameObject shop = Menus[type == 1 ? GUNSHOP : CHARACTERSHOP];
		// Each gun or character row is sent setting so it redraws its state, and then the shop's
		// own OnEnable runs again.
		foreach (MonoBehaviour row in shop.GetComponentsInChildren<MonoBehaviour>())
		{
			if (row is GunListItem_Set || row is CharacterListItem_Set)
				row.SendMessage("setting");
		}
		shop.SendMessage("OnEnable");
	}

	void BuyGunOk()
	{
		// The price comes off the local coins before Equip saves them.
		GameData_GARNEREL.Instance.Coin -= Gun_Info.GunData[pendingItem].Pay;
		Equip(1);
	}

	void BuyCharacterOk()
	{
		GameData_GARNEREL.Instance.Coin -= Character_Info.CharacterData[pendingItem].Pay;
		Equip(2);
	}

	void ChangePush()
	{
		// buyType, which SelectItem sets, tells Equip whether a gun or a character was changed.
		Equip(GameData_GARNEREL.Instance.buyType);
		Push(93029);
	}

	void AattendBack()
	{
		Menus[ATTEND].SetActive(false);
	}

	void MailButtonOK()
	{
		GameData_GARNEREL.Instance.MailButtonChecker = false;
		// The old mail rows are destroyed before the mail menu opens.
		foreach (Transform row in MailTable.transform)
			Destroy(row.gameObject);
		Open(MAIL);
	}

	void MailPush()
	{
		Push(90224);
	}
}
