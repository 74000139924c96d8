/*
 * Fills the exit popup's labels at start. Yes quits the application, while no turns on the skull
 * effect object and hides this popup.
 */
using UnityEngine;
using STRING = StringInfo_GARNEREL;

public class MainExitPopupUI_Set : MonoBehaviour {

    public UILabel TitleLabel;
    public UILabel MainLabel;
	public UILabel YesButtonLabel;
	public GameObject SkullEffect;

	AndroidJavaObject currentActivity;

	public int coin;

	// Use this for initialization
	void Start () {

		TitleLabel.text = STRING.StringInfoData.Find(item => item.id == 90219).Title;
		MainLabel.text = STRING.StringInfoData.Find(item => item.id == 90204).Title;
		// Id 90205 is the same button label that the other popups here use.
		YesButtonLabel.text = STRING.StringInfoData.Find(item => item.id == 90205).Title;
	}

	void ButtonClick(string name)
	{
		if (name == "YesButton")
		{

			Application.Quit();
			
		}
		else if(name == "NoButton")
		{
		SkullEffect.SetActive(true);
            transform.gameObject.SetActive(false);
		}




	}
}
