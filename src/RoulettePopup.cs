using UnityEngine;

/// <summary>
/// Roulette result popup. It reads the coin sum text from a Roulette_GARNEREL component exactly two
/// levels up in the hierarchy.
/// </summary>
public class RoulettePopup : MonoBehaviour
{
	public UILabel RoulettePopupTitleLabel;
	public UILabel RoulettePopupInfoLabel;
	public UILabel RoulettePopupButtonLabel;

	void OnEnable ()
	{
		RoulettePopupTitleLabel.text = "축하합니다.";
		// The format string with id 96009 takes the roulette coin sum text as its {0} argument.
		RoulettePopupInfoLabel.text = string.Format( StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 96009 ).Title,
		                                         transform.parent.parent.GetComponent<Roulette_GARNEREL>()._sum_coin.text );
		RoulettePopupButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 90205 ).Title;
	}


}
