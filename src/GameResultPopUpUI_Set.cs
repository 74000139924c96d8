/*
 * Shows the end-of-stage coin result: two rows of six slot digits spin and stop one by one from
 * the rightmost, first for coins earned (Get_Coin), then for the new total (Coin plus Get_Coin).
 * OnEnable resets timing and flags and splits both numbers into zero-padded digits. Update starts
 * GetCoin after WaitTime3, GetCoin's flag makes Update start SumCoin, and SumCoin ends in
 * SumCoinLastEffect. That step either opens the fever popup, whose answer leads to the roulette or
 * the mission result, or writes the total to Coin and readies the mission-result button.
 * StopResult shrinks every wait to fast-forward, and TimeReset restores them.
 */
using UnityEngine;
using System.Collections;

public class GameResultPopUpUI_Set : MonoBehaviour {

	public GameObject[] GetCoinNum = new GameObject[6];
	public GameObject[] GetCoinEffect1 = new GameObject[6];
	public GameObject[] GetcoinEffect2 = new GameObject[6];
	public GameObject[] GetCoinEffect3 = new GameObject[6];
	public GameObject[] SumCoinNum = new GameObject[6];
	public GameObject[] SumCoinEffect1 = new GameObject[6];
	public GameObject[] SumcoinEffect2 = new GameObject[6];
	public GameObject[] SumCoinEffect3 = new GameObject[6];

	private bool[] GetCoinChecker = new bool[6];
	private bool[] SumCoinChecker = new bool[6];

	/// <summary>
	/// Six digits per row, index 0 most significant, padded with leading '0'; for 345 the array is
	/// 0,0,0,3,4,5.
	/// </summary>
	private char[] GetCoinCHAR = new char[6];
	private char[] SumCoinCHAR = new char[6];

	private float SlotDelayTime = 0f;
	/// <summary>
	/// Wait lengths are read at each step of the sequence, so StopResult can shorten the rest of a
	/// run already under way; TimeReset puts back these same defaults.
	/// </summary>
	private float WaitTime1 = 0.15f;
	private float WaitTime2 = 0.5f;
	private float WaitTime3 = 1f;
	private float WaitTime4 = 4f;
	private float WaitTime5 = 3f;	//팡파레 코인 이펙트 재생되는 시점

	/// <summary>
	/// Hand-off flags: the GetCoin coroutine sets getCoinStopCheck, which Update clears as it
	/// starts SumCoin, and SumCoinLastEffect sets sumCoinStopCheck to start the repeating effect.
	/// </summary>
	private bool getCoinStartCheck = false;
	private bool getCoinStopCheck = false;
	private bool sumCoinStopCheck = false;

	/// <summary>
	/// Counts up while the repeating effect runs: Effect2 shows from WaitTime5 (3 s) and hides at
	/// WaitTime4 (4 s), when the count restarts, so with the defaults it is on one second in every
	/// four.
	/// </summary>
	private float SlotEffectDelayTime = 0f;
	public GameObject LastEffect;

	private int nGetCoin = 0;
	private int nSumCoin = 0;

	public GameObject BottomButton;
	public GameObject SkipButton;

	/// <summary>
	/// Copied from InGameInfo.bFeverStartResult on enable; while true, the repeating effect is off
	/// and the sequence ends in the fever popup instead of writing Coin.
	/// </summary>
	private bool feverChecker = false;


	public GameObject FeverPopup;
	public GameObject RoulletPopup;
	public GameObject MissionResultPopup;
	public GameObject MissionResultPopup2;
	public GameObject SkullEffect;
	public GameObject FinalEffecSound;

	public UILabel GetCoinLabel;
	public UILabel SumCoinLabel;
	public UILabel YesButtonLabel;
	public UILabel RoulletSpinLabel;
	public UILabel PopupTitleLabel;
	public UILabel PopupYesButtonLabel;
	public UILabel PopupNoButtonLabel;
	/// <summary>
	/// Set only once the result has finished (noneFever outside the tutorial, or
	/// tutobuttonChecker); until then "5YesButton" fast-forwards instead of moving on.
	/// </summary>
	private bool buttonChecker;
	/// <summary>
	/// Number of leading digits dropped when the total has more than six, so the row shows its last
	/// six.
	/// </summary>
	private int LengthPivot;
	public GameObject OKButton;
	private bool RoulletCheck;

