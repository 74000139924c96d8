/*
 * Shows an error message on enable and reloads the Title scene when the error popup button is
 * clicked.
 */
using UnityEngine;
using STRING = StringInfo_GARNEREL;

public class ErrorPopupUI_Set : MonoBehaviour {


    public UILabel Errorlabel;

	void OnEnable(){
		Errorlabel.text = STRING.StringInfoData.Find(item => item.id == 90104).Title;
	}

	void ButtonClick(string name)
	{
		if (name == "Errorpopup")
		{
			Application.LoadLevel("Title");
		}
	}
}
