/*
 * Drives the nickname-change popup. OnEnable fills its labels from the string table and shows the
 * current UserID. YesButton sends the typed name to the server, and the name is stored locally
 * only when NickChangeOK is called.
 */
using UnityEngine;

public class NickChangeUI_Set : MonoBehaviour {
	public UILabel TitleLabel;
	public UILabel YesButtonLabel;
	public UILabel NoButtonLabel;
	public UIInput NickInput;
	public UILabel nowNick;
	
	public UILabel OptionNickLabel;
	public UILabel NoNickLabel;
	public UILabel NoNickbuttonlabel;

	public GameObject NoNickPopup;
	void OnEnable()
	{
		NoNickLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==90112).Title;
		TitleLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==97017).Title;
		YesButtonLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==97013).Title;
		NoButtonLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==92009).Title;

		 nowNick.text=GameData_GARNEREL.Instance.UserID;
		NoNickbuttonlabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 90205).Title;
	}
	
	void ButtonClick(string name)
	{
		if(name=="YesButton")
		{
			// Nothing changes locally here; NickChangeOK later reads the same input text.
			Net.Send_NickChange(NickInput.label.text);
		}
		else if(name=="NoButton")
		{
			UIManager_GARNEREL.Instance.MenuStack.Pop();
			gameObject.SetActive(false);
		}
		else if(name=="NoNick")
		{
			NoNickPopup.SetActive(false);
		}
	}
	
	/// <summary>
	/// Stores and saves the new name, and rebuilds the option screen's label as string 90111
	/// followed by the name.
	/// </summary>
	public void NickChangeOK()
	{
		GameData_GARNEREL.Instance.UserID=NickInput.label.text;
		OptionNickLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==90111).Title+GameData_GARNEREL.Instance.UserID;
		GameData_GARNEREL.Instance.SaveGameData();
		
		UIManager_GARNEREL.Instance.MenuStack.Pop();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Shows NoNickPopup instead of closing; its NoNick button hides it again.
	/// </summary>
	public void NickChangeNo()
	{
		NoNickPopup.SetActive (true);
	}
}
