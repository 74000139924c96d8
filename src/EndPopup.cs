/*
 * Sets the end message and button text from the string table each time the popup is enabled, and
 * hides it on the yes button.
 */
using UnityEngine;
using STRING = StringInfo_GARNEREL;

public class EndPopup : MonoBehaviour {

	public UILabel InfoLabel;
	public UILabel ButtonLabel;

	void OnEnable()
	{
		InfoLabel.text = STRING.StringInfoData.Find(item => item.id == 91018).Title;
		ButtonLabel.text = STRING.StringInfoData.Find(item => item.id == 90205).Title;
	}

	void ButtonClick(string name)
	{
		if (name == "YesButton")
		{
			
			transform.gameObject.SetActive(false);  
			
		}
	}
}
