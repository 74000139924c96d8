/*
 * Fills the mission name and description labels once, at Start, from the MissionData entry of the
 * current 1-based playStage.
 */
using UnityEngine;

public class MissionInfoUI_Set : MonoBehaviour {

	public UILabel MissionNameLabel;
	public UILabel MissionInfoLabel;

	void Start()
	{
		MissionNameLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].name;
		MissionInfoLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].descript;
	}
}
