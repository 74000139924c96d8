/*
 * Shows the VIP purchase prompt: Yes asks the Android activity to run VIPBuy with the VIP package
 * price, and No closes the prompt. VIPSendNet flags the purchase and reports it to Net, and
 * read_Vip has the coin shop object apply VIPBuy.
 */
using UnityEngine;
using static StringInfo_GARNEREL;
using static CoinShopInfo;
public class VIPBuyPopupUI_Set : MonoBehaviour {

	public UILabel InfoLabel;
	public UILabel YesButton;
	public UILabel NoButton;
	AndroidJavaObject currentActivity;

	void OnEnable(){
		InfoLabel.text = StringInfoData.Find (item => item.id == 90221).Title;
		YesButton.text = StringInfoData.Find (item => item.id == 90209).Title;
		NoButton.text = StringInfoData.Find (item => item.id == 90207).Title;
	}


	void ButtonClick(string name){
		if(name == "YesButton"){

			VIPmsg();
		}else if(name == "NoButton"){
			if(!GameData_GARNEREL.Instance.ingamestate){
				UIManager_GARNEREL.Instance.MenuStack.Pop();
			}
			this.transform.gameObject.SetActive(false);
		}
	}

	void VIPmsg(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
				
		// Same 71001 package row that NewCoinShopUI_Set credits in VIPBuy.
		int	vipCash = CoinShopData.Find (item => item.Idx == "71001").Cash;

		if(currentActivity != null){
			currentActivity.Call("VIPBuy",vipCash);
		}
	}

	void VIPSendNet(string result){
		string[] resultSt = new string[0];
		// Same "transaction,product" layout as BuySendNet; VIPBuyCheck is set before the Net call.
		resultSt = result.Split(',');
		string transaction_id = resultSt[0];
		string product_id = resultSt[1];
		GameData_GARNEREL.Instance.VIPBuyCheck = true;

		Net.SendWebCash(product_id, transaction_id);
	}

	void VIPNo(){
		if(!GameData_GARNEREL.Instance.ingamestate){
			UIManager_GARNEREL.Instance.MenuStack.Pop();
		}
		this.transform.gameObject.SetActive(false);
	}

	void read_Vip(){

		// GameObject.Find returns only active objects, so the NewCoinShop object must be active
		// for SendMessage to reach its VIPBuy.
		var CoinShopobj = GameObject.Find ("NewCoinShop");
		
		CoinShopobj.SendMessage("VIPBuy");  
		
		this.transform.gameObject.SetActive(false);
	}

}
