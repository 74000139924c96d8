/*
 * On every enable, fills the title and buy-button text from string-table entries 93032 and 93027,
 * shows the selected character's description, and sets the buy-button sprite.
 */
using UnityEngine;

public class CharacterShopUI_Set : MonoBehaviour 
{
	public UISprite BuyButtonSprite;
	public UILabel BuyButtonLabel;
	
	public UILabel BuyCharacterTitleLabel;
	public UILabel CharacterInfoLabel;
	
	void OnEnable()
	{
		BuyCharacterTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 93032).Title;
		CharacterInfoLabel.text = Character_Info.CharacterData[GameData_GARNEREL.Instance.MyCharacterNum].Descript;
		BuyButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 93027).Title;
		BuyButtonSprite.spriteName = "BuyButton2";
	}
}
