/*
 * Buys and equips guns and characters and tries the coin shop and the VIP purchase, checking the
 * coins on the label, in GameData_GARNEREL and in the server's user record. Each test starts from
 * 1100 coins. The paid store is turned on through static flags and turned off again in a finally
 * block, so later tests get unpaid answers.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	[Fact]
	public void GunShopBuysEquipsAndRefusesAGunDearerThanTheCoins()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			GameServer.User user = play.Server.Users[0];
			play.Do("click AttendBackButton", "click GunShopButton", "wait 0.2");
			Assert.Equal("권총", Text("00Gun/GunNameLabel"));
			// The equipped gun shows an empty cost and the EQ sprite, and gun 1 costs 500.
			Assert.Equal("", Text("00Gun/Coast"));
			Assert.Equal(1f, GameObject.Find("00Gun/EQSprite").GetComponent<UISprite>().alpha);
			Assert.Equal("500", Text("01Gun/Coast"));

			// Buying takes 500 from 1100 and equips gun 1. It marks gun 0 as owned and saves 2
			// under GunBuyType1.
			play.Do("click 01GunButton", "wait 0.1");
			Assert.Equal(1100 - 500, user.Coin);
			Assert.Equal("600", Text("CoinLabel"));
			Assert.Equal(1, GameData_GARNEREL.Instance.GunNum);
			Assert.Equal("보유", Text("00Gun/Coast"));
			Assert.Equal("", Text("01Gun/Coast"));
			Assert.Equal(2, PlayerPrefs.GetInt("GunBuyType1"));

			// Equipping gun 0 again costs nothing, because it is already owned.
			play.Do("click 00GunButton", "wait 0.1");
			Assert.Equal(0, GameData_GARNEREL.Instance.GunNum);
			Assert.Equal(600, user.Coin);
			Assert.Contains("PushLabel: 장착했습니다.", play.Screen);

			// Gun 3 costs more than the 600 left, so an error shows, its BuyType stays 0 and no
			// coins move.
			play.Do("click 03GunButton", "wait 0.1");
			Assert.Contains("NetState/ErrorPopup/ErrorLabel: 코인이 부족합니다.", play.Screen);
			Assert.Equal(0, Gun_Info.GunData[3].BuyType);
			Assert.Equal("600", Text("CoinLabel"));
			Assert.Equal(600, user.Coin);
		}
	}

	[Fact]
	public void CharacterShopBuysAndEquipsACharacter()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			GameServer.User user = play.Server.Users[0];
			play.Do("click AttendBackButton", "click CharacterShopButton", "wait 0.2");
			Assert.Equal("800", Text("01Character/Coast"));
			play.Do("click 01CharacterButton", "wait 0.1");
			// The 800-coin character leaves 300 of the 1100.
			Assert.Equal(300, user.Coin);
			Assert.Equal(1, GameData_GARNEREL.Instance.MyCharacterNum);
			Assert.Equal("보유", Text("00Character/Coast"));
			play.Do("click 00CharacterButton", "wait 0.1");
			Assert.Equal(0, GameData_GARNEREL.Instance.MyCharacterNum);
		}
	}

	[Fact]
	public void CoinShopAndVipAreAnsweredUnpaidUnlessTheStoreIsSetPaid()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			play.Do("click AttendBackButton", "click CoinShopButton", "wait 0.2");
			Assert.Equal("1000", Text("CoinTable/0/CoastLabel"));
			Assert.Equal("42000", Text("CoinTable/4/CoinLabel"));
			// The coin table has rows 0 to 4 only.
			Assert.Null(GameObject.Find("CoinTable/5"));
			// While unpaid, a coin pack and VIP change nothing, and the VIP popup still closes.
			play.Do("click CoinTable/1/1Button", "wait 0.1");
			Assert.Equal(1100, GameData_GARNEREL.Instance.Coin);
			play.Do("click VIPButton", "wait 0.1");
			Assert.NotNull(GameObject.Find("VIPBuyPopup"));
			play.Do("click VIPBuyPopup/YesButton", "wait 0.1");
			Assert.True(GameObject.Find("VIPBuyPopup") == null, play.Log.ToString());
			Assert.False(GameData_GARNEREL.Instance.VIPMode);

			try
			{
				// With the store and the server both paid, pack 1 adds 3300 and VIP adds 3000 and
				// turns VIP mode on. A second VIP click opens the use popup, which Escape closes.
				AndroidJavaObject.SetStorePaid(true);
				play.Server.Paid = true;
				play.Do("click CoinTable/1/1Button", "wait 0.1");
				Assert.True(1100 + 3300 == GameData_GARNEREL.Instance.Coin, play.Log.ToString());
				Assert.Equal(1100 + 3300, play.Server.Users[0].Coin);
				play.Do("click VIPButton", "click VIPBuyPopup/YesButton", "wait 0.1");
				Assert.True(GameData_GARNEREL.Instance.VIPMode);
				Assert.Contains("VIPSprite: [VIPUseIMG_kr]", play.Screen);
				Assert.Equal(1100 + 3300 + 3000, GameData_GARNEREL.Instance.Coin);
				play.Do("click VIPButton", "wait 0.1");
				Assert.NotNull(GameObject.Find("VIPUsePopup"));
				play.Do("key Escape");
				Assert.Null(GameObject.Find("VIPUsePopup"));
			}
			finally
			{
				AndroidJavaObject.SetStorePaid(false);
			}
		}
	}
}
