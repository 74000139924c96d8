/*
 * Holds the player's saved settings and progress plus per-run flags in one lazily created plain
 * object, not a component, so it is not tied to any scene. initializationData loads every saved
 * field from PlayerPrefs, falling back to defaults, resets the run-time flags, seeds playStage and
 * lastStage from the saved stages and writes everything back at once. SaveGameData is what writes
 * PlayerPrefs here; each field is stored under a key equal to its name, and the two 32-slot arrays
 * under the name plus an index.
 */
using UnityEngine;

/// <summary>
/// The player's data for the whole run, across scenes. SaveGameData keeps what must outlive a
/// restart in PlayerPrefs; initializationData starts a run from it.
/// </summary>
public class GameData_GARNEREL
{
	private static GameData_GARNEREL _instance = null;

	public static GameData_GARNEREL Instance
	{
		get
		{
			// Created on first access; later calls get the same object.
			if (_instance == null)
				_instance = new GameData_GARNEREL();
			return _instance;
		}
	}

	//== 저장되는 값
	public bool BGM = true;
	public bool EFFECT = true;
	public string Language = "Korea";
	public string IMEINumber = "";
	public string UserID = "";
	public int Coin;
	public int GunNum;
	public int MyCharacterNum;
	/// <summary>
	/// Each slot is its own PlayerPrefs key, "GunBuyType0" to "GunBuyType31"; changing the length
	/// changes which keys load and save.
	/// </summary>
	public int[] GunBuyType = new int[32];
	public int[] CharBuyType = new int[32];
	public int myStage = 1;
	public int myMaxStage = 1;
	public int myRodLevel = 1;
	public int FeverCount;
	public int TutorialCount;
	public int VIPTime = -1;
	public bool VIPMode;
	public bool VIPEnd;

	//== 실행 중의 값
	public string userNick = "";
	public int UserIndex;
	public int Cpver;
	public bool TitleState;
	public bool DataLoadEnd;
	public bool GameFirstStart = true;
	public bool TutorialChecker;
	public bool invenReadCheck;
	public bool tutoSendCheck;
	public bool MailButtonChecker;
	public bool VIPBuyCheck;
	public bool ingamestate;
	public bool StageClearState;
	public int Get_Coin;
	public int attendChecker;
	public int dayLink;
	public int buyType;
	public int lastStage;
	public int playStage = 1;
	public int resultType;
	public int roulletChecker;
	public int roulletType;

	/// <summary>
	/// Starts a run: the saved values, or their defaults, and the title state.
	/// </summary>
	public void initializationData()
	{
		// Bools are stored as 1 or 0; any other stored number reads as false.
		BGM = PlayerPrefs.GetInt("BGM", 1) == 1;
		EFFECT = PlayerPrefs.GetInt("EFFECT", 1) == 1;
		Language = PlayerPrefs.GetString("Language", "Korea");
		IMEINumber = PlayerPrefs.GetString("IMEINumber", "");
		// Guid format "N" gives 32 hex digits with no dashes, and the first 20 are kept; the save
		// at the end stores it, so later runs reuse the same value.
		if (IMEINumber == "")
		{
			// The server takes at most 20 bytes.
			IMEINumber = System.Guid.NewGuid().ToString("N").Substring(0, 20);
		}
		UserID = PlayerPrefs.GetString("UserID", "");
		Coin = PlayerPrefs.GetInt("Coin", 0);
		GunNum = PlayerPrefs.GetInt("GunNum", 0);
		MyCharacterNum = PlayerPrefs.GetInt("MyCharacterNum", 0);
		LoadArray("GunBuyType", GunBuyType);
		LoadArray("CharBuyType", CharBuyType);
		myStage = PlayerPrefs.GetInt("myStage", 1);
		myMaxStage = PlayerPrefs.GetInt("myMaxStage", 1);
		myRodLevel = PlayerPrefs.GetInt("myRodLevel", 1);
		FeverCount = PlayerPrefs.GetInt("FeverCount", 0);
		TutorialCount = PlayerPrefs.GetInt("TutorialCount", 0);
		VIPTime = PlayerPrefs.GetInt("VIPTime", -1);
		VIPMode = PlayerPrefs.GetInt("VIPMode", 0) == 1;
		VIPEnd = PlayerPrefs.GetInt("VIPEnd", 0) == 1;

		TitleState = true;
		DataLoadEnd = false;
		GameFirstStart = true;
		TutorialChecker = false;
		invenReadCheck = false;
		tutoSendCheck = false;
		MailButtonChecker = false;
		VIPBuyCheck = false;
		ingamestate = false;
		StageClearState = false;
		Get_Coin = 0;
		// A run starts at the saved stage; for example, myStage 4 and myMaxStage 7 give playStage
		// 4 and lastStage 7.
		playStage = myStage;
		lastStage = myMaxStage;
		roulletChecker = 0;
		roulletType = 0;
		SaveGameData();
	}

	static void LoadArray(string key, int[] values)
	{
		// Fills the caller's array in place; a key never saved reads 0.
		for (int i = 0; i < values.Length; i++)
			values[i] = PlayerPrefs.GetInt(key + i, 0);
	}

	static void SaveArray(string key, int[] values)
	{
		for (int i = 0; i < values.Length; i++)
			PlayerPrefs.SetInt(key + i, values[i]);
	}

	public void SaveGameData()
	{
		PlayerPrefs.SetInt("BGM", BGM ? 1 : 0);
		PlayerPrefs.SetInt("EFFECT", EFFECT ? 1 : 0);
		PlayerPrefs.SetString("Language", Language);
		PlayerPrefs.SetString("IMEINumber", IMEINumber);
		PlayerPrefs.SetString("UserID", UserID);
		PlayerPrefs.SetInt("Coin", Coin);
		PlayerPrefs.SetInt("GunNum", GunNum);
		PlayerPrefs.SetInt("MyCharacterNum", MyCharacterNum);
		SaveArray("GunBuyType", GunBuyType);
		SaveArray("CharBuyType", CharBuyType);
		PlayerPrefs.SetInt("myStage", myStage);
		PlayerPrefs.SetInt("myMaxStage", myMaxStage);
		PlayerPrefs.SetInt("myRodLevel", myRodLevel);
		PlayerPrefs.SetInt("FeverCount", FeverCount);
		PlayerPrefs.SetInt("TutorialCount", TutorialCount);
		PlayerPrefs.SetInt("VIPTime", VIPTime);
		PlayerPrefs.SetInt("VIPMode", VIPMode ? 1 : 0);
		PlayerPrefs.SetInt("VIPEnd", VIPEnd ? 1 : 0);
		PlayerPrefs.Save();
	}
}
