/*
 * Fills a mission result popup with the clear or fail title, the stage's mission name and
 * description, and localized button labels, and it handles the popup's buttons. OnEnable records
 * the clear state in clearChecker, which ButtonClick later uses when sending the result through
 * Net.Send_GameResult. ReStart returns to the item shop for a new attempt. NextStage resets the
 * item flags and shows the loading page.
 */
using UnityEngine;

public class MissionResultUI_Set : MonoBehaviour
{
	public UILabel MissionResultInfoTitleLabel;
	public UILabel MissionResultInfoLabel;
	public UILabel MissionResultInfoLabel2;
	public UILabel MissionResultMessageLabel;
	public UILabel MissionReStartButtonLabel;
	public UILabel MissionNextButtonLabel;
	public GameObject ResultEffect;
	public GameObject LoadingPage;
	public GameObject ItemShop;

	bool clearChecker = false;

	void Start (){

	}
	void OnEnable ()
	{
		clearChecker = false;
		// A cleared stage turns ResultEffect on and a failed one turns it off, so the effect never
		// stays on from an earlier showing.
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
		// playStage counts from 1, so its mission entry is at index playStage - 1.
		MissionResultInfoLabel.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].name;
		MissionResultInfoLabel2.text = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].descript;

		if( GameData_GARNEREL.Instance.StageClearState )		
		{
			MissionResultMessageLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92004 ).Title;
			MissionNextButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92007 ).Title;

		}
		else
		{
			MissionResultMessageLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92005 ).Title;
			MissionNextButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 93001 ).Title;
		}
		MissionReStartButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find( item => item.id == 92003 ).Title;
	}
	
	void Update (){

	}
	void ButtonClick( string name )
	{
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
			// The stage number advances only after a clear. A failed stage is sent unchanged, even
			// from this button.
			if(clearChecker)
			{
				playStage += 1;
			}
			Net.Send_GameResult( playStage, roulletChecker, roulletType, Get_Coin );
		}
	}

	public void ReStart()
	{
		// Resets maxdepth to 0 and restarts the stage. It always leaves InGameController disabled
		// while the item shop is shown.
		InGameUIManager.Instance.maxdepth = 0;
		InGameManager.Instance.Restart ();
		GameObject.Find( "InGameManager" ).GetComponent<InGameController>().enabled = false;
		GameObject.Find( "UI Root (2D)" ).SendMessage("infoboxOn");
		ItemShop.SetActive(true);
		InGameUIManager.Instance.ReadyCheacker = false;
		gameObject.transform.gameObject.SetActive(false);
	}

	public void NextStage()
	{
		// The six item flags are read through the InGameInfo type itself rather than an instance,
		// so they persist across popups until cleared here.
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
