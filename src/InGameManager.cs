using UnityEngine;

/// <summary>
/// The round (on "InGameManager", beside InGameController): free fishing until the first touch,
/// the dive to the rod's depth, reeling up, the caught fish jumping into the sky to be shot, then
/// the result.
/// </summary>
public class InGameManager : MonoBehaviour
{
	private static InGameManager _instance = null;

	public static InGameManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(InGameManager)) as InGameManager;
			return _instance;
		}
	}

	public GameObject ResultPopup;

	public bool bFishingDown;
	public bool bFishingUp;
	public bool bSkying;
	public bool bDrillStop;
	public bool bUpSpeed;
	public bool bUpSpeedStart;
	public float UpSpeedTime;
	public float SeaSetSpeed = 1.5f;
	public int nTotalFishingCount;

	/// <summary>
	/// Camera height while the caught fish are in the sky.
	/// </summary>
	public float SkyHeight = 13f;
	/// <summary>
	/// The needle leaves the water at this height.
	/// </summary>
	public float SurfaceHeight = 1f;
	public float DrillTime = 1.5f;

	GAMESTATE gameState = GAMESTATE.FreeFishing;
	bool bGameStart;
	float fDrillEnd;
	float fUpSpeedEnd;
	int nLastCombo;
	float fComboEnd;

	void Start()
	{
		GameObject.Find("Fish").GetComponent<LevelLoader>().LoadLevelStart();
		ClearMission();
	}

	public GAMESTATE GetGameState() { return gameState; }
	public bool GameStartState() { return bGameStart; }
	public bool FishingState() { return gameState == GAMESTATE.FishingDown || gameState == GAMESTATE.FishingUp; }
	public bool FishingDownState() { return gameState == GAMESTATE.FishingDown; }
	public bool FishingUpState() { return gameState == GAMESTATE.FishingUp; }
	public bool SkyingState() { return gameState == GAMESTATE.Skying; }
	/// <summary>
	/// The sky phase is over: every caught fish was shot or has fallen.
	/// </summary>
	public bool SkyingDown() { return gameState == GAMESTATE.End || (gameState == GAMESTATE.Skying && nTotalFishingCount <= 0); }

	public void GameStart()
	{
		bGameStart = true;
		InGameInfo.Instance.nDrill = InGameInfo.itemChecker[2] ? 3 : 0;
	}

	/// <summary>
	/// The dive begins; any super item makes it a super drill.
	/// </summary>
	public void FishingStart()
	{
		gameState = GAMESTATE.FishingDown;
		bFishingDown = true;
		bFishingUp = false;
		InGameInfo.Instance.bSuperDrill = InGameInfo.itemChecker[1] || InGameInfo.itemChecker[4] || InGameInfo.itemChecker[5];
		PlaySound("SuperDrill", InGameInfo.Instance.bSuperDrill);
	}

	public void FishingUpStart()
	{
		if (gameState != GAMESTATE.FishingDown)
			return;
		gameState = GAMESTATE.FishingUp;
		bFishingDown = false;
		bFishingUp = true;
		InGameInfo.Instance.bDrill = false;
		InGameInfo.Instance.bSuperDrill = false;
		PlaySound("SuperDrill", false);
		PlaySound("FisingupSound", true);
		PlaySound("Shrimp", InGameInfo.itemChecker[0]);
	}

	void Update()
	{
		if (InGameInfo.Instance.bPause)
			return;

		Transform cam = Camera.main.transform;
		Vector3 needle = NeedleManager.Instance.Needle.transform.position;

		if (gameState == GAMESTATE.FishingDown)
		{
			SeaSetSpeed = NeedleManager.Instance.DownSpeed;
			if (InGameInfo.Instance.bDrill && fDrillEnd == 0f)
				fDrillEnd = Time.fixedTime + DrillTime;
			if (fDrillEnd > 0f && Time.fixedTime > fDrillEnd)
			{
				InGameInfo.Instance.bDrill = false;
				fDrillEnd = 0f;
			}
			// The rod's depth is in metres and one unit is two metres, as the depth meter shows.
			if (needle.y <= -Rod_Info.RodData[InGameInfo.MyRodLevel - 1].Depth / 2f)
				FishingUpStart();
		}
		else if (gameState == GAMESTATE.FishingUp)
		{
			SeaSetSpeed = NeedleManager.Instance.UpSpeed;
			if (bUpSpeed && !bUpSpeedStart)
			{
				bUpSpeedStart = true;
				fUpSpeedEnd = Time.fixedTime + UpSpeedTime;
			}
			if (bUpSpeed && Time.fixedTime > fUpSpeedEnd)
				bUpSpeed = false;
			if (needle.y >= SurfaceHeight)
				SkyingStart();
		}
		else if (gameState == GAMESTATE.Skying)
		{
			if (cam.position.y < SkyHeight)
				cam.position = new Vector3(cam.position.x, Mathf.MoveTowards(cam.position.y, SkyHeight, 10f * Time.deltaTime), cam.position.z);
			ComboProcess();
			if (nTotalFishingCount <= 0)
				SkyingEnd();
		}

		if (FishingState())
			cam.position = new Vector3(cam.position.x, Mathf.Min(needle.y, 0f), cam.position.z);
	}

	void SkyingStart()
	{
		gameState = GAMESTATE.Skying;
		bFishingUp = false;
		bSkying = true;
		PlaySound("FisingupSound", false);
		PlaySound("Shrimp", false);
	}

	/// <summary>
	/// A kill within a second and a half of the last one keeps the combo going.
	/// </summary>
	void ComboProcess()
	{
		InGameInfo info = InGameInfo.Instance;
		if (info.nShotCombo > nLastCombo)
		{
			nLastCombo = info.nShotCombo;
			fComboEnd = Time.fixedTime + 1.5f;
			info.bComboStart = true;
		}
		else if (info.nShotCombo > 0 && Time.fixedTime > fComboEnd)
		{
			info.nShotCombo = 0;
			nLastCombo = 0;
			info.bComboStart = false;
		}
	}

	/// <summary>
	/// The round ends once: its coins and whether the mission was met, then the result popup.
	/// </summary>
	public void SkyingEnd()
	{
		if (gameState != GAMESTATE.Skying)
			return;
		gameState = GAMESTATE.End;
		bSkying = false;
		GameData_GARNEREL.Instance.Get_Coin = InGameInfo.Instance.nGetCoin;
		GameData_GARNEREL.Instance.StageClearState = MissionClear();
		GetComponent<InGameController>().enabled = false;
		ResultPopup.SetActive(true);
	}

	/// <summary>
	/// Every target fish of the stage's mission counted at least once.
	/// </summary>
	bool MissionClear()
	{
		StageInfo.Mission mission = StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1];
		if (mission.target.Length == 0)
			return false;
		foreach (string target in mission.target)
		{
			FishsInfo.Fish fish = FishsInfo.FishDic[target];
			int count = mission.type == 1 ? fish.FishingCount : mission.type == 5 ? fish.DrillCount : mission.type == 6 ? fish.ShotCount : 0;
			if (count < 1)
				return false;
		}
		return true;
	}

	void ClearMission()
	{
		foreach (FishsInfo.Fish fish in FishsInfo.FishData)
		{
			fish.FishingCount = 0;
			fish.ShotCount = 0;
			fish.DrillCount = 0;
		}
	}

	/// <summary>
	/// Puts the round back to its start.
	/// </summary>
	public void Restart()
	{
		gameState = GAMESTATE.FreeFishing;
		bGameStart = false;
		bFishingDown = bFishingUp = bSkying = false;
		bDrillStop = bUpSpeed = bUpSpeedStart = false;
		UpSpeedTime = 0f;
		nTotalFishingCount = 0;
		fDrillEnd = 0f;
		nLastCombo = 0;
		InGameInfo info = InGameInfo.Instance;
		info.nGetCoin = 0;
		info.nShotCombo = 0;
		info.bComboStart = false;
		info.bDrill = info.bSuperDrill = false;
		info.nShield = 0;
		for (int i = 0; i < InGameInfo.itemChecker.Length; i++)
			InGameInfo.itemChecker[i] = false;
		InGameUIManager.Instance.ItemBuyChecker = false;
		NeedleManager.Instance.ResetNeedle();
		Transform cam = Camera.main.transform;
		cam.position = new Vector3(cam.position.x, 0f, cam.position.z);
		ClearMission();
	}

	void PlaySound(string name, bool play)
	{
		AudioSource source = GameObject.Find("EffectSound/" + name).GetComponent<AudioSource>();
		if (play && GameData_GARNEREL.Instance.EFFECT)
			source.Play();
		else
			source.Stop();
	}
}
