/*
 * Counts this round's earned coins up from zero to the stored total, one coin per frame, and shows
 * the running value as six digit sprites. At each step, Meching splits the value into CoinArr
 * digits and Parsing copies those digits into the sprites. A click before the count ends jumps
 * straight to the total. After that, the buttons open either the roulette popup or the coin sum
 * popup.
 */
using UnityEngine;

public class CoinResultUi_Set : MonoBehaviour
{
	public UISprite[] Coins;
	/// <summary>
	/// Digits of the shown value, highest place first: index 0 holds hundred-thousands and index 5
	/// holds ones.
	/// </summary>
	int[] CoinArr = new int[6];
	private int Get_Coin;
	private bool SoundChecker = true;
	private bool firstClickChecker = true;
	private int _Get_Coin = 0;
	private int Get_Coin_Total;
	public UILabel CoinLabel;
	public UILabel StartRouletteButtonLabel;
	public UILabel NoButtonLabel;
	public GameObject RoulettePopup;
	public GameObject CoinSumPopup;
	public GameObject DelayBox;

	void OnEnable ()
	{
		CoinLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 95002 ).Title;
		StartRouletteButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 95004).Title;
		NoButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 95005 ).Title;

		Get_Coin_Total = GameData_GARNEREL.Instance.Get_Coin;
		Meching();
		Parsing();
	}

	void Start ()
	{
		EffectSound.Instance.Music_play( 4 );
	}

	void Update ()
	{
		// Once the shown value reaches the total, the one-shot sound plays a single time, guarded
		// by SoundChecker.
		if(Get_Coin_Total <= _Get_Coin)
		{
			firstClickChecker = false;
			if( SoundChecker )
			{
				EffectSound.Instance.music_play_on_Shot( 5 );
				SoundChecker = false;
			}
		}
		else
		{
			_Get_Coin += 1;
			Get_Coin = _Get_Coin;
			Meching();
			Parsing();
		}
	}
	void Parsing ()
	{
		// Sprite order is the reverse of CoinArr: Coins[0] shows the ones digit and Coins[5] the
		// hundred-thousands digit.
		Coins[0].spriteName = "finish_1_" + CoinArr[5].ToString();
		Coins[1].spriteName = "finish_1_" + CoinArr[4].ToString();
		Coins[2].spriteName = "finish_1_" + CoinArr[3].ToString();
		Coins[3].spriteName = "finish_1_" + CoinArr[2].ToString();
		Coins[4].spriteName = "finish_1_" + CoinArr[1].ToString();
		Coins[5].spriteName = "finish_1_" + CoinArr[0].ToString();
	}
	void Meching ()
	{
		// Consumes Get_Coin and leaves it at zero, so callers set it again before each call. For
		// 4271 this gives CoinArr 0,0,4,2,7,1.
		CoinArr[0] = Get_Coin / 100000;
		Get_Coin -= (CoinArr[0] * 100000);
		
		CoinArr[1] = Get_Coin / 10000;
		Get_Coin -= (CoinArr[1] * 10000);
		
		CoinArr[2] = Get_Coin / 1000;
		Get_Coin -= (CoinArr[2] * 1000);
		
		CoinArr[3] = Get_Coin / 100;
		Get_Coin -= (CoinArr[3] * 100);
		
		CoinArr[4] = Get_Coin / 10;
		Get_Coin -= (CoinArr[4] * 10);
		
		CoinArr[5] = Get_Coin / 1;
		Get_Coin -= (CoinArr[5] * 1);
	}
	void ButtonClick( string name )
	{
		print( "Button" );
		// firstClickChecker stays true until the count reaches the total, so a click during
		// counting only skips the count.
		if( !firstClickChecker )
		{
			if( name == "StartRouletteButton" )
			{
				gameObject.transform.gameObject.SetActive(false);
				RoulettePopup.SetActive( true );
			}
			else if( name == "NoRouletteButton" )
			{
				gameObject.transform.gameObject.SetActive(false);
				CoinSumPopup.SetActive( true );
			}
		}
		else
		{
			if( name == "1CoinResultUI" || name == "StartRouletteButton" || name == "NoRouletteButton" )
			{
				print("Click");
				_Get_Coin = Get_Coin_Total;
				Get_Coin = Get_Coin_Total;
				Meching();
				Parsing();
				firstClickChecker = false;
				if( SoundChecker )
				{
					EffectSound.Instance.music_play_on_Shot( 5 );
					SoundChecker = false;
				}
			}
		}
	}
	
}
