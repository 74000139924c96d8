using UnityEngine;

/// <summary>
/// The round's item shop. Tapping an item picks it when the coins suffice and takes its price
/// from them, as shown; tapping it again gives the price back. Items: 0 shrimp, 1 super1, 2 drill,
/// 3 shield, 4 super2, 5 super3; one super item at a time, as Net.Send_StartItem sends one.
/// </summary>
public class NewItemShopUI_Set : MonoBehaviour
{
	private static NewItemShopUI_Set _instance = null;

	public static NewItemShopUI_Set Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(NewItemShopUI_Set)) as NewItemShopUI_Set;
			return _instance;
		}
	}

	/// <summary>
	/// The Item_Info entry of each item.
	/// </summary>
	static readonly int[] ItemIndex = { 1, 3, 0, 2, 4, 5 };
	static readonly string[] ItemButton = { "ShrimpItem", "Super1Item", "DrillItem", "ShieldItem", "Super2Item", "Super3Item" };

	public bool[] itemChecker = new bool[6];
	public UILabel[] ItemNameLabel = new UILabel[6];
	public UILabel[] ItemPayLabel = new UILabel[6];
	public UISprite[] CheckSprite = new UISprite[6];
	public UILabel StartButtonLabel;

	void Awake()
	{
		_instance = this;
	}

	void OnEnable()
	{
		for (int i = 0; i < 6; i++)
		{
			itemChecker[i] = false;
			ItemNameLabel[i].text = Item_Info.ItemData[ItemIndex[i]].Name;
			ItemPayLabel[i].text = Item_Info.ItemData[ItemIndex[i]].Pay.ToString();
			CheckSprite[i].alpha = 0f;
		}
		StartButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 93010).Title;
		InGameUIManager.Instance.CoinlabelReParse();
	}

	void ButtonClick(string name)
	{
		int num = System.Array.IndexOf(ItemButton, name);
		if (num < 0)
			return;
		if (itemChecker[num])
		{
			Pick(num, false);
			return;
		}
		int swapped = -1;
		if (num == 1 || num == 4 || num == 5)
		{
			foreach (int super in new int[] { 1, 4, 5 })
				if (itemChecker[super])
					swapped = super;
		}
		if (Coins() + (swapped < 0 ? 0 : Item_Info.ItemData[ItemIndex[swapped]].Pay) < Item_Info.ItemData[ItemIndex[num]].Pay)
			return;
		if (swapped >= 0)
			Pick(swapped, false);
		Pick(num, true);
	}

	int Coins()
	{
		return GameData_GARNEREL.Instance.Coin;
	}

	void Pick(int num, bool pick)
	{
		int pay = Item_Info.ItemData[ItemIndex[num]].Pay;
		itemChecker[num] = pick;
		CheckSprite[num].alpha = pick ? 1f : 0f;
		GameData_GARNEREL.Instance.Coin += pick ? -pay : pay;
		InGameUIManager.Instance.CoinlabelReParse();
	}
}
