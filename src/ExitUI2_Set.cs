/*
 * Exit-confirmation panel for a running stage: Start fills its labels from the current mission's
 * MissionData entry and the string table, and for mission types 1, 5 and 6 shows one fish image
 * per target, up to four. ButtonClick handles the answer: Yes credits Coin for flagged shop items
 * and activates LoadingPage, while No flips a pause or popup flag, may call offSound and hides the
 * panel.
 */
using UnityEngine;

public class ExitUI2_Set : MonoBehaviour {

	public UILabel StageInfoTitleLabel;
	public UILabel StageInfoLabel;

	public UISprite[] FishIMG4 = new UISprite[4];
	public UISprite[] FishBack4 = new UISprite[4];
	public UISprite[] FishIMG3 = new UISprite[3];
	public UISprite[] FishBack3 = new UISprite[3];
	public GameObject Fish4;
	public GameObject Fish3;
	public UILabel TitleLabel;
	public UILabel YesButtonLabel;
	public UILabel NoButtonLabel;

	public GameObject LoadingPage;

	void Start()
	{
		// Hide every fish image first so slots beyond the target count stay invisible; with three
		// targets, slot 3 stays hidden this way.
		for(int i=0; i<4; i++)
		{
			FishIMG4[i].alpha = 0f;
		}
		// playStage is 1-based: stage 1 reads MissionData[0].
		StageInfoTitleLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].name;
		StageInfoLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].descript;
		// Each label uses the Title of the string-table entry with that id, so these ids must
		// exist.
		TitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 94005).Title;
		YesButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 94007).Title;
		NoButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 94006).Title;
		// Other mission types, and target counts of 0 or above 4, leave every fish image hidden.
		if (StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 1 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 5 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 6) {
						if (StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target.Length == 4) {
								for (int i = 0; i < StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target.Length; i++) {
										string FishID = StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target [i];
										// The sprite name is the ui field, as text, of the
										// FishData entry whose idx equals this target id.
										FishIMG4 [i].spriteName = FishsInfo.FishData.Find (item => item.idx == FishID).ui.ToString ();
										FishBack4 [i].alpha = 1f;
										FishIMG4 [i].alpha = 1f;
								}
						} else if (StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target.Length == 3) {
								for (int i = 0; i < StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target.Length; i++) {
										string FishID = StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target [i];
										FishIMG4 [i].spriteName = FishsInfo.FishData.Find (item => item.idx == FishID).ui.ToString ();
										FishBack4 [i].alpha = 1f;
										FishIMG4 [i].alpha = 1f;
								}
						} else if (StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target.Length == 2) {
								for (int i = 0; i < StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target.Length; i++) {
										string FishID = StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target [i];
										FishIMG4 [i].spriteName = FishsInfo.FishData.Find (item => item.idx == FishID).ui.ToString ();
										FishBack4 [i].alpha = 1f;
										FishIMG4 [i].alpha = 1f;
								}
								// With two targets, slots 0 and 1 show fish and slots 2 and 3 are
								// set to alpha 0.
								FishIMG4 [2].alpha = 0f;
								FishIMG4 [3].alpha = 0f;
						} else if (StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target.Length == 1) {
								string FishID = StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].target [0];
								FishIMG4 [0].spriteName = FishsInfo.FishData.Find (item => item.idx == FishID).ui.ToString ();
								FishBack4 [0].alpha = 1f;
								FishIMG4 [0].alpha = 1f;
								FishIMG4 [1].alpha = 0f;
								FishIMG4 [2].alpha = 0f;
								FishIMG4 [3].alpha = 0f;
						}
				}
	}

	void ButtonClick(string name)
	{
		if(name == "YesButton")
		{
			Debug.Log("????");
			// Unless ItemBuyChecker is set, each set itemChecker flag adds one item's Pay to Coin.
			// Flags 0 to 3 map to ItemData[1], [3], [0] and [2], and flags 4 and 5 map to their
			// own index, so with flags 0 and 2 set Coin grows by ItemData[1].Pay plus
			// ItemData[0].Pay.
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
			// StartChecker selects which flag this answer flips: MissionInfoPopupFirstChecker when
			// set, InGameInfo.bPause otherwise.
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
