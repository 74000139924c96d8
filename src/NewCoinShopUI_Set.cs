/*
 * Drives the coin shop screen: OnEnable fills localized texts, the VIP package price and a
 * language-specific VIP sprite, CoinBuy loads one package into the purchase popup, and ButtonClick
 * routes named buttons, passing the popup's price and coin text to the Android activity's CoinBuy
 * method. BuyOk and VIPBuy credit coins and refresh whichever coin label fits the ingamestate
 * flag, and BuySendNet forwards a transaction to Net. The statics coast and coin carry the pending
 * purchase from the buy press to BuyOk.
 */
using UnityEngine;
using static StringInfo_GARNEREL;
using static CoinShopInfo;
using System.Xml.Serialization;
public class NewCoinShopUI_Set : MonoBehaviour {

		public UILabel TitleLabel;
	public UILabel VIPTimeLabel;
	public UILabel VIPInfoLabel;
	public UILabel VIPButtonLabel;
	public UILabel VIPCoastLabel;
	public UILabel VIPCoinLabel;
	public GameObject BuyPopup;
	public UILabel BuyPopupCoinLabel;
	public UILabel BuyPopupCoastLabel;
	public UILabel BuyPopupInfoLabel;
	public GameObject VIPBuyPopup;
	public GameObject VIPUsePopup;
	public GameObject pushPopup;
	public UILabel pushLabel;
	public UISprite VIPSprite;
	public GameObject CoinShopList;

	/// <summary>
	/// Fetched again from UnityPlayer on each buy press; the native call is skipped when it is
	/// null.
	/// </summary>
	AndroidJavaObject currentActivity;

	string	idx;

	/// <summary>
	/// Set by the BuyYesButton branch and read by BuyOk, which parses coin, so BuyOk needs a prior
	/// press that stored a numeric string.
	/// </summary>
	public static int coast;
	public static string coin;

	void OnEnable(){
		// A negative VIPTime is shown as 0, e.g. -1 displays the title followed by " 0".
		if(GameData_GARNEREL.Instance.VIPTime < 0){
			VIPTimeLabel.text = StringInfoData.Find (item => item.id == 90211).Title+" "+0;
		}else{
			VIPTimeLabel.text = StringInfoData.Find (item => item.id == 90211).Title+" "+GameData_GARNEREL.Instance.VIPTime.ToString();
		}
		TitleLabel.text = StringInfoData.Find (item => item.id == 91003).Title;
		VIPInfoLabel.text = StringInfoData.Find (item => item.id == 90210).Title;
		VIPButtonLabel.text = StringInfoData.Find (item => item.id == 90209).Title;

		// Row 71001 is the VIP package whose Cash and Coin are shown here and whose Coin VIPBuy
		// credits.
		VIPCoastLabel.text = CoinShopData.Find (item => item.Idx == "71001").Cash.ToString();
		VIPCoinLabel.text = CoinShopData.Find (item => item.Idx == "71001").Coin.ToString();

		// The sign of VIPTime picks the None or Use image; only Korea, Chinese and English set a
		// sprite, so any other language keeps the current one.
		if(GameData_GARNEREL.Instance.VIPTime < 0){
			if(GameData_GARNEREL.Instance.Language == "Korea"){
				VIPSprite.spriteName = "VIPNoneIMG_kr";
			}else if(GameData_GARNEREL.Instance.Language == "Chinese"){
				VIPSprite.spriteName = "VIPNoneIMG_cn";
			}else if(GameData_GARNEREL.Instance.Language == "English"){
				VIPSprite.spriteName = "VIPNoneIMG_en";
			}
		}else{
			if(GameData_GARNEREL.Instance.Language == "Korea"){
				VIPSprite.spriteName = "VIPUseIMG_kr";
			}else if(GameData_GARNEREL.Instance.Language == "Chinese"){
				VIPSprite.spriteName = "VIPUseIMG_cn";
			}else if(GameData_GARNEREL.Instance.Language == "English"){
				VIPSprite.spriteName = "VIPUseIMG_en";
			}
		}
	}
	

	void Update () {
	}

