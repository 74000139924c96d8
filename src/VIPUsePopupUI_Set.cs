/*
 * Fills the VIP status popup with localized texts and the VIPTime value, and its YesButton hides
 * the popup and, outside a game, pops the menu stack.
 */
using UnityEngine;
using static StringInfo_GARNEREL;

public class VIPUsePopupUI_Set : MonoBehaviour {

	public UILabel	InfoLabel;
	public UILabel	VIPTimeLabel;
	public UILabel  VIPOKButton;
	public UILabel	SubInfoLabel;

	void OnEnable(){
		InfoLabel.text = StringInfoData.Find (item => item.id == 90226).Title;
		SubInfoLabel.text = StringInfoData.Find (item => item.id == 90227).Title;
		// Here VIPTime is shown as stored, so a negative value appears as is rather than as 0.
		VIPTimeLabel.text = StringInfoData.Find (item => item.id == 90211).Title+" "+GameData_GARNEREL.Instance.VIPTime+StringInfoData.Find (item => item.id == 90214).Title;
		VIPOKButton.text = StringInfoData.Find (item => item.id == 90205).Title;
	}

	void ButtonClick(string name){
		if(name == "YesButton"){
			this.transform.gameObject.SetActive(false);
			if(!GameData_GARNEREL.Instance.ingamestate){
				UIManager_GARNEREL.Instance.MenuStack.Pop();
			}
		}
	}
}
