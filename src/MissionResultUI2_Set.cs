/*
 * Fills a mission result popup and handles its buttons; for mission types 1, 5 and 6 the popup
 * also shows up to four target fish. OnEnable reads the clear state, the stage's mission entry and
 * localized strings from shared game data. In tutorial mode it also forces a clear and picks which
 * button is visible. ButtonClick sends the round result through Net.Send_GameResult, and it sends
 * the next stage number only when the stage was cleared. ReStart, NextStage and tutoEnd reset
 * shared in-game state to restart the stage, show the loading page or end the tutorial.
 */
using UnityEngine;

public class MissionResultUI2_Set : MonoBehaviour
{

	public UISprite[] FishIMG4 = new UISprite[4];
	public UISprite[] FishBack4 = new UISprite[4];

	public UISprite[] FishIMG3 = new UISprite[3];
	public UISprite[] FishBack3 = new UISprite[3];
	public UILabel MissionResultInfoTitleLabel;
	public UILabel MissionResultInfoLabel;
	public UILabel MissionResultInfoLabel2;
	public UILabel MissionResultMessageLabel;
	public UILabel MissionReStartButtonLabel;
	public UILabel MissionNextButtonLabel;
	public GameObject LoadingPage;
	public GameObject ItemShop;
	public GameObject ResultEffect;
	public GameObject Fish4;
	public GameObject Fish3;
	public GameObject RestartButton;
	public GameObject NextButton;


	/// <summary>
	/// Set from StageClearState in OnEnable and read by ButtonClick to decide whether the next
	/// stage number is sent.
	/// </summary>
	bool clearChecker = false;

