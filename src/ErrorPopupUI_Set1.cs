using UnityEngine;
using STRING = StringInfo_GARNEREL;

public class ErrorPopupUI_Set1 : MonoBehaviour {


	public UILabel Errorlabel;
	public UILabel YesLabel;
	public UILabel NoLabel;

	void OnEnable(){
		Errorlabel.text = STRING.StringInfoData.Find(item => item.id == 90103).Title;
		YesLabel.text = STRING.StringInfoData.Find(item => item.id == 90206).Title;
		NoLabel.text = STRING.StringInfoData.Find(item => item.id == 90207).Title;
	}

	void ButtonClick(string name)
	{
		if (name == "Errorpopup")
		{
			#if UNITY_EDITOR
			UnityEditor.EditorApplication.isPlaying = false;
			#else
			Application.Quit();
			#endif
		}
	}

	void ButtonClick2(GameObject g){
		print ("ButtonClick2");

		switch (g.name) {
			
			case "YesButton":
				GameObject.Find("NetState").SendMessage("Reconnect");
				Destroy(this.gameObject);
				break;
			case "NoButton":
			#if UNITY_EDITOR
			UnityEditor.EditorApplication.isPlaying = false;
			#else
			Application.Quit();
			#endif
				Destroy(this.gameObject);
				break;
		}

	}

	void SetMessage(string _s){
		if(_s != string.Empty){
			Errorlabel.text = _s;
		}
	}
}
