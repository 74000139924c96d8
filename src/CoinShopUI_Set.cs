/*
 * A fixed coin-shop screen. On enable it fills five slots from the first five CoinShopData
 * entries, picks the VIP sprite by VIP mode and language, and fills the VIP price and coin amount
 * from the entry with Idx "71001". Button messages arrive by name: 1Button to 5Button open the buy
 * popup with that entry's amounts, the two back buttons close the screen or the popup, and
 * BuyYesButton adds the popup's coin amount to the player and saves. Outside the game, opening the
 * popup pushes 9 onto the menu stack and every close pops it, which keeps the stack in step with
 * what is shown.
 */
using UnityEngine;

public class CoinShopUI_Set : MonoBehaviour 
{
	public UILabel CoinShopTitleLabel;
	
	public GameObject BuyPopup;
	public UILabel BuyPopupCoinLabel;
	public UILabel BuyPopupCoastLabel;
	
	public UILabel[] Cash;
	public UILabel[] Coin;
	public UILabel[] ButtonLabel;
	
	public UISprite VIPSprite;
	
	public UILabel VIPCoast;
	public UILabel VIPCoin;
	public UILabel VIPButtonLabel;
	public UILabel VIPTimeLabel;
	public UILabel VIPInfoLabel;
	
	void OnEnable()
	{
		CoinShopTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 91003).Title;
		// Requires at least five data entries and five labels in each of the Cash, Coin and
		// ButtonLabel arrays.
		for(int i = 0; i < 5; i++)
		{
			Cash[i].text = CoinShopInfo.CoinShopData[i].Cash.ToString();
			Coin[i].text = CoinShopInfo.CoinShopData[i].Coin.ToString();
			ButtonLabel[i].text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 90209).Title;
		}
		
		VIPButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 90209).Title;
		
		if(GameData_GARNEREL.Instance.VIPMode)
		{
			// A language other than these three leaves the sprite as it was.
			if(GameData_GARNEREL.Instance.Language == "Korea")
			{
				VIPSprite.spriteName = "VIPUseIMG_kr";
			}
			else if(GameData_GARNEREL.Instance.Language == "Chinese")
			{
				VIPSprite.spriteName = "VIPUseIMG_cn";
			}
			else if(GameData_GARNEREL.Instance.Language == "English")
			{
				VIPSprite.spriteName = "VIPUseIMG_en";
			}
		}
		else
		{
			if(GameData_GARNEREL.Instance.Language == "Korea")
			{
				VIPSprite.spriteName = "VIPNoneIMG_kr";
			}
			else if(GameData_GARNEREL.Instance.Language == "Chinese")
			{
				VIPSprite.spriteName = "VIPNoneIMG_cn";
			}
			else if(GameData_GARNEREL.Instance.Language == "English")
			{
				VIPSprite.spriteName = "VIPNoneIMG_en";
			}
		}
		
		
		VIPCoast.text = CoinShopInfo.CoinShopData.Find(item=>item.Idx == "71001").Cash.ToString();
		VIPCoin.text = CoinShopInfo.CoinShopData.Find(item=>item.Idx == "71001").Coin.ToString();
		VIPInfoLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 90210).Title;
		// The NGUI colour tags show the appended suffix in red.
		VIPTimeLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 90211).Title + "[ff0000]05일[-]";
	}
	
	void ButtonClick(string name)
	{
		if(name == "CoinShopBackButton")
		{
			// Pops the menu stack only outside the game, where the screen's menus are tracked.
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Pop();
			}
			
			transform.gameObject.SetActive(false);
		}
		
		
		
		else if(name == "1Button")
		{
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Push(9);
			}
			// The popup labels carry the chosen amounts. BuyYesButton later parses the coin label
			// back, so its text must stay a plain integer.
			BuyPopupCoinLabel.text = CoinShopInfo.CoinShopData[0].Coin.ToString();
			BuyPopupCoastLabel.text = CoinShopInfo.CoinShopData[0].Cash.ToString();
			BuyPopup.SetActive(true);
		}
		else if(name =="2Button")
		{
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Push(9);
			}
			BuyPopupCoinLabel.text = CoinShopInfo.CoinShopData[1].Coin.ToString();
			BuyPopupCoastLabel.text = CoinShopInfo.CoinShopData[1].Cash.ToString();
			BuyPopup.SetActive(true);
		}
		else if(name =="3Button")
		{
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Push(9);
			}
			BuyPopupCoinLabel.text = CoinShopInfo.CoinShopData[2].Coin.ToString();
			BuyPopupCoastLabel.text = CoinShopInfo.CoinShopData[2].Cash.ToString();
			BuyPopup.SetActive(true);
		}
		else if(name =="4Button")
		{
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Push(9);
			}
			BuyPopupCoinLabel.text = CoinShopInfo.CoinShopData[3].Coin.ToString();
			BuyPopupCoastLabel.text = CoinShopInfo.CoinShopData[3].Cash.ToString();
			BuyPopup.SetActive(true);
		}
		else if(name =="5Button")
		{
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Push(9);
			}
			BuyPopupCoinLabel.text = CoinShopInfo.CoinShopData[4].Coin.ToString();
			BuyPopupCoastLabel.text = CoinShopInfo.CoinShopData[4].Cash.ToString();
			BuyPopup.SetActive(true);
		}
		else if(name == "CoinBuyBackButton")
		{
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Pop();
			}
			BuyPopup.SetActive(false);
		}
		else if(name == "BuyYesButton")
		{
			// This pop matches the Push(9) made when the popup was opened.
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.MenuStack.Pop();
			}
			
			Debug.Log(BuyPopupCoinLabel.text + " " + BuyPopupCoastLabel.text);
			// Parses the popup's coin text. For example, "1000" adds 1000 coins to the saved
			// total.
			GameData_GARNEREL.Instance.Coin += int.Parse(BuyPopupCoinLabel.text);
			
			GameData_GARNEREL.Instance.SaveGameData();
			// The coin display is refreshed after saving: by UIManager in menus, or by
			// InGameUIManager during play.
			if(!GameData_GARNEREL.Instance.ingamestate)
			{
				UIManager_GARNEREL.Instance.CoinLabelReMech();
			}
			else
			{
				InGameUIManager.Instance.CoinlabelReParse();
			}
			
			BuyPopup.SetActive(false);
		}
	}
}
