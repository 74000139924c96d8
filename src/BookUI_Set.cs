/*
 * Sets the area title and back-button labels once on start, from string-table entries 91005 and
 * 98001.
 */
using UnityEngine;

public class BookUI_Set : MonoBehaviour {
	
	public UILabel AreaLabel;
	public UILabel BookBackButtonLabel;
	
	void Start () 
	{
		AreaLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 91005).Title;
		BookBackButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 98001).Title;
	}
	
	
	void Update () 
	{
		
	}
}
