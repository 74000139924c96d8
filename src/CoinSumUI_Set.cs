/*
 * Animates this round's earned coins moving into the player's coin total. After a one-second
 * pause, each frame takes one coin from the earned figure and adds it to the total, and both
 * figures are shown as six digit sprites. Meching splits Get_Coin and Sum_Coin into digit arrays,
 * and Parsing copies those into two sprite rows. When the earned figure reaches zero, a sound
 * plays once. Two seconds later, the stored coin total is credited, this popup closes and one of
 * two mission result popups opens. A first click skips the count, and a later click closes at
 * once.
 */
using UnityEngine;

public class CoinSumUI_Set : MonoBehaviour
{
	public UISprite[] Coins;
	public UISprite[] SumCoins;
	int[] CoinArr = new int[6];
	/// <summary>
	/// Digits of the shown total, highest place first, filled by Meching in the same way as
	/// CoinArr.
	/// </summary>
	int[] SumCoinArr = new int[6];
	/// <summary>
	/// _Get_Coin and _Sum_Coin are the running counters. Get_Coin and Sum_Coin are copies that
	/// Meching consumes down to zero.
	/// </summary>
	private int _Get_Coin;
	private int _Sum_Coin;
	private int Get_Coin;
	private int Sum_Coin;
	private int Get_Coin_Count;
	private int Sum_Coin_Count;
	private int now_Count;
	private bool firstCheck = true;
	private float DelayTime = 0;
	public UILabel ResultTitleLabel;
	public UILabel GetCoinTitleLabel;
	public UILabel SumCoinTitleLabel;
	public GameObject MissionResultPopup;
	public GameObject MissionResultPopup2;
	private bool FirstDelayChecker = true;
	private float FirstDelay = 0;
	private bool SoundChecker = true;

