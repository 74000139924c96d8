/*
 * Exit-confirmation panel without fish images: Start fills the stage name, description and button
 * labels from the current mission (playStage is 1-based) and the string table. ButtonClick handles
 * "YesButton" by crediting Coin for flagged shop items, unless ItemBuyChecker is set, and then
 * activating LoadingPage. "NoButton" flips the popup or pause flag, calls offSound when EFFECT is
 * set, and deactivates the panel.
 */
using UnityEngine;

public class ExitUI_Set : MonoBehaviour {

	public UILabel StageInfoTitleLabel;
	public UILabel StageInfoLabel;

	public UILabel TitleLabel;
	public UILabel YesButtonLabel;
	public UILabel NoButtonLabel;
	public GameObject LoadingPage;

	void Start()
	{
		StageInfoTitleLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].name;
		StageInfoLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].descript;
		TitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 94005).Title;
		YesButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 94007).Title;
		NoButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 94006).Title;
	}
	void ButtonClick(string name)
	{
		if(name == "YesButton")
		{
			Debug.Log("????");
			// Flags map to items out of order: flag 0 adds ItemData[1].Pay, 1 adds [3], 2 adds [0]
			// and 3 adds [2], while flags 4 and 5 keep their own index.
			if(!InGameUIManager.Instance.ItemBuyChecker)
			{
				if(NewItemShopUI_Set.Instance.itemChecker[0])
				{
					GameData_GARNEREL.Instance.Coin += Item_Info.ItemData[1].Pay;
				}
				if(NewItemShopUI_Set.Instance.itemChecker[1])
				{
					GameData_GARNEREL.Instance.Coin += Item_Info.ItemData[3].Pay;
				}
				if(NewItemShopUI_Set.Instance.itemChecker[2])
				{
					GameData_GARNEREL.Instance.Coin += Item_Info.ItemData[0].Pay;
				}
				if(NewItemShopUI_Set.Instance.itemChecker[3])
				{
					GameData_GARNEREL.Instance.Coin += Item_Info.ItemData[2].Pay;
				}
				if(NewItemShopUI_Set.Instance.itemChecker[4])
				{
					GameData_GARNEREL.Instance.Coin += Item_Info.ItemData[4].Pay;
				}
				if(NewItemShopUI_Set.Instance.itemChecker[5])
				{
					GameData_GARNEREL.Instance.Coin += Item_Info.ItemData[5].Pay;
				}
			}
			LoadingPage.SetActive(true);
		}
		else if(name == "NoButton")
		{
			if(InGameUIManager.Instance.StartChecker)
			{
				InGameUIManager.Instance.MissionInfoPopupFirstChecker = !InGameUIManager.Instance.MissionInfoPopupFirstChecker;
			}
			else
			{
				InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;
			}
			if(GameData_GARNEREL.Instance.EFFECT)
			{
				InGameUIManager.Instance.offSound();
			}
			gameObject.transform.gameObject.SetActive(false);
		}
	}
}
