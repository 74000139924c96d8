using UnityEngine;

/// <summary>
/// The options popup's texts: the nick and the music and effect switches.
/// </summary>
public class OptionUI_Set : MonoBehaviour
{
	public UILabel TitleLabel;
	public UILabel NickLabel;
	public UISprite BGMSprite;
	public UISprite EffectSprite;

	void OnEnable()
	{
		TitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91006).Title;
		NickLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 90111).Title + GameData_GARNEREL.Instance.UserID;
		BGMSprite.spriteName = GameData_GARNEREL.Instance.BGM ? "BGM_On" : "BGM_Off";
		EffectSprite.spriteName = GameData_GARNEREL.Instance.EFFECT ? "Effect_On" : "Effect_Off";
	}
}
