/*
 * Fills the stage info popup for the first two tutorial runs, chosen by TutorialCount; any other
 * count leaves the labels and icon unchanged.
 */
using UnityEngine;
/*
 *	스테이지 설명 창 글,사진처리
 *  
 */
public class StageInfoToturialUISet : MonoBehaviour
{
	public UILabel StageTitle;
	public UILabel GameReadyButtonLabel;
	public UILabel StageInfoNameLabel;
	public UILabel StageInfoLabel;
	public UISprite FishIMG;
	// Use this for initialization
	void Start ()
	{	
		
		if(GameData_GARNEREL.Instance.TutorialCount==0)
		{
			// String 91001 is used as a format string with the stage number as its argument: 1
			// here and 2 in the next branch. The mission name and description come from
			// MissionData at the same index as TutorialCount.
			StageTitle.text = string.Format(StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91001).Title,1);
			GameReadyButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91002).Title;
			StageInfoNameLabel.text = StageInfo.MissionData[0].name;
			StageInfoLabel.text = StageInfo.MissionData[0].descript;
			FishIMG.spriteName = "pf_ui_icon_fish_40001";
		}else if(GameData_GARNEREL.Instance.TutorialCount==1)
		{
			StageTitle.text = string.Format(StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91001).Title,2);
			GameReadyButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91002).Title;
			StageInfoNameLabel.text = StageInfo.MissionData[1].name;
			StageInfoLabel.text = StageInfo.MissionData[1].descript;
			FishIMG.spriteName = "pf_ui_icon_fish_40002";
		}
	}
}
