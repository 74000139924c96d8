using UnityEngine;

/// <summary>
/// The state of the server requests (on "NetState"). It shows the wait of a request, opens the
/// reconnect popup when no answer comes in time, and resends the last request from the arguments
/// Net keeps here. An answer of NoData sets NetError, which opens the network error popup.
/// </summary>
public class NetState : MonoBehaviour
{
	public static bool NetError;
	public static string NetErrorString = "";

	//== 마지막 요청의 인자 (Reconnect 용)
	public static string Nick;
	public static bool Shrimp;
	public static bool super1;
	public static bool super2;
	public static bool super3;
	public static bool drill;
	public static bool shield;
	public static int stage;
	public static int roulletCheck;
	public static int roulletType;
	public static int get_coin;
	public static string index;
	public static int itemIdex;
	public static int type;
	public static int name;

	public float TimeOut = 5f;
	public GameObject WaitSprite;
	public GameObject ReconnectPopup;
	public GameObject NetErrorPopup;
	public GameObject ErrorPopupObj;
	public UILabel ErrorLabel;

	static NetworkEventType lastKind = NetworkEventType.Default;
	bool bWait;
	float fWaitStart;

	void Start()
	{
		NetError = false;
	}

	public void StartNetStateConnect(NetworkEventType kind)
	{
		lastKind = kind;
		bWait = true;
		fWaitStart = Time.fixedTime;
		WaitSprite.SetActive(true);
	}

	public void EndNetStateConnect()
	{
		bWait = false;
		WaitSprite.SetActive(false);
	}

	void Update()
	{
		if (bWait && Time.fixedTime - fWaitStart > TimeOut)
		{
			EndNetStateConnect();
			SJNetPrc.Instance.Disconnect();
			NGUITools.AddChild(gameObject, ReconnectPopup);
		}
		if (NetError && !NetErrorPopup.activeSelf)
		{
			NetErrorPopup.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the error popup; its text is the string whose category is name, else name itself.
	/// </summary>
	public void ErrorPopup(string name)
	{
		StringInfo_GARNEREL.StringInfo info = StringInfo_GARNEREL.StringInfoData.Find(item => item.Cate == name);
		ErrorLabel.text = info != null ? info.Title : name;
		ErrorPopupObj.SetActive(true);
	}

	void ButtonClick(string name)
	{
		if (name == "ErrorOkButton")
		{
			ErrorPopupObj.SetActive(false);
		}
	}

	/// <summary>
	/// Sends the last request again.
	/// </summary>
	void Reconnect()
	{
		switch (lastKind)
		{
			case NetworkEventType.UserCheck: Net.Send_UserCheck(); break;
			case NetworkEventType.UserNick: Net.Send_UserNick(); break;
			case NetworkEventType.UserRegister: Net.Send_UserRegister(); break;
			case NetworkEventType.FishList: Net.Send_FishList(); break;
			case NetworkEventType.GunChange: Net.Send_Gun(itemIdex, type); break;
			case NetworkEventType.Attend: Net.Send_Attend(); break;
			case NetworkEventType.Mail: Net.Send_Mail(); break;
			case NetworkEventType.ChNick: Net.Send_NickChange(Nick); break;
			case NetworkEventType.MailReceive: Net.Send_MailReceive(index); break;
			case NetworkEventType.InvenCheck: Net.Send_Inven(); break;
			case NetworkEventType.BuyItem: Net.Buy_Item(itemIdex, type); break;
			case NetworkEventType.CoinList: Net.Send_CoinList(); break;
			case NetworkEventType.CoinBuy: Net.CoinBuy(name); break;
			case NetworkEventType.GameResult: Net.Send_GameResult(stage, roulletCheck, roulletType, get_coin); break;
			case NetworkEventType.StartItem: Net.Send_StartItem(Shrimp, super1, drill, shield, super2, super3); break;
			case NetworkEventType.FishListLoad: Net.Send_FishListLoad(); break;
			case NetworkEventType.TutoEnd: Net.Send_Tuto(); break;
		}
	}
}
