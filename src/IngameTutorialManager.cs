using UnityEngine;

/// <summary>
/// The tutorial round (on "_IngameTutorialManager"): it starts the round once the item shop
/// closes, pauses it at the first catch with a hint until the player taps on, and at the result
/// takes the tutorial to its end.
/// </summary>
public class IngameTutorialManager : MonoBehaviour
{
	public GameObject HintBox;
	public UILabel HintLabel;
	public GameObject ResultPopup;

	bool bEnd;

	void Update()
	{
		InGameUIManager ui = InGameUIManager.Instance;
		if (ui.ReadyCheacker && ui.MissionInfoPopupFirstChecker)
		{
			InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;
			GameObject.Find("InGameManager").GetComponent<InGameController>().enabled = true;
			ui.MissionInfoPopup.SetActive(false);
			ui.MissionInfoPopupFirstChecker = false;
			ui.StartChecker = false;
		}
	}

	void TutoFirstFishing()
	{
		InGameInfo.Instance.bPause = true;
		HintLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 99504).Title;
		HintBox.SetActive(true);
	}

	void ButtonClick(string name)
	{
		if (name == "TutoNextButton")
		{
			HintBox.SetActive(false);
			InGameInfo.Instance.bPause = false;
		}
	}

	/// <summary>
	/// The result popup asks once for each count it ran; the tutorial ends at the first.
	/// </summary>
	void tutoEnd()
	{
		if (bEnd)
			return;
		bEnd = true;
		GameData_GARNEREL.Instance.TutorialCount += 1;
		ResultPopup.SendMessage("tutoEnd");
		GameObject.Find("1MissionResultUI2").SendMessage("tutoEnd");
	}
}
