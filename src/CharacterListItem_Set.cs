/*
 * Sets up one character row. On enable it hooks dragging to the character list camera and sends
 * button messages to _UIManager, then after a short delay fills the row from the CharacterData
 * entry whose index is taken from the first two characters of the object name. The delay matters
 * because OnEnable fires during instantiation, before the list builder renames the object.
 */
using UnityEngine;

public class CharacterListItem_Set : MonoBehaviour 
{
	
	public UILabel Coast;
	public UISprite CoastIMG;
	public UILabel CharacterNameLabel;
	
	public UISprite CoastBackGround;
	public UISprite CharacterIMG;
	public UISprite CharacterButtonBackGround;
	public UISprite EQSprite;
	
	public Transform CharacterObjPos;
	
	public GameObject BlackSprite;
	
	void OnEnable()
	{
		GameObject camera = GameObject.Find("CharacterListCamera");
		UIDraggableCamera dragCam = camera.GetComponent<UIDraggableCamera>();
		GetComponentInChildren<UIDragCamera>().draggableCamera = dragCam;
		
		GameObject uiManager = GameObject.Find("_UIManager");
		
		GetComponentInChildren<ButtonManager_GARNEREL>().target = uiManager;
		
		Invoke("setting", 0.005f);
	}
		
		
	void setting()
	{
		// The first two characters give the index, so "03Character" reads entry 3.
		CharacterNameLabel.text = Character_Info.CharacterData[int.Parse(transform.name.Substring(0,2))].Name;
		CharacterIMG.spriteName = Character_Info.CharacterData[int.Parse(transform.name.Substring(0,2))].Ui;
		CharacterIMG.alpha = 1;
		
		// The currently selected character gets the second background sprite; every other row gets
		// the first.
		if(int.Parse(transform.name.Substring(0,2)) == GameData_GARNEREL.Instance.MyCharacterNum)
		{
			CharacterButtonBackGround.spriteName = "GunItemBackGround2";
		}
		else
		{
			CharacterButtonBackGround.spriteName = "GunItemBackGround1";
		}
		
		// BuyType 2 shows the EQ marker with no price. BuyType 1 shows text 93028 without the coin
		// icon. Any other value shows the Pay price with the coin icon and the black overlay.
		if(Character_Info.CharacterData[int.Parse(transform.name.Substring(0,2))].BuyType == 2)
		{
			BlackSprite.SetActive(false);
			Coast.text = string.Empty;
			CoastIMG.alpha = 0;
			EQSprite.alpha = 1;
		}
		else if(Character_Info.CharacterData[int.Parse(transform.name.Substring(0,2))].BuyType == 1)
		{
			BlackSprite.SetActive(false);
			Coast.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 93028).Title;
			CoastIMG.alpha = 0;
			EQSprite.alpha = 0;
		}
		else
		{
			CoastIMG.alpha = 1;
			BlackSprite.SetActive(true);
			Coast.text = Character_Info.CharacterData[int.Parse(transform.name.Substring(0,2))].Pay.ToString();
			EQSprite.alpha = 0;
		}
	}
}
