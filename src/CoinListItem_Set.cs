/*
 * One coin-shop row. Its object name is the CoinShopData index whose cash and coin amounts it
 * displays, and its button messages are sent to itself. Pressing 1Button stores both amounts on
 * NewCoinShopUI_Set, then calls CoinBuy on the current Android activity with the cash as an int
 * and the coin as a string.
 */
using UnityEngine;

public class CoinListItem_Set : MonoBehaviour 
{
	public UILabel CoastLabel;
	public UILabel CoinLabel;
	public UILabel ButtonLabel;
	public GameObject ListCamera;
	string idx;
	private AndroidJavaObject currentActivity;
	
	void Start () 
	{
		ListCamera = GameObject.Find("CoinListCamera");
		UIDraggableCamera dragCam = ListCamera.GetComponent<UIDraggableCamera>();
		GetComponent<UIDragCamera>().draggableCamera = dragCam;
		
		GetComponentInChildren<ButtonManager_GARNEREL>().target = this.gameObject;
		
		CoastLabel.text = CoinShopInfo.CoinShopData[int.Parse(transform.name)].Cash.ToString();
		CoinLabel.text = CoinShopInfo.CoinShopData[int.Parse(transform.name)].Coin.ToString();
		
		// With fewer than seven entries, the row's collider is disabled, so the row no longer
		// receives the drag input that moves the list camera.
		if(CoinShopInfo.CoinShopData.Count < 7)
		{
			transform.GetComponent<BoxCollider>().enabled = false;
		}
	}
	
	/// <summary>
	/// Runs on every enable, so the button text is refreshed each time the row reappears.
	/// </summary>
	void OnEnable()
	{
		ButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 90209).Title;
	}
	
	
	void ButtonClick(string name)
	{
		if(name == "1Button")
		{
			NewCoinShopUI_Set.coast = CoinShopInfo.CoinShopData[int.Parse(transform.name)].Cash;
			NewCoinShopUI_Set.coin = CoinShopInfo.CoinShopData[int.Parse(transform.name)].Coin.ToString();
			
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			// CoinBuy is called only when UnityPlayer returns a current activity.
			if(currentActivity != null)
			{
				int argument0 = CoinShopInfo.CoinShopData[int.Parse(transform.name)].Cash;
				string argument1 = CoinShopInfo.CoinShopData[int.Parse(transform.name)].Coin.ToString();
				currentActivity.Call("CoinBuy", argument0, argument1);
			}
		}
	}
}
