/*
 * Fills a yes/no popup's labels from the string table when it is enabled; YesButton only hides the
 * popup.
 */
using UnityEngine;

public class RodPush : MonoBehaviour {
	public UILabel Infolabel;
	public UILabel YesButtonLabel;
	public UILabel NobuttonLabel;
	public GameObject LoadingPage;
	void OnEnable()
	{
		Infolabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==93036).Title;
		YesButtonLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==93010).Title;
		NobuttonLabel.text=StringInfo_GARNEREL.StringInfoData.Find(item=>item.id==93037).Title;
	}
	void ButtonClick(string name)
	{

		if(name=="NoButton")
		{
			// NoButton leaves the menus entirely. It empties the menu stack, stops the _UIManager
			// audio and copies the equipped gun and rod level into InGameInfo before showing the
			// loading page.
			UIManager_GARNEREL.Instance.MenuStack.Clear();
			GameObject.Find("_UIManager").GetComponent<AudioSource>().Stop();
			InGameInfo.GunEquipNumber=GameData_GARNEREL.Instance.GunNum;
			InGameInfo.MyRodLevel=GameData_GARNEREL.Instance.myRodLevel;
			LoadingPage.SetActive(true);
		}
		else if(name=="YesButton")
		{
			gameObject.SetActive(false);
		}
	}
}
