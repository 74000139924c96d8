/*
 * Holds one fish's identity and stats and answers FishAnimation's questions about it: SetFishIndex
 * must run first, because it picks the fish type and reads speed and weight from
 * FishsInfo.FishDic. Other members update stage mission counters and coins and keep an HP backup.
 * FishAnimation saves that backup when the fish is hooked and restores it on reset or death. Fever
 * fish destroy themselves when the sky descent begins.
 */
using UnityEngine;

public class FishManager : MonoBehaviour {

    public enum FishType
    {
        NONE,
        BLACK_WALL_SMALL,       //잘린 고기마냥 검게 물듦
        BLACK_WALL_BIG,         //잘린 고기마냥 검게 물듦
        DRILL_STOP_SPEED_UP_SMALL,   //드릴 시 무력화 + 게이지 소모 조금 증가 물고기
        DRILL_STOP_SPEED_UP_BIG     //드릴 시 무력화 + 게이지 소모 많이 증가 물고기
    }
    private FishType _fishType;
    private string sFishIndex = string.Empty;   
    public int FishHp;
    public int BackUpFishHp;
    public float FishSpeed;
    public bool FeverFish;

    public float weight;

	void Start ()
    {
	    
	}
	
	/// <summary>
	/// Fever fish exist only for one fever round and are removed once the manager reports the sky
	/// descent.
	/// </summary>
	void Update ()
    {
        if (FeverFish == true && InGameManager.Instance.SkyingDown() == true)
        {
            FeverFish = false;
            Destroy(gameObject);
        }
	}

    /// <summary>
    /// Four listed indices map to special types and the rest to NONE. The dictionary lookup throws
    /// if the index has no FishDic entry.
    /// </summary>
    public void SetFishIndex(string _Index)
    {
        sFishIndex = _Index;
        if (sFishIndex == "41004")
        {
            _fishType = FishType.BLACK_WALL_SMALL;
        }
        else if (sFishIndex == "41005")
        {
            _fishType = FishType.BLACK_WALL_BIG;
        }
        else if (sFishIndex == "41006")
        {
            _fishType = FishType.DRILL_STOP_SPEED_UP_SMALL;
        }
        else if (sFishIndex == "41007")
        {
            _fishType = FishType.DRILL_STOP_SPEED_UP_BIG;
        }
        else
        {
            _fishType = FishType.NONE;
        }

        FishSpeed = FishsInfo.FishDic[sFishIndex].speed;
        weight = FishsInfo.FishDic[sFishIndex].weight;
    }
    public string GetFishIndex()
    {
        return sFishIndex;
    }

    /// <summary>
    /// Mission type 1 counts catches for the current stage (playStage is 1-based). The counter
    /// rises once for each target entry equal to this fish's index.
    /// </summary>
    public void SetFishing()                        //미션 - 낚은 수
    {

        if (StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 1)
        {
            for (int i = 0; i < StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].target.Length; i++)
            {
                if (sFishIndex.Equals(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].target[i]))
                {
                    FishsInfo.FishDic[sFishIndex].FishingCount++;

                }
            }
        }
    }
    /// <summary>
    /// Mission type 6 counts shot kills, matched against the targets the same way as SetFishing.
    /// </summary>
    public void SetShotKill()                       
    {
        if (StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].type == 6)
        {
            for (int i = 0; i < StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].target.Length; i++)
            {
                if (sFishIndex.Equals(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].target[i]))
                {
                    FishsInfo.FishDic[sFishIndex].ShotCount++;

                }
            }
        }
    }

    public void SetDrill()                          //미션 - 드릴 횟수
    {
        if (StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].type == 5)
        {
            for (int i = 0; i < StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].target.Length; i++)
            {
                if (sFishIndex.Equals(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage-1].target[i]))
                {
                    FishsInfo.FishDic[sFishIndex].DrillCount++;

                }
            }
        }
    }

    /// <summary>
    /// Adds the final coin once, then either shows it on the drill coin display with the drill kill
    /// effect or spawns shot coin objects, depending on whether a drill is active.
    /// </summary>
    public void GetCoin()
    {
        InGameInfo.Instance.nGetCoin += FishsInfo.FishDic[sFishIndex].final_coin;
        if (InGameInfo.Instance.bDrill || InGameInfo.Instance.bSuperDrill)
        {
            GameObject.Find("Needle/DrillCoin").SendMessage("DrillKill", FishsInfo.FishDic[sFishIndex].final_coin);
            GameObject.Find("UI Root (2D)").SendMessage("FishDieEffect2");
        }
        else
        {
            GameObject.Find("UI Root (2D)").SendMessage("ShotCoinOBJMake", FishsInfo.FishDic[sFishIndex].final_coin);
        }

    }
    public void GetShotCoin()
    {
        InGameInfo.Instance.nGetCoin += FishsInfo.FishDic[sFishIndex].shot_coin;
        GameObject.Find("UI Root (2D)").SendMessage("ShotCoinOBJMake", FishsInfo.FishDic[sFishIndex].shot_coin);
    }

    /// <summary>
    /// 생선 도감에 잡은 횟수 추가
    /// </summary>
    public void AddFishingBook()
    {

        // Adds to the catch count of the book entry whose Idx equals this fish's index. An entry
        // with that index must exist whenever the list is non-empty.
        if (Book_Info.BookData1.Count != 0)
        {
            Book_Info.BookData1.Find(item => item.Idx == int.Parse(sFishIndex)).Catch += 1;
        }

    }

    /// <summary>
    /// True only when this fish gives coins per shot hit. Shot uses it before paying GetShotCoin.
    /// </summary>
    public bool ShotCoin()
    {
        if (FishsInfo.FishDic[sFishIndex] != null)
        {
            if (FishsInfo.FishDic[sFishIndex].shot_coin > 0)
            {
                return true;
            }
               return false; 

        }
        return false;
    }
    
    /// <summary>
    /// Zeroes the mission counters stored in this fish's shared FishDic entry, so it affects every
    /// fish with the same index.
    /// </summary>
    public void ClearData()
    {
        FishsInfo.FishDic[sFishIndex].ShotCount = 0;
        FishsInfo.FishDic[sFishIndex].FishingCount = 0;
        FishsInfo.FishDic[sFishIndex].DrillCount = 0;
    }
    public void BackUpHp()
    {
        BackUpFishHp = FishHp;
    }

    /// <summary>
    /// Restores HP only when a backup above zero exists. Before the first hook the backup is 0 and
    /// HP stays as it is.
    /// </summary>
    public void ReHp()
    {
        if(BackUpFishHp > 0)
        {
            FishHp = BackUpFishHp;
        }
    }

    public bool DrillStop()
    {
        if (_fishType == FishType.DRILL_STOP_SPEED_UP_SMALL)
        {
            return true;
        }
        if (_fishType == FishType.DRILL_STOP_SPEED_UP_BIG)
        {
            return true;
        }

        return false;
    }

    public int GetShotBlackWallType()
    {
        if (_fishType == FishType.BLACK_WALL_SMALL)
        {
            return 1;
        }
        if (_fishType == FishType.BLACK_WALL_BIG)
        {
            return 2;
        }

        return 0;
    }

    /// <summary>
    /// Seconds of faster reeling given by the drill-stop fish: 1 for the small type, 2 for the big
    /// one, 0 for all others.
    /// </summary>
    public float GetUpSpeedTime()
    {
        if (_fishType == FishType.DRILL_STOP_SPEED_UP_SMALL)
        {
            return 1f;
        }
        if (_fishType == FishType.DRILL_STOP_SPEED_UP_BIG)
        {
            return 2f;
        }

        return 0f;
    }
}
