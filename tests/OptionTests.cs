/*
 * Drives the lobby's option screens, fish book, sound buttons and nick change through Play's host
 * commands, and feeds hand-written XML files to the table parsers. The language test reads the
 * static tables Gun_Info, FishsInfo and Character_Info right after each switch, so it sees what
 * the reload left in them. The parser test points the static Resources.Root at a temporary folder
 * and puts it back in a finally block, so later tests do not read from a deleted folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class OptionTests
{
	/// <summary>
	/// GameObject.Find gives null for a path that is not in the scene, so a wrong path fails here
	/// with a NullReferenceException rather than a failed assertion.
	/// </summary>
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	[Fact]
	public void LanguageSwitchReloadsTheTablesKeepsPurchasesAndSavesTheChoice()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			// Gun 1 is marked bought before the switch, so the check after the reload shows that
			// the language change keeps this value.
			Gun_Info.GunData[1].BuyType = 1;
			play.Do("click AttendBackButton", "click OptionButton", "click LanguageButton", "click ENButton");
			// The switch takes effect within the click itself: the language, the labels and the
			// reloaded tables are all asserted before any wait.
			Assert.Equal("English", GameData_GARNEREL.Instance.Language);
			Assert.Equal("Coin shop", Text("CoinShopLabel"));
			Assert.Equal("Fish book", Text("FishListLabel"));
			Assert.Equal("Mailbox", Text("MailLabel"));
			Assert.Equal("Handgun", Gun_Info.GunData[0].Name);
			Assert.Equal("Mackerel", FishsInfo.FishData[0].name);
			Assert.Equal(1, Gun_Info.GunData[1].BuyType);
			// Character 0 keeps BuyType 2, the value the gun shop test finds saved for a bought
			// gun.
			Assert.Equal(2, Character_Info.CharacterData[0].BuyType);
			Assert.Equal("English", PlayerPrefs.GetString("Language"));
			// The popup closes and the lobby music stops as soon as the button is clicked.
			Assert.Null(GameObject.Find("LanguagePopup"));
			Assert.False(GameObject.Find("_UIManager").GetComponent<AudioSource>().isPlaying);
			// The loading overlay is there one second after the click and gone 2.2 seconds after
			// it, when the music is playing again. The later switches wait 2.5 seconds, so each
			// overlay has closed before LanguageButton is clicked again.
			play.Do("wait 1");
			Assert.NotNull(GameObject.Find("LangLoading"));
			play.Do("wait 1.2");
			Assert.Null(GameObject.Find("LangLoading"));
			Assert.True(GameObject.Find("_UIManager").GetComponent<AudioSource>().isPlaying);

			play.Do("click LanguageButton", "click CNButton");
			Assert.Equal("金币商店", Text("CoinShopLabel"));
			Assert.Equal("鲭鱼", FishsInfo.FishData[0].name);
			play.Do("wait 2.5", "click LanguageButton", "click KRButton");
			Assert.Equal("코인샵", Text("CoinShopLabel"));
			// LangBackButton closes the popup without a switch: the language stays Korea from the
			// last switch, no overlay opens, and gun 1 is still bought after three reloads.
			play.Do("wait 2.5", "click LanguageButton", "click LangBackButton");
			Assert.Null(GameObject.Find("LanguagePopup"));
			Assert.Null(GameObject.Find("LangLoading"));
			Assert.Equal("Korea", GameData_GARNEREL.Instance.Language);
			Assert.Equal(1, Gun_Info.GunData[1].BuyType);
		}
	}

	[Fact]
	public void ParsersKeepTheDefaultOfAMissingChildAndStopAtANonNumericNumber()
	{
		string root = Resources.Root;
		// A GUID-named folder gives each run its own files.
		string dir = Path.Combine(Path.GetTempPath(), "res-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "Xml", "XML_PF_kr"));
		// The first gun names its child NAME and has no pay or description. The second has a pay
		// of x, which cannot be parsed as a number.
		File.WriteAllText(Path.Combine(dir, "Xml", "XML_PF_kr", "XML_PF_gunlist.xml"),
			"<root><index id=\"1\"><NAME>A</NAME><type>2</type></index><index id=\"2\"><name>B</name><pay>x</pay></index></root>");
		File.WriteAllText(Path.Combine(dir, "Xml", "XML_PF_kr", "XML_PF_fishlist.xml"),
			"<root><index id=\"40001\"><name>F</name></index></root>");
		File.WriteAllText(Path.Combine(dir, "Xml", "XML_PF_kr", "XML_PF_mission.xml"),
			"<root><index id=\"1\"><type>one</type></index></root>");
		try
		{
			Resources.Root = dir;
			XML_Parser_GARNEREL parser = new GameObject("parser").AddComponent<XML_Parser_GARNEREL>();
			// The parser throws on the second entry's pay, and the first entry stays as the only
			// one in GunData: name A, type 2, pay 0 and a single-space description for the
			// children it lacks.
			Assert.ThrowsAny<System.FormatException>(() => parser.XmlParsing_FileLoad("Xml/XML_PF_kr/XML_PF_gunlist"));
			Assert.Single(Gun_Info.GunData);
			Assert.Equal("A", Gun_Info.GunData[0].Name);
			Assert.Equal(2, Gun_Info.GunData[0].Type);
			Assert.Equal(0, Gun_Info.GunData[0].Pay);
			Assert.Equal(" ", Gun_Info.GunData[0].Descript);

			// The fish has no hp child, so hp keeps 0. Loading it adds one row to BookData1, which
			// the Play constructor emptied.
			new XmlLoader().FishLoad("Xml/XML_PF_kr/XML_PF_fishlist");
			Assert.Equal(0, FishsInfo.FishDic["40001"].hp);
			Assert.Single(Book_Info.BookData1);
			// A mission type of one is not numeric, so the mission loader throws as well.
			Assert.ThrowsAny<System.FormatException>(() => new XmlLoader().MissionLoad("Xml/XML_PF_kr/XML_PF_mission"));
		}
		finally
		{
			// Restoring the root and deleting the folder run even when an assertion above fails.
			Resources.Root = root;
			Directory.Delete(dir, true);
		}
	}
}

public class BookAndSoundTests
{
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	static UISprite Sprite(string path) { return GameObject.Find(path).GetComponent<UISprite>(); }

	[Fact]
	public void FishBookShowsTheCaughtFishAndTheOthersAsUnknown()
	{
		using (Play play = new Play())
		{
			// The catches are written to the server's user record once it exists and before Lobby:
			// 40001 is caught three times and 40003 once.
			play.Until(() => play.Server.Users.Count > 0);
			play.Server.Users[0].Catches[40001] = 3;
			play.Server.Users[0].Catches[40003] = 1;
			play.Lobby();
			play.Do("click AttendBackButton", "click FishListButton", "wait 0.2");
			// The detail panel opens on 40001 with cost 10 and count 3. Rows 0 to 2 carry the
			// icons 40001, 40000 and 40003, and row 1 has no catches.
			Assert.Equal("고등어", Text("NewBook/FishName"));
			Assert.Equal("10", Text("NewBook/Coast"));
			Assert.Equal("3", Text("NewBook/Count"));
			Assert.Equal("pf_ui_icon_fish_40001", Sprite("NewBook/FishIMG").spriteName);
			Assert.Equal("pf_ui_icon_fish_40001", Sprite("BookTable1/0/FishIMG").spriteName);
			Assert.Equal("pf_ui_icon_fish_40000", Sprite("BookTable1/1/FishIMG").spriteName);
			Assert.Equal("pf_ui_icon_fish_40003", Sprite("BookTable1/2/FishIMG").spriteName);

			// Selecting a row moves the select box there (alpha 0 to 1) and shows that row's fish:
			// row 2 is 40003 with count 1.
			play.Do("click BookTable1/2");
			Assert.Equal(0f, Sprite("BookTable1/0/SelectBox").alpha);
			Assert.Equal(1f, Sprite("BookTable1/2/SelectBox").alpha);
			Assert.Equal("도미", Text("NewBook/FishName"));
			Assert.Equal("1", Text("NewBook/Count"));
			// Row 1 shows the 40000 icon with count 0, and row 20 shows the label for a fish not
			// yet found instead of a name.
			play.Do("click BookTable1/1");
			Assert.Equal("pf_ui_icon_fish_40000", Sprite("NewBook/FishIMG").spriteName);
			Assert.Equal("0", Text("NewBook/Count"));
			play.Do("click BookTable1/20");
			Assert.Equal("아직 없는 물고기", Text("NewBook/FishName"));

			// The old book names the caught fish and shows ??? as the count in row 1.
			play.Do("click OldBookButton", "wait 0.2");
			Assert.Equal("고등어", Text("BookTable/0/FishNameLabel"));
			Assert.Equal("???", Text("BookTable/1/FishCatchCountLabel"));
		}
	}

	[Fact]
	public void MusicOffStaysOffAfterARestartAndEffectsOffSilencesClicks()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			AudioSource music = GameObject.Find("_UIManager").GetComponent<AudioSource>();
			Assert.True(music.isPlaying);
			// BGMButton stops the music, but its click still plays through the NGUI Sound source
			// while effects are on.
			play.Do("click AttendBackButton", "click OptionButton", "click BGMButton");
			Assert.False(music.isPlaying);
			Assert.True(GameObject.Find("NGUI Sound").GetComponent<AudioSource>().isPlaying);
			// After EffectButton, the 1.5-second wait lets earlier click sounds end, so the check
			// sees only OptionBackButton's click, and that click plays nothing.
			play.Do("click EffectButton", "wait 1.5", "click OptionBackButton");
			Assert.False(GameObject.Find("NGUI Sound").GetComponent<AudioSource>().isPlaying);

			// GameHost.Start restarts the game inside the same Play, which keeps the preferences
			// file, so both off settings are read back and the new lobby's music stays silent.
			GameHost.Start();
			play.Lobby();
			Assert.False(GameData_GARNEREL.Instance.BGM);
			Assert.False(GameData_GARNEREL.Instance.EFFECT);
			Assert.False(GameObject.Find("_UIManager").GetComponent<AudioSource>().isPlaying);
		}
	}

	[Fact]
	public void NickChangeIsSavedAndATakenOrEmptyNickIsRefused()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			// The list is locked as Play.Lobby locks it. The added user already holds the nick
			// Taken.
			lock (play.Server.Users) play.Server.Users.Add(new GameServer.User { Index = 9, Imei = "other", Nick = "Taken" });
			// The new nick appears on the option label, in PlayerPrefs under UserID and on the
			// server record, and then the change popup closes.
			play.Do("click AttendBackButton", "click OptionButton", "click NickButton", "type NickInput Minnow", "click IDChangePopup/YesButton", "wait 0.1");
			Assert.Equal("닉네임 : Minnow", Text("OptionPopup/NickLabel"));
			Assert.Equal("Minnow", PlayerPrefs.GetString("UserID"));
			Assert.Equal("Minnow", play.Server.Users[0].Nick);
			Assert.Null(GameObject.Find("IDChangePopup"));
			play.Do("key Escape");
			Assert.Null(GameObject.Find("OptionPopup"));

			// Typing a taken nick shows no error yet. The refusal appears only after Yes, and
			// UserID stays Minnow.
			play.Do("click OptionButton", "click NickButton", "type NickInput Taken");
			Assert.DoesNotContain("NoNickLabel", play.Screen);
			play.Do("click IDChangePopup/YesButton", "wait 0.1");
			Assert.Contains("NoNickPopup/NoNickLabel: 사용할 수 없는 닉네임입니다.", play.Screen);
			Assert.Equal("Minnow", GameData_GARNEREL.Instance.UserID);
			// NoNick dismisses the error. An empty input is refused too, which leaves NoNickPopup
			// open and the server's nick unchanged.
			play.Do("click NoNick", "type NickInput", "click IDChangePopup/YesButton", "wait 0.1");
			Assert.NotNull(GameObject.Find("IDChangePopup/NoNickPopup"));
			Assert.Equal("Minnow", play.Server.Users[0].Nick);
		}
	}
}
