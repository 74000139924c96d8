using UnityEngine;

/// <summary>
/// The title (on "LangageManager", beside XML_Parser_GARNEREL): while GameData's TitleState is set
/// it loads the tables of the saved language and logs in step by step, from the flags that Net's
/// answers set: UserCheck, UserNick, UserRegister, Inven, CoinList. At TitleEnd the first loading
/// page opens.
/// </summary>
public class TitleManager : MonoBehaviour
{
	private static TitleManager _instance = null;

	public static TitleManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(TitleManager)) as TitleManager;
			return _instance;
		}
	}

	public GameObject TitleUI;
	public GameObject NoVerPopup;
	public GameObject LoadingPage;

	public int UserIdx;
	public int UserChecker;
	public bool NickCheck;
	public bool UserInfoCheck;
	public bool CoinShopCheck;
	public bool FishlistChecker;
	public bool TitleEnd;

	void Start()
	{
		if (!GameData_GARNEREL.Instance.TitleState)
		{
			TitleUI.SetActive(false);
			enabled = false;
			return;
		}
		TitleUI.SetActive(true);
		LoadTables(GameData_GARNEREL.Instance.Language);
		Net.Send_UserCheck();
	}

	/// <summary>
	/// Every table of one language, and the coin shop and attendance tables.
	/// </summary>
	void LoadTables(string language)
	{
		string folder = language == "English" ? "en" : language == "Chinese" ? "cn" : "kr";
		string path = "Xml/XML_PF_" + folder + "/XML_PF_";
		string suffix = folder == "kr" ? "" : "_" + folder;
		XmlLoader xmlLoader = new XmlLoader();
		xmlLoader.MissionLoad(path + "mission" + suffix);
		xmlLoader.FishLoad(path + "fishlist" + suffix);
		XML_Parser_GARNEREL parser = GetComponent<XML_Parser_GARNEREL>();
		foreach (string table in new string[] { "shop", "string", "gunlist", "characterlist", "loading", "rod", "gift", "roullet" })
		{
			parser.XmlParsing_FileLoad(path + table + suffix);
		}
		parser.XmlParsing_FileLoad("Xml/XML_PF_coinshop");
		parser.XmlParsing_FileLoad("Xml/XML_PF_daily");
	}

	/// <summary>
	/// The answers are read here until the scene changes.
	/// </summary>
	void Update()
	{
		Net.ReceiveGamePlayData();

		if (NickCheck)
		{
			NickCheck = false;
			Net.Send_UserNick();
		}
		else if (UserInfoCheck)
		{
			UserInfoCheck = false;
			Net.Send_UserRegister();
		}
		else if (CoinShopCheck)
		{
			CoinShopCheck = false;
			// The map opens up to the stage the server keeps.
			GameData_GARNEREL.Instance.myMaxStage = GameData_GARNEREL.Instance.myStage;
			GameData_GARNEREL.Instance.playStage = GameData_GARNEREL.Instance.myStage;
			Net.Send_Inven();
		}
		else if (GameData_GARNEREL.Instance.invenReadCheck)
		{
			GameData_GARNEREL.Instance.invenReadCheck = false;
			// The equipped gun and character are the ones the server marks 2.
			for (int i = 0; i < Gun_Info.GunData.Count; i++)
			{
				GameData_GARNEREL.Instance.GunBuyType[i] = Gun_Info.GunData[i].BuyType;
				if (Gun_Info.GunData[i].BuyType == 2)
					GameData_GARNEREL.Instance.GunNum = i;
			}
			for (int i = 0; i < Character_Info.CharacterData.Count; i++)
			{
				GameData_GARNEREL.Instance.CharBuyType[i] = Character_Info.CharacterData[i].BuyType;
				if (Character_Info.CharacterData[i].BuyType == 2)
					GameData_GARNEREL.Instance.MyCharacterNum = i;
			}
			Net.Send_CoinList();
		}
		else if (TitleEnd)
		{
			TitleEnd = false;
			GameData_GARNEREL.Instance.TitleState = false;
			GameData_GARNEREL.Instance.SaveGameData();
			LoadingPage.SetActive(true);
		}
	}

	void noVer()
	{
		NoVerPopup.SetActive(true);
	}
}