	void OnEnable ()
	{
		GetCoinTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 95002 ).Title;
		SumCoinTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 95003 ).Title;

		_Get_Coin = Get_Coin = GameData_GARNEREL.Instance.Get_Coin;
		_Sum_Coin = Sum_Coin = GameData_GARNEREL.Instance.Coin;
		Meching();
		Parsing();
	}

	void Update ()
	{
		// The one-second pause runs before any counting, so the values set in OnEnable stay on
		// screen while it lasts.
		if( FirstDelayChecker )
		{
			FirstDelay += Time.deltaTime;
			if( FirstDelay > 1.0f )
			{
				FirstDelay = 0;
				FirstDelayChecker = false;
				if( SoundChecker )
				{
					EffectSound.Instance.Music_play( 4 );
				}
			}
		}
		else
		{
			if(_Get_Coin <= 0)
			{
				// Whatever is left in _Get_Coin (zero or less here) is added into the total before
				// it is pinned at zero.
				_Sum_Coin = _Sum_Coin + _Get_Coin;
				_Get_Coin = 0;
				Get_Coin = _Get_Coin;
				Sum_Coin = _Sum_Coin;
				Meching();
				Parsing();
				firstCheck = false;
				if( SoundChecker )
				{
					EffectSound.Instance.music_play_on_Shot( 5 );
					SoundChecker = false;
				}
				// This branch reruns every frame after the count ends, so DelayTime accumulates
				// the two-second wait here.
				DelayTime += Time.deltaTime;
				if(DelayTime > 2.0f)
				{
					DelayTime = 0;
					// Only this line changes the stored total, by adding Get_Coin once. The
					// counters above affect the display alone.
					GameData_GARNEREL.Instance.Coin = GameData_GARNEREL.Instance.Coin + GameData_GARNEREL.Instance.Get_Coin;
					gameObject.transform.gameObject.SetActive( false );
					InGameUIManager.Instance.CoinlabelReParse();
					// playStage counts from 1, so the mission entry sits at playStage - 1. Mission
					// types 1, 5 and 6 open MissionResultPopup2, and any other type opens
					// MissionResultPopup.
					if( StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 1 || StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 5 || StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 6 )
					{
						print(GameData_GARNEREL.Instance.playStage);
						print(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type);
						MissionResultPopup2.SetActive( true );
					}
					else
					{
						print(GameData_GARNEREL.Instance.playStage);
						print(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type);
						MissionResultPopup.SetActive( true );

					}
				}

			}
			else
			{
				_Get_Coin -= 1;
				_Sum_Coin += 1;
				Get_Coin = _Get_Coin;
				Sum_Coin = _Sum_Coin;
				Meching();
				Parsing();
			}
		}
	}
	void Parsing ()
	{
		Coins[0].spriteName = "finish_1_" + CoinArr[5].ToString();
		Coins[1].spriteName = "finish_1_" + CoinArr[4].ToString();
		Coins[2].spriteName = "finish_1_" + CoinArr[3].ToString();
		Coins[3].spriteName = "finish_1_" + CoinArr[2].ToString();
		Coins[4].spriteName = "finish_1_" + CoinArr[1].ToString();
		Coins[5].spriteName = "finish_1_" + CoinArr[0].ToString();
		// The total row uses the finish_ sprite set and the earned row uses finish_1_. In both
		// rows, index 0 shows the ones digit.
		SumCoins[0].spriteName = "finish_" + SumCoinArr[5].ToString();
		SumCoins[1].spriteName = "finish_" + SumCoinArr[4].ToString();
		SumCoins[2].spriteName = "finish_" + SumCoinArr[3].ToString();
		SumCoins[3].spriteName = "finish_" + SumCoinArr[2].ToString();
		SumCoins[4].spriteName = "finish_" + SumCoinArr[1].ToString();
		SumCoins[5].spriteName = "finish_" + SumCoinArr[0].ToString();

	}
	void Meching ()
	{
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
		
		SumCoinArr[0] = Sum_Coin / 100000;
		Sum_Coin -= (SumCoinArr[0] * 100000);
		
		SumCoinArr[1] = Sum_Coin / 10000;
		Sum_Coin -= (SumCoinArr[1] * 10000);
		
		SumCoinArr[2] = Sum_Coin / 1000;
		Sum_Coin -= (SumCoinArr[2] * 1000);
		
		SumCoinArr[3] = Sum_Coin / 100;
		Sum_Coin -= (SumCoinArr[3] * 100);
		
		SumCoinArr[4] = Sum_Coin / 10;
		Sum_Coin -= (SumCoinArr[4] * 10);
		
		SumCoinArr[5] = Sum_Coin / 1;
		Sum_Coin -= (SumCoinArr[5] * 1);
	}
	/// <summary>
	/// Counts the characters in the decimal form of Coin, so 4271 gives 4 and -5 gives 2.
	/// </summary>
	int Coin_Count (int Coin)
	{
		return Coin.ToString().Length;
	}
	void ButtonClick( string name )
	{
		if( name == "0CoinSumUI" )
		{
			print("Click");
				
			// firstCheck is true only until the count finishes, so a click during counting
			// completes the transfer instead of closing.
			if(firstCheck)
			{
				firstCheck = false;
				_Sum_Coin = _Sum_Coin + _Get_Coin;
				_Get_Coin = 0;
				Get_Coin = _Get_Coin;
				Sum_Coin = _Sum_Coin;
				Meching();
				Parsing();
				if( SoundChecker )
				{
					EffectSound.Instance.music_play_on_Shot( 5 );
					SoundChecker = false;
				}
			}
			else
			{
				// Runs the same close-out as the end of Update, without the two-second wait.
				DelayTime = 0;
				GameData_GARNEREL.Instance.Coin = GameData_GARNEREL.Instance.Coin + GameData_GARNEREL.Instance.Get_Coin;
				gameObject.transform.gameObject.SetActive( false );
				InGameUIManager.Instance.CoinlabelReParse();
				if( StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 1 || StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 5 || StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 6 )
				{
					print(GameData_GARNEREL.Instance.playStage);
					print(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type);
					MissionResultPopup2.SetActive( true );
				}
				else
				{
					print(GameData_GARNEREL.Instance.playStage);
					print(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type);
					MissionResultPopup.SetActive( true );
					
				}
			}


		}
	}
}