	void Start (){

	}
	void OnEnable ()
	{
		clearChecker = false;
		GameData_GARNEREL.Instance.resultType = 1;
		// In tutorial mode the stage always counts as cleared, so the clear-state branches below
		// take the clear path.
		if(GameData_GARNEREL.Instance.TutorialChecker)
		{
			GameData_GARNEREL.Instance.StageClearState = true;
		}
		// All four fish images start hidden, and the target branches below reveal only the slots
		// they fill.
		for( int i = 0; i < 4; i++)
		{
			FishIMG4[i].alpha = 0;
		}

		if( GameData_GARNEREL.Instance.StageClearState )
		{
			clearChecker = true;
			MissionResultInfoTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92001 ).Title;
			ResultEffect.SetActive(true); 
		}
		else
		{
			clearChecker = false;
			MissionResultInfoTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92002 ).Title;
			ResultEffect.SetActive(false); 
		}
		MissionResultInfoLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].name;
		MissionResultInfoLabel2.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].descript;

		// Button visibility changes only in tutorial mode. Outside it, both buttons keep whatever
		// state they already had.
		if( GameData_GARNEREL.Instance.StageClearState )		
		{
			if(GameData_GARNEREL.Instance.TutorialChecker)
			{
				RestartButton.SetActive(false);
				NextButton.SetActive(true);
			}

			MissionResultMessageLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92004 ).Title;
			MissionNextButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92007 ).Title;

		}
		else
		{
			if(GameData_GARNEREL.Instance.TutorialChecker)
			{
				RestartButton.SetActive(true);
				NextButton.SetActive(false);
			}

			MissionResultMessageLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92005 ).Title;
			MissionNextButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 93001 ).Title;
		}
		MissionReStartButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92003 ).Title;



		// Target fish are filled in only for these mission types. For any other type, the fish
		// images stay hidden.
		if(
			StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 1 ||
			StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 5 ||
			StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 6)
		{
			if(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target.Length == 4)
			{
				for(int i = 0; i < StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target.Length; i++)
				{
					string FishID = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target[i];
					// Each target string is matched against the FishData idx values, and the
					// matching entry's ui value becomes the sprite name.
					FishIMG4[i].spriteName = FishsInfo.FishData.Find(item => item.idx == FishID).ui.ToString();
					FishBack4[i].alpha = 1;
					FishIMG4[i].alpha = 1;

				}

			}
			else if(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target.Length == 3)
			{
				for(int i = 0; i < StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target.Length; i++)
				{
					string FishID = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target[i];
					FishIMG4[i].spriteName = FishsInfo.FishData.Find(item => item.idx == FishID).ui.ToString();
					FishBack4[i].alpha = 1;
					FishIMG4[i].alpha = 1;
				}
			}
			else if(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target.Length == 2)
			{
				for(int i = 0; i < StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target.Length; i++)
				{
					string FishID = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target[i];
					FishIMG4[i].spriteName = FishsInfo.FishData.Find(item => item.idx == FishID).ui.ToString();
					FishBack4[i].alpha = 1;
					FishIMG4[i].alpha = 1;
				}
				FishIMG4[2].alpha = 0;
				FishIMG4[3].alpha = 0;
			}
			else if(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target.Length == 1)
			{
				string FishID = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].target[0];
				FishIMG4[0].spriteName = FishsInfo.FishData.Find(item => item.idx == FishID).ui.ToString();
				FishBack4[0].alpha = 1;
				FishIMG4[0].alpha = 1;
				FishIMG4[1].alpha = 0;
				FishIMG4[2].alpha = 0;
				FishIMG4[3].alpha = 0;
			}
		}
	}
	
	void Update (){

	}
	void ButtonClick( string name )
	{
		// A restart sends the current stage number unchanged, with resultType 0.
		if( name == "0ReStageButton" )
		{
			int playStage = GameData_GARNEREL.Instance.playStage;
			int roulletChecker = GameData_GARNEREL.Instance.roulletChecker;
			int roulletType = GameData_GARNEREL.Instance.roulletType;
			int Get_Coin = GameData_GARNEREL.Instance.Get_Coin;
			GameData_GARNEREL.Instance.resultType = 0;
			Debug.Log( roulletType );

			Net.Send_GameResult( playStage, roulletChecker, roulletType, Get_Coin );
		}
		else if ( name == "1NextStageStartButton" )
		{
			int playStage = GameData_GARNEREL.Instance.playStage;
			int roulletChecker = GameData_GARNEREL.Instance.roulletChecker;
			int roulletType = GameData_GARNEREL.Instance.roulletType;
			int Get_Coin = GameData_GARNEREL.Instance.Get_Coin;
			GameData_GARNEREL.Instance.resultType = 1;
			Debug.Log( roulletType );
			// Only a cleared stage advances: playStage 3 is sent as 4 when cleared and stays 3
			// otherwise.
			if(clearChecker)
			{
				playStage += 1;
			}
			Net.Send_GameResult( playStage, roulletChecker, roulletType, Get_Coin );
		}
	}

	/// <summary>
	/// Ends the tutorial by clearing the six item flags, setting maxdepth to 1 and sending
	/// playStage + 1 whatever the clear state. It then hides the effect and shows the loading page.
	/// </summary>
	void tutoEnd()
	{
		InGameInfo.itemChecker[0] = false;   
		InGameInfo.itemChecker[1] = false;
		InGameInfo.itemChecker[2] = false;
		InGameInfo.itemChecker[3] = false;
		InGameInfo.itemChecker[4] = false;
		InGameInfo.itemChecker[5] = false;
		int playStage = GameData_GARNEREL.Instance.playStage;
		int roulletChecker = GameData_GARNEREL.Instance.roulletChecker;
		int roulletType = GameData_GARNEREL.Instance.roulletType;
		int Get_Coin = GameData_GARNEREL.Instance.Get_Coin;
		InGameUIManager.Instance.maxdepth = 1;
		Debug.Log( roulletType );
		Net.Send_GameResult( playStage + 1, roulletChecker, roulletType, Get_Coin );

		ResultEffect.SetActive(false); 
		LoadingPage.SetActive(true);
	}

	public void ReStart()
	{
		InGameManager.Instance.Restart ();
		// The controller is disabled first. Only the two tutorial steps below switch it back on,
		// and the other path leaves it off and opens the item shop.
		GameObject.Find( "InGameManager" ).GetComponent<InGameController>().enabled = false;
		GameObject.Find( "UI Root (2D)" ).SendMessage("infoboxOn");
		// Tutorial steps 0 and 1 resume play in place by flipping the pause flag instead of going
		// to the item shop.
		if(GameData_GARNEREL.Instance.TutorialChecker && GameData_GARNEREL.Instance.TutorialCount == 0)
		{
			GameObject.Find( "InGameManager" ).GetComponent<InGameController>().enabled = true;
			gameObject.transform.gameObject.SetActive(false);
			InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;
		}
		else if(GameData_GARNEREL.Instance.TutorialChecker && GameData_GARNEREL.Instance.TutorialCount == 1)
		{
			GameObject.Find( "InGameManager" ).GetComponent<InGameController>().enabled = true;
			InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;
			gameObject.transform.gameObject.SetActive(false);
		}
		else
		{
			ItemShop.SetActive(true);
			gameObject.transform.gameObject.SetActive(false);
			InGameUIManager.Instance.ReadyCheacker = false;
		}
	}
	/// <summary>
	/// Unlike tutoEnd, this only resets the item flags and shows the loading page; it sends no
	/// result.
	/// </summary>
	public void NextStage()
	{
		InGameInfo.itemChecker[0] = false;   
		InGameInfo.itemChecker[1] = false;
		InGameInfo.itemChecker[2] = false;
		InGameInfo.itemChecker[3] = false;
		InGameInfo.itemChecker[4] = false;
		InGameInfo.itemChecker[5] = false;

		ResultEffect.SetActive(false); 
		LoadingPage.SetActive(true);
	}
}