	void OnEnable()
	{
		// Restores the default waits, since a StopResult from an earlier showing would otherwise
		// keep them at 0.05 s.
		TimeReset();
		 buttonChecker = false;
		GetCoinLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 95002).Title;
		SumCoinLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 95003).Title;
		RoulletSpinLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 96003).Title;
		PopupYesButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 95004).Title;
		PopupNoButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 95005).Title;
		YesButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 95005).Title;
		PopupTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 96001).Title;
		LastEffect.SetActive(false);
		SkullEffect.SetActive(true);
		// The fever flag is consumed here, so it affects only this showing; a fever result swaps
		// the bottom button for the skip button.
		if(InGameInfo.Instance.bFeverStartResult)
		{
			InGameInfo.Instance.bFeverStartResult = false;
			feverChecker = true;
			BottomButton.SetActive(false);
			SkipButton.SetActive(true);
		}
		else
		{
			BottomButton.SetActive(true);

		}

		nGetCoin = GameData_GARNEREL.Instance.Get_Coin;
		// The total is only computed here; Coin keeps its old value until SumCoinLastEffect, the
		// No answer or tutoEnd writes it.
		nSumCoin = GameData_GARNEREL.Instance.Coin + nGetCoin;
		
		// Each branch pads to six digits with leading zeros; above 99999 the first six characters
		// are used, so a value over 999999 shows its leading six digits.
		if(nGetCoin > 99999)
		{
			GetCoinCHAR[0] = char.Parse(nGetCoin.ToString().Substring(0,1));
			GetCoinCHAR[1] = char.Parse(nGetCoin.ToString().Substring(1,1));
			GetCoinCHAR[2] = char.Parse(nGetCoin.ToString().Substring(2,1));
			GetCoinCHAR[3] = char.Parse(nGetCoin.ToString().Substring(3,1));
			GetCoinCHAR[4] = char.Parse(nGetCoin.ToString().Substring(4,1));
			GetCoinCHAR[5] = char.Parse(nGetCoin.ToString().Substring(5,1));
		}
		else if(nGetCoin > 9999)
		{
			GetCoinCHAR[0] = '0';
			GetCoinCHAR[1] = char.Parse(nGetCoin.ToString().Substring(0,1));
			GetCoinCHAR[2] = char.Parse(nGetCoin.ToString().Substring(1,1));
			GetCoinCHAR[3] = char.Parse(nGetCoin.ToString().Substring(2,1));
			GetCoinCHAR[4] = char.Parse(nGetCoin.ToString().Substring(3,1));
			GetCoinCHAR[5] = char.Parse(nGetCoin.ToString().Substring(4,1));
		}
		else if(nGetCoin > 999)
		{
			GetCoinCHAR[0] = '0';
			GetCoinCHAR[1] = '0';
			GetCoinCHAR[2] = char.Parse(nGetCoin.ToString().Substring(0,1));
			GetCoinCHAR[3] = char.Parse(nGetCoin.ToString().Substring(1,1));
			GetCoinCHAR[4] = char.Parse(nGetCoin.ToString().Substring(2,1));
			GetCoinCHAR[5] = char.Parse(nGetCoin.ToString().Substring(3,1));
		}
		else if(nGetCoin > 99)
		{
			GetCoinCHAR[0] = '0';
			GetCoinCHAR[1] = '0';
			GetCoinCHAR[2] = '0';
			GetCoinCHAR[3] = char.Parse(nGetCoin.ToString().Substring(0,1));
			GetCoinCHAR[4] = char.Parse(nGetCoin.ToString().Substring(1,1));
			GetCoinCHAR[5] = char.Parse(nGetCoin.ToString().Substring(2,1));
		}
		else if(nGetCoin > 9)
		{
			GetCoinCHAR[0] = '0';
			GetCoinCHAR[1] = '0';
			GetCoinCHAR[2] = '0';
			GetCoinCHAR[3] = '0';
			GetCoinCHAR[4] = char.Parse(nGetCoin.ToString().Substring(0,1));
			GetCoinCHAR[5] = char.Parse(nGetCoin.ToString().Substring(1,1));
		}
		else
		{
			GetCoinCHAR[0] = '0';
			GetCoinCHAR[1] = '0';
			GetCoinCHAR[2] = '0';
			GetCoinCHAR[3] = '0';
			GetCoinCHAR[4] = '0';
			GetCoinCHAR[5] = char.Parse(nGetCoin.ToString());
		}

		// Example: a total of 1234567 has 7 digits, so LengthPivot is 1 and the row shows 234567.
		int temp = nSumCoin.ToString().Length;

		LengthPivot = 0;
		if(temp > 6)
		{
			LengthPivot = temp - 6;
		}

		// For totals of six digits or fewer LengthPivot is 0, so this slice starts at the first
		// digit.
		if(nSumCoin > 99999)
		{
			SumCoinCHAR[0] = char.Parse(nSumCoin.ToString().Substring(LengthPivot+0,1));
			SumCoinCHAR[1] = char.Parse(nSumCoin.ToString().Substring(LengthPivot+1,1));
			SumCoinCHAR[2] = char.Parse(nSumCoin.ToString().Substring(LengthPivot+2,1));
			SumCoinCHAR[3] = char.Parse(nSumCoin.ToString().Substring(LengthPivot+3,1));
			SumCoinCHAR[4] = char.Parse(nSumCoin.ToString().Substring(LengthPivot+4,1));
			SumCoinCHAR[5] = char.Parse(nSumCoin.ToString().Substring(LengthPivot+5,1));
		}
		else if(nSumCoin > 9999)
		{
			SumCoinCHAR[0] = '0';
			SumCoinCHAR[1] = char.Parse(nSumCoin.ToString().Substring(0,1));
			SumCoinCHAR[2] = char.Parse(nSumCoin.ToString().Substring(1,1));
			SumCoinCHAR[3] = char.Parse(nSumCoin.ToString().Substring(2,1));
			SumCoinCHAR[4] = char.Parse(nSumCoin.ToString().Substring(3,1));
			SumCoinCHAR[5] = char.Parse(nSumCoin.ToString().Substring(4,1));
		}
		else if(nSumCoin > 999)
		{
			SumCoinCHAR[0] = '0';
			SumCoinCHAR[1] = '0';
			SumCoinCHAR[2] = char.Parse(nSumCoin.ToString().Substring(0,1));
			SumCoinCHAR[3] = char.Parse(nSumCoin.ToString().Substring(1,1));
			SumCoinCHAR[4] = char.Parse(nSumCoin.ToString().Substring(2,1));
			SumCoinCHAR[5] = char.Parse(nSumCoin.ToString().Substring(3,1));
		}
		else if(nSumCoin > 99)
		{
			SumCoinCHAR[0] = '0';
			SumCoinCHAR[1] = '0';
			SumCoinCHAR[2] = '0';
			SumCoinCHAR[3] = char.Parse(nSumCoin.ToString().Substring(0,1));
			SumCoinCHAR[4] = char.Parse(nSumCoin.ToString().Substring(1,1));
			SumCoinCHAR[5] = char.Parse(nSumCoin.ToString().Substring(2,1));
		}
		else if(nSumCoin > 9)
		{
			SumCoinCHAR[0] = '0';
			SumCoinCHAR[1] = '0';
			SumCoinCHAR[2] = '0';
			SumCoinCHAR[3] = '0';
			SumCoinCHAR[4] = char.Parse(nSumCoin.ToString().Substring(0,1));
			SumCoinCHAR[5] = char.Parse(nSumCoin.ToString().Substring(1,1));
		}
		else
		{
			SumCoinCHAR[0] = '0';
			SumCoinCHAR[1] = '0';
			SumCoinCHAR[2] = '0';
			SumCoinCHAR[3] = '0';
			SumCoinCHAR[4] = '0';
			SumCoinCHAR[5] = char.Parse(nSumCoin.ToString());
		}

		SlotDelayTime = 0f;
		getCoinStartCheck = false;
		getCoinStopCheck = false;
		sumCoinStopCheck = false;

		// Every digit starts spinning: its sprite animation runs with Effect3 shown, while Effect1
		// and Effect2 wait for the digit to stop.
		for(int i=0; i<6; i++)
		{
			GetCoinEffect3[i].SetActive(true);
			SumCoinEffect3[i].SetActive(true);
			GetCoinEffect1[i].SetActive(false);
			SumCoinEffect1[i].SetActive(false);
			GetcoinEffect2[i].SetActive(false);
			SumcoinEffect2[i].SetActive(false);
			SumCoinNum[i].GetComponent<UISpriteAnimation>().enabled = true;
			GetCoinNum[i].GetComponent<UISpriteAnimation>().enabled = true;
		}
		if(GameData_GARNEREL.Instance.EFFECT)
		{
			// The AudioSource on this object plays while the digits spin; SumCoinLastEffect stops
			// it.
			audio.Play();
		}
		FeverPopup.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		SlotDelayTime += Time.deltaTime;
		// GetCoin starts once, a second after the popup opens.
		if(!getCoinStartCheck && SlotDelayTime >= WaitTime3)
		{
			getCoinStartCheck = true;
			StartCoroutine("GetCoin");
		}
		
		// Cleared in the same frame so SumCoin starts only once.
		if(getCoinStopCheck)
		{
			getCoinStopCheck = false;
			StartCoroutine("SumCoin");
		}

		// After the total has stopped and no fever is pending, Effect2 on both rows blinks on the
		// WaitTime5/WaitTime4 cycle. After StopResult both are 0.05 s, so the first branch always
		// wins and Effect2 stays off.
		if(sumCoinStopCheck && !feverChecker)
		{
			SlotEffectDelayTime += Time.deltaTime;
			if(SlotEffectDelayTime >= WaitTime4)
			{
				SlotEffectDelayTime = 0f;
				for(int i=0; i<6; i++)
				{
					SumcoinEffect2[i].SetActive(false);
					GetcoinEffect2[i].SetActive(false);
				}
			}
			else if(SlotEffectDelayTime >= WaitTime5)
			{
				for(int i=0; i<6; i++)
				{
					SumcoinEffect2[i].SetActive(true);
					GetcoinEffect2[i].SetActive(true);
				}
			}
		}
	}
	
	IEnumerator SumCoin()
	{
		// Digits stop from the rightmost (index 5) to the leftmost, WaitTime1 apart, then
		// WaitTime2 passes before the final effect; with the defaults that is 0.75 s plus 0.5 s.
		SumnumberStop(5);
		yield return new WaitForSeconds(WaitTime1);
		SumnumberStop(4);
		yield return new WaitForSeconds(WaitTime1);
		SumnumberStop(3);
		yield return new WaitForSeconds(WaitTime1);
		SumnumberStop(2);
		yield return new WaitForSeconds(WaitTime1);
		SumnumberStop(1);
		yield return new WaitForSeconds(WaitTime1);
		SumnumberStop(0);
		yield return new WaitForSeconds(WaitTime2);
		SumCoinLastEffect();
	}
	
	/// <summary>
	/// Freezes one digit of the total row: the sprite becomes "finish_0_" plus its digit, for
	/// example "finish_0_7", the spin animation stops, a scale tween plays and Effect3 hides.
	/// Effect1 appears WaitTime1 later through SumCoinEffectOff.
	/// </summary>
	void SumnumberStop(int num)
	{
		SumCoinChecker[num] = true;
		StartCoroutine("SumCoinEffectOff", num);
		SumCoinNum[num].GetComponent<UISprite>().spriteName = "finish_0_"+SumCoinCHAR[num];
		SumCoinNum[num].GetComponent<UISpriteAnimation>().enabled = false;
		SumCoinNum[num].GetComponent<TweenScale>().enabled = true;
		SumCoinEffect3[num].SetActive(false);
	}
	IEnumerator SumCoinEffectOff(int num)
	{
		yield return new WaitForSeconds(WaitTime1);
		SumCoinEffect1[num].SetActive(true);
	}
	void SumCoinLastEffect()
	{
		// This guard makes the final effect, the audio stop and the tween replay happen once.
		if(!sumCoinStopCheck)
		{
			sumCoinStopCheck = true;
			LastEffect.SetActive(true);
			audio.Stop();
			for(int i=0; i<6; i++)
			{
				// Rewinds each digit's scale tween so it plays again from the start.
				SumCoinNum[i].GetComponent<TweenScale>().ResetToBeginning();
				SumCoinNum[i].GetComponent<TweenScale>().enabled = true;
			}
		}
		if(feverChecker)
		{
			// With fever pending, the roulette offer appears after 2 s; its answer writes the coin
			// total.
			Invoke("FeverPopupActive", 2f);
		}
		else
		{
			GameData_GARNEREL.Instance.Coin = nSumCoin;
			InGameUIManager.Instance.CoinlabelReParse();
			Invoke("noneFever", 1f);
		}
	}
	/// <summary>
	/// In the tutorial, sends "tutoEnd" to the object named "_IngameTutorialManager" instead of
	/// enabling the result button.
	/// </summary>
	void noneFever()
	{
		if(GameData_GARNEREL.Instance.TutorialChecker)
		{
			GameObject.Find("_IngameTutorialManager").SendMessage("tutoEnd");
		}
		else
		{
			buttonChecker = true;
		}
	}
	public void tutobuttonChecker()
	{
		buttonChecker = true;
	}
	void FeverPopupActive()
	{
		LastEffect.SetActive(false);
		SkullEffect.SetActive(false);
		FeverPopup.SetActive(true);
	}
	/// <summary>
	/// Same right-to-left stop for the earned row, then WaitTime3 passes before getCoinStopCheck is
	/// raised for Update.
	/// </summary>
	IEnumerator GetCoin()
	{
		GetnumberStop(5);
		yield return new WaitForSeconds(WaitTime1);
		GetnumberStop(4);
		yield return new WaitForSeconds(WaitTime1);
		GetnumberStop(3);
		yield return new WaitForSeconds(WaitTime1);
		GetnumberStop(2);
		yield return new WaitForSeconds(WaitTime1);
		GetnumberStop(1);
		yield return new WaitForSeconds(WaitTime1);
		GetnumberStop(0);
		yield return new WaitForSeconds(WaitTime3);
		getCoinStopCheck = true;
	}
	
	/// <summary>
	/// Earned-row digits use the "finish_1_" sprite prefix instead of "finish_0_".
	/// </summary>
	void GetnumberStop(int num)
	{
		GetCoinChecker[num] = true;
		StartCoroutine("getCoinEffectOff", num);
		GetCoinNum[num].GetComponent<UISprite>().spriteName = "finish_1_"+GetCoinCHAR[num];
		GetCoinNum[num].GetComponent<UISpriteAnimation>().enabled = false;
		GetCoinNum[num].GetComponent<TweenScale>().enabled = true;
		GetCoinEffect3[num].SetActive(false);
	}
	IEnumerator getCoinEffectOff(int num)
	{
		yield return new WaitForSeconds(WaitTime1);
		GetCoinEffect1[num].SetActive(true);
	}

	/// <summary>
	/// Any name other than the four handled does nothing.
	/// </summary>
	void ButtonClick(string name)
	{
		if(name == "5YesButton")
		{
			if(buttonChecker)
			{
				buttonChecker = false;
				TimeReset();
				// Mission types 1, 5 and 6 use MissionResultPopup2 and other types use
				// MissionResultPopup; both paths hide this popup.
				if(StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 1 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 5 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 6)
				{
					MissionResultPopup2.SetActive(true);
					gameObject.transform.gameObject.SetActive(false);
				}
				else
				{
					MissionResultPopup.SetActive(true);
					gameObject.transform.gameObject.SetActive(false);
				}
			}
			else
			{
				StopResult();
			}
		}
		else if (name == "YesButton")
		{
			// Unlike No, this answer does not write the total to Coin before opening the roulette.
			feverChecker = false;
			GameData_GARNEREL.Instance.roulletChecker = 1;
			RoulletPopup.SetActive(true);
			gameObject.transform.gameObject.SetActive(false);
		}
		else if(name == "NoButton")
		{
			// No skips the roulette: roulletChecker becomes 0, the total is written to Coin, and
			// the mission result opens as in "5YesButton".
			feverChecker = false;
			GameData_GARNEREL.Instance.roulletChecker = 0;
			GameData_GARNEREL.Instance.Coin = nSumCoin;
			if(StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 1 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 5 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 6)
			{
				MissionResultPopup2.SetActive(true);
				gameObject.transform.gameObject.SetActive(false);
			}
			else
			{
				MissionResultPopup.SetActive(true);
				gameObject.transform.gameObject.SetActive(false);
			}
		}
		else if(name == "SkipButton")
		{
			// Fast-forwards the remaining stops and effects; the skip button then stays hidden
			// until the next fever result.
			StopResult();
			SkipButton.SetActive(false);
		}
	}
	/// <summary>
	/// Public entry for ending the tutorial path: writes the total to Coin, logs the stage and
	/// mission type, and opens the mission-result popup chosen by that type.
	/// </summary>
	public void tutoEnd()
	{
		GameData_GARNEREL.Instance.Coin = nSumCoin;
		if(StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 1 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 5 | StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type == 6)
		{
			print (GameData_GARNEREL.Instance.playStage);
			print(StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type);
			MissionResultPopup2.SetActive(true);
			gameObject.transform.gameObject.SetActive(false);
		}
		else
		{
			print (GameData_GARNEREL.Instance.playStage);
			print(StageInfo.MissionData [GameData_GARNEREL.Instance.playStage-1].type);
			MissionResultPopup.SetActive(true);
			gameObject.transform.gameObject.SetActive(false);
		}
	}


	void TimeReset()
	{
		WaitTime1 = 0.15f;
		WaitTime2 = 0.5f;
		WaitTime3 = 1f;
		WaitTime4 = 4f;
		WaitTime5 = 3f;
	}
	/// <summary>
	/// 0.05 s replaces every wait, so the remaining digit stops come almost at once; waits already
	/// under way still finish at their old length.
	/// </summary>
	void StopResult()
	{
		WaitTime1 = WaitTime2 = WaitTime3 = WaitTime4 = WaitTime5 = 0.05f;
	}
}
