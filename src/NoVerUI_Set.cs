/*
 * Sets the info and button text from the string table at start, and quits the application when the
 * button is clicked.
 */
using UnityEngine;
using STRING = StringInfo_GARNEREL;

public class NoVerUI_Set : MonoBehaviour {
	public UILabel infolabel;
	public UILabel ButtonLabel;
	
	void Start(){
		infolabel.text = STRING.StringInfoData.Find(item => item.id == 90101).Title;
		ButtonLabel.text = STRING.StringInfoData.Find(item => item.id == 90205).Title;
	}


	void ButtonClick(string name)
	{
		if (name == "Button")
		{
			
			Application.Quit();
			
		}
	}
}
