/*
 * Switches the game's language from a language-selection panel: a button name picks a folder of
 * localized XML files, which are loaded through XmlLoader and the XML_Parser_GARNEREL component on
 * the same object. MainParse then refreshes menu labels and mail descriptions from the new tables.
 * Gun and character buy types are copied into GameData_GARNEREL before the loads and copied back
 * afterwards, and the panel hides itself at the end of every click.
 */
using UnityEngine;

public class LanguageOption : MonoBehaviour {
	public GameObject  Loading;
	public GameObject OptionPopup;
	

	public UILabel CoinShopLabel;
	public UILabel FishListLabel;
	public UILabel OptionLabel;
	public UILabel MailLabel;
	public UILabel PKCLabel;
	public UILabel KR;
	public UILabel CN;
	public UILabel EN;
	void OnEnable()
	{

	}
	
	
	/// <summary>
	/// Runs the same sequence for each of the three language buttons, differing only in the
	/// Language value and in the folder and file suffix. A name matching no branch still runs both
	/// buy-type copies and hides the panel.
	/// </summary>
	void ButtonClick(string name)
	{
		XmlLoader xmlLoader=new XmlLoader();

		// Snapshot purchase state by index before any list is reloaded; GunBuyType and CharBuyType
		// must have at least as many entries as the lists.
		for(int i=0;i<Gun_Info.GunData.Count;i++)
		{
			GameData_GARNEREL.Instance.GunBuyType[i]=Gun_Info.GunData[i].BuyType;
		}
		for(int i=0;i<Character_Info.CharacterData.Count;i++)
		{
			GameData_GARNEREL.Instance.CharBuyType[i]=Character_Info.CharacterData[i].BuyType;
		}

		if (name == "KRButton") {
			GameData_GARNEREL.Instance.Language = "Korea";
			xmlLoader.MissionLoad("Xml/XML_PF_kr/XML_PF_mission");
			xmlLoader.FishLoad("Xml/XML_PF_kr/XML_PF_fishlist");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_shop");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_string");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_gunlist");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_characterlist");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_loading");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_rod");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_gift");
			// MainParse must come after the loads because it reads the string table and the gift
			// list just parsed.
			MainParse();
			GameData_GARNEREL.Instance.SaveGameData();
			Loading.SetActive (true);
			// Turning the popup off and on again makes Unity run OnDisable and OnEnable on it, so
			// its enable-time setup runs again with the new language.
			OptionPopup.SetActive (false);
			OptionPopup.SetActive (true);
			// Pops one entry off the menu stack, which is all LangBackButton does.
			UIManager_GARNEREL.Instance.MenuStack.Pop ();
		} else if (name == "CNButton") {
			GameData_GARNEREL.Instance.Language = "Chinese";
            xmlLoader.MissionLoad("Xml/XML_PF_cn/XML_PF_mission_cn");
			xmlLoader.FishLoad("Xml/XML_PF_cn/XML_PF_fishlist_cn");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_cn/XML_PF_shop_cn");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_cn/XML_PF_string_cn");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_cn/XML_PF_gunlist_cn");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_cn/XML_PF_characterlist_cn");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_cn/XML_PF_loading_cn");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_cn/XML_PF_rod_cn");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_cn/XML_PF_gift_cn");
			MainParse();
			GameData_GARNEREL.Instance.SaveGameData ();
			Loading.SetActive(true);
			OptionPopup.SetActive(false);
			OptionPopup.SetActive(true);
			UIManager_GARNEREL.Instance.MenuStack.Pop();
		} else if (name == "ENButton") {
			GameData_GARNEREL.Instance.Language = "English";
			xmlLoader.MissionLoad("Xml/XML_PF_en/XML_PF_mission_en");
			xmlLoader.FishLoad("Xml/XML_PF_en/XML_PF_fishlist_en");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_en/XML_PF_shop_en");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_en/XML_PF_string_en");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_en/XML_PF_gunlist_en");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_en/XML_PF_characterlist_en");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_en/XML_PF_loading_en");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_en/XML_PF_rod_en");
			GetComponent<XML_Parser_GARNEREL>().XmlParsing_FileLoad("Xml/XML_PF_en/XML_PF_gift_en");
			GameData_GARNEREL.Instance.SaveGameData ();
			MainParse();
			Loading.SetActive(true);
			OptionPopup.SetActive(false);
			OptionPopup.SetActive(true);
			UIManager_GARNEREL.Instance.MenuStack.Pop();
		}
		else if(name=="LangBackButton")
		{
			UIManager_GARNEREL.Instance.MenuStack.Pop();
		}

		// Write the snapshot back so the BuyType values in the reloaded lists match what
		// GameData_GARNEREL held before the switch.
		for(int i=0;i<Gun_Info.GunData.Count;i++)
		{
			Gun_Info.GunData[i].BuyType=GameData_GARNEREL.Instance.GunBuyType[i];
		}
		for(int i=0;i<Character_Info.CharacterData.Count;i++)
		{
			Character_Info.CharacterData[i].BuyType=GameData_GARNEREL.Instance.CharBuyType[i];
		}
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Closes without reloading anything or touching the buy types.
	/// </summary>
	void LangExit()
	{
		UIManager_GARNEREL.Instance.MenuStack.Pop ();
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Every id used here, such as 91003 for the coin shop label, must exist in StringInfoData,
	/// because Find returns null for a missing id and reading Title then throws. The same holds for
	/// each mail's itemCode, which is turned into a string and matched against the Code values in
	/// GiftData.
	/// </summary>
	void MainParse()
	{
		CoinShopLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==91003).Title;
		FishListLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==91005).Title;
		OptionLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==91006).Title;
		MailLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==91016).Title;
		PKCLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==91019).Title;

		UIManager_GARNEREL.Instance.ChapterParse ();
		for(int i=0;i<MailInfo.MailData.Count;i++)
		{
			MailInfo.MailData[i].Des = GiftInfo.GiftData.Find(item=>item.Code==MailInfo.MailData[i].itemCode.ToString()).CodeNameExplain;
		}
	}
}