	void ButtonClick(string name){
		if(name == "BuyYesButton"){

				// This object's name is parsed as a CoinShopData index; a non-numeric name makes
				// int.Parse throw before any native call.
				coast =	CoinShopData[int.Parse(this.transform.name)].Cash;
				coin = CoinShopData[int.Parse(this.transform.name)].Coin.ToString();
				
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
				
				// With an activity present, the values sent are re-read from the popup labels that
				// CoinBuy filled, e.g. labels "1100" and "500" send coast 1100 and coin "500".
				if(currentActivity != null){
					coast = int.Parse(BuyPopupCoastLabel.text);
					coin = BuyPopupCoinLabel.text;
					currentActivity.Call("CoinBuy", coast, coin);
				} 
		}else if(name == "CoinBuyBackButton"){
			// The menu stack is popped only outside a game, matching the pushes that also happen
			// only outside a game.
			if(!GameData_GARNEREL.Instance.ingamestate){
				UIManager_GARNEREL.Instance.MenuStack.Pop();
			}
			BuyPopup.SetActive(false);
		}else if(name == "CoinShopBackButton"){
			if(!GameData_GARNEREL.Instance.ingamestate){
				UIManager_GARNEREL.Instance.MenuStack.Pop();
			}
			this.transform.gameObject.SetActive(false);
			CoinShopList.SetActive(false);
		}else if(name == "VIPButton"){
			
			// VIPMode picks the popup: the use popup when already VIP, the buy popup otherwise,
			// each pushing its own menu id when not in game.
			if(GameData_GARNEREL.Instance.VIPMode){
				VIPUsePopup.SetActive(true);
				
				if(!GameData_GARNEREL.Instance.ingamestate){
					UIManager_GARNEREL.Instance.MenuStack.Push(18);
				}
				
			}else{
				VIPBuyPopup.SetActive(true);
				
				if(!GameData_GARNEREL.Instance.ingamestate){
					UIManager_GARNEREL.Instance.MenuStack.Push(17);
				}
				
			}
		}
	}

	void BuyOk(){
		Debug.Log ("***************************************");
		Debug.Log ("Request goods (Coin) = "+ coin);
		Debug.Log ("***************************************");
		// With coin "500" this adds 500 to Coin; the label refreshed next depends on ingamestate.
		GameData_GARNEREL.Instance.Coin += int.Parse(coin);
		if(!GameData_GARNEREL.Instance.ingamestate){
			UIManager_GARNEREL.Instance.CoinLabelReMech();
		}
		else{
			InGameUIManager.Instance.CoinlabelReParse();
		}	

		pushLabel.text = StringInfoData.Find (item => item.id == 90102).Title;
		pushPopup.SetActive(true);
	}

	/// <summary>
	/// name is a row index into CoinShopData, not an Idx key.
	/// </summary>
	void CoinBuy(int name){
		BuyPopupInfoLabel.text = StringInfoData.Find (item => item.id == 93015).Title;
		BuyPopupCoinLabel.text = CoinShopData [name].Coin.ToString();
		BuyPopupCoastLabel.text = CoinShopData [name].Cash.ToString();
		BuyPopup.SetActive(true);
	}

	void BuyNo(){
		if(!GameData_GARNEREL.Instance.ingamestate){
			UIManager_GARNEREL.Instance.MenuStack.Pop();
		}
		BuyPopup.SetActive(false);
	}

	void VIPBuy(){

		// Because 29 is not negative, the check below takes the Use branch every time this method
		// runs.
		GameData_GARNEREL.Instance.VIPTime = 29;
		if(GameData_GARNEREL.Instance.VIPTime < 0){
			if(GameData_GARNEREL.Instance.Language == "Korea"){
				VIPSprite.spriteName = "VIPNoneIMG_kr";
			}else if(GameData_GARNEREL.Instance.Language == "Chinese"){
				VIPSprite.spriteName = "VIPNoneIMG_cn";
			}else if(GameData_GARNEREL.Instance.Language == "English"){
				VIPSprite.spriteName = "VIPNoneIMG_en";
			}
		}else{
			if(GameData_GARNEREL.Instance.Language == "Korea"){
				VIPSprite.spriteName = "VIPUseIMG_kr";
			}else if(GameData_GARNEREL.Instance.Language == "Chinese"){
				VIPSprite.spriteName = "VIPUseIMG_cn";
			}else if(GameData_GARNEREL.Instance.Language == "English"){
				VIPSprite.spriteName = "VIPUseIMG_en";
			}
		}

		GameData_GARNEREL.Instance.Coin += CoinShopData.Find (item => item.Idx == "71001").Coin;
		// Joins title, day count and the 90214 suffix with no space after the title, unlike the
		// OnEnable format.
		VIPTimeLabel.text = StringInfoData.Find (item => item.id == 90211).Title+GameData_GARNEREL.Instance.VIPTime+StringInfoData.Find (item => item.id == 90214).Title;

		if(GameData_GARNEREL.Instance.ingamestate){
			InGameUIManager.Instance.CoinlabelReParse();
		}else{
			UIManager_GARNEREL.Instance.CoinLabelReMech();
		}

		// After this, the next VIPButton press opens the use popup instead of the buy popup.
		GameData_GARNEREL.Instance.VIPMode = true;
		
		if(!GameData_GARNEREL.Instance.ingamestate){
			Net.Send_Mail();
		}
	
	}

	public void BuySendNet(string result){
		// result must hold "transaction,product" with at least one comma, or resultSt[1] throws;
		// e.g. "t1,p9" sends product p9 with transaction t1, then game data is saved.
		string[] resultSt = new string[0];
		resultSt = result.Split(',');
		string transaction_id = resultSt[0];
		string product_id = resultSt[1];
		
		Debug.Log ("***************************************");
		Debug.Log ("Read Unity Project");
		Debug.Log ("***************************************");
		Net.SendWebCash(product_id, transaction_id);
		GameData_GARNEREL.Instance.SaveGameData();
	}

}
