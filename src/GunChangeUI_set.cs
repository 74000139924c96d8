/*
 * Fills the gun purchase panel each time it is enabled: the title and buy-button text come from
 * the shared string table by fixed id, and the description comes from the currently selected gun.
 */
using UnityEngine;

public class GunChangeUI_set : MonoBehaviour {
	public UISprite BuyButtonSprite = null;
	public UILabel BuyButtonLabel = null;
	public UILabel BuyGunTitleLabel = null;
	public UILabel GunNameLabel = null;
	public UILabel GUnInfoLabel = null;

	void OnEnable(){
		BuyGunTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 93002).Title;
		// GunNum is used directly as an index into GunData, so it must lie within the list's
		// range.
		GUnInfoLabel.text = Gun_Info.GunData [GameData_GARNEREL.Instance.GunNum].Descript;

		BuyButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 93027).Title;
		BuyButtonSprite.spriteName = "BuyButton2";

	} //OnEnable


}
