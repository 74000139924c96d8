/*
 * Sets the attendance title sprite for the chosen language each time the panel is enabled. Its
 * back button pops the menu stack and sends AattendBack to the UI manager.
 */
using UnityEngine;

public class AttendUI_Set : MonoBehaviour {
	public UISprite TitleSprite;

	void OnEnable(){
		if(GameData_GARNEREL.Instance.Language == "Korea"){
			TitleSprite.spriteName = "AttendTitle_kr";
		}
		else if(GameData_GARNEREL.Instance.Language == "Chinese"){
			TitleSprite.spriteName = "AttendTitle_cn";
		}
		else if(GameData_GARNEREL.Instance.Language == "English"){
			TitleSprite.spriteName = "AttendTitle_en";
		}
	}

	void ButtonClick(string Name){
		if(Name == "AttendBackButton"){
			UIManager_GARNEREL.Instance.MenuStack.Pop();
			GameObject.Find("_UIManager").SendMessage("AattendBack");
		}
	}
}
