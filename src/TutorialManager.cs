/*
 * Runs the tutorial lobby as a small state machine plus a button-driven sequence of popups and
 * text boxes. Start sets shared game data, places the Player at the Stage001 object, localizes the
 * bottom menu labels and picks the starting state: TutorialCount 0 starts at FIRST and 1 starts at
 * WAIT. Each frame, Update calls the handler for the current state; the handlers share
 * ClearDelayTime and the one-shot flags. ButtonClick, given a step name, hides the current text
 * box and shows the next one, opening popups and the loading screen along the way.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{

    /// <summary>
    /// FIRST shows the intro. WAIT plays the clear effect and then switches to SECOND. SECOND opens
    /// the stage info after a delay. No code in this class sets ITEM.
    /// </summary>
    public enum TUTORIAL_STATE
    {
        FIRST, SECOND, WAIT, ITEM
    }

    public GameObject Player;
    public GameObject ClearEffect;

    public TUTORIAL_STATE tutorial_state;
    public UILabel Chapterlabel;//몇챕터인지 라벨 입력

    //글
    public GameObject IntroPopup;//최초 튜토 인트로창
    public GameObject StageInfoPopup;//스테이지 정보창
    public GameObject GameReadyPopup;//레벨업 창
    public GameObject TutorialLoading;//로딩화면

    public GameObject CharacterChangePopup;
    public GameObject CharacterList;//캐릭터 변경창
    public GameObject GunShopPopup;
    public GameObject GunList;//총 변경창
    /// <summary>
    /// ButtonClick and the state handlers index this directly, up to TextBox[25], so it needs at
    /// least 26 entries for the last steps.
    /// </summary>
    public GameObject[] TextBox;//글 모음
    //아래GNB 이름표
    public UILabel CoinShopLabel;//코인샵
    public UILabel MailLabel;//우편함
    public UILabel FishListLabel;//물고기도감
    public UILabel OptionLabel;//옵션
    public UILabel PKCLabel;//보물상자

    /// <summary>
    /// Shared by Second and Wait. Wait resets it to zero before switching to SECOND, so the
    /// three-second delay in Second starts fresh.
    /// </summary>
    float ClearDelayTime = 0;
    /// <summary>
    /// One-shot guard for Intro and Second. Each sets it false after showing its popup, so the
    /// popup opens only once even though Update calls the handler every frame.
    /// </summary>
    bool FirstChecker = true;
    /// <summary>
    /// Lets Wait activate ClearEffect on its first frame only; it is set back to true when the
    /// effect is hidden.
    /// </summary>
    bool ClearEffectChecker = true;

    // Use this for initialization
    void Awake()
    {
    }
    void Start()
    {
        Debug.Log("asdfasd : "+GameData_GARNEREL.Instance.myStage);
        GameData_GARNEREL.Instance.FeverCount = 950;
        Chapterlabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91501).Title;
        GameData_GARNEREL.Instance.TutorialChecker = true;
        // GameObject.Find returns null when no active object has that name, and this line then
        // throws.
        Player.transform.position = GameObject.Find("Stage001").transform.position;


        //첫 튜토일때
        if (GameData_GARNEREL.Instance.TutorialCount == 0)
        {
            // First run: the stage being played is the player's current stage.
            GameData_GARNEREL.Instance.playStage = GameData_GARNEREL.Instance.myStage;
            tutorial_state = TutorialManager.TUTORIAL_STATE.FIRST;
        }//두번째 튜토일때
        else if (GameData_GARNEREL.Instance.TutorialCount == 1)
        {
            tutorial_state = TutorialManager.TUTORIAL_STATE.WAIT;
            Player.transform.position = GameObject.Find("Stage001").transform.position;
            // The second run advances both the current and the highest stage by one before the
            // clear effect plays.
            GameData_GARNEREL.Instance.myMaxStage += 1;
            GameData_GARNEREL.Instance.myStage += 1;
        }

        CoinShopLabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91003).Title;
        FishListLabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91005).Title;
        OptionLabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91006).Title;
        MailLabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91016).Title;
        PKCLabel.text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 91019).Title;
        GunDataMething();
        CharacterDataMething();

        if(GameData_GARNEREL.Instance.BGM)
        {
            // audio is the AudioSource on this GameObject; it only starts when BGM is on.
            audio.Play();
        }
    }
    /// <summary>
    /// Scans every gun without stopping, so GunNum ends up as the last index whose BuyType is 50.
    /// For example, matches at 2 and 5 give 5. If nothing matches, GunNum keeps its previous value.
    /// </summary>
    void GunDataMething()
    {
        for(int i = 0; i < Gun_Info.GunData.Count ; i++)
        {
            if(Gun_Info.GunData[i].BuyType == 50)
            {
                GameData_GARNEREL.Instance.GunNum = i;
            }
        }
    }
    /// <summary>
    /// Uses the same rule for characters: MyCharacterNum becomes the last index with BuyType 50, or
    /// stays unchanged if none matches.
    /// </summary>
    void CharacterDataMething()
    {
        for (int i = 0; i < Character_Info.CharacterData.Count; i++)
        {
            if (Character_Info.CharacterData[i].BuyType == 50)
            {
                GameData_GARNEREL.Instance.MyCharacterNum = i;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

        // Only the current state's handler runs each frame, and Wait is the only handler that
        // changes tutorial_state.
        switch (tutorial_state)
        {
            case TUTORIAL_STATE.FIRST:
                Intro();
                break;
            case TUTORIAL_STATE.SECOND:
                Second();
                break;

            case TUTORIAL_STATE.WAIT:
                Wait();
                break;
            case TUTORIAL_STATE.ITEM:
                Item();
                break;
	    }
    }

    void Intro()
    {
        // The flag stops Update from reactivating the intro on every frame after a button has
        // hidden it.
        if(FirstChecker)
        {
            IntroPopup.SetActive(true);
            TextBox[0].SetActive(true);
            FirstChecker = false;
        }
	}

    void Second()
    {
        if(FirstChecker)
        {
            // After Wait, this timer starts at zero, so the stage info opens three seconds into
            // the Player's five-second path move.
            ClearDelayTime += Time.deltaTime;
            if (ClearDelayTime >= 3f)
            {
                FirstChecker = false;
                StageInfoPopup.SetActive(true);
                TextBox[9].SetActive(true);
            }
        }
    }

    //클리어 연출
    void Wait()
    {
        if (ClearEffectChecker)
        {
            ClearEffect.SetActive(true);
            ClearEffectChecker = false;
        }

        ClearDelayTime += Time.deltaTime;

        // After two seconds the effect is hidden and the flag and timer are reset for the next
        // state. iTween then moves the Player along the stored path Path1 over 5 seconds.
        if (ClearDelayTime >= 2f)
        {
            ClearEffect.SetActive(false);
            ClearEffectChecker = true;
            ClearDelayTime = 0f;
            tutorial_state = TUTORIAL_STATE.SECOND;
            iTween.MoveTo(Player, iTween.Hash("path", iTweenPath.GetPath("Path1"), "time", 5));
        }
    }
    void Item()
    {
	
	}
    //입력된 버튼마다 실행
    public void ButtonClick(string name)
    {
        // Each button passes its step name, and a name with no matching branch does nothing. Most
        // steps hide the current text box and show the next one. Some also swap popups or replace
        // the shown text with a string from StringInfoData by id.
        if(name == "Step0")
        {
            IntroPopup.SetActive(false);
            TextBox[0].SetActive(false);
            TextBox[1].SetActive(true);
        }
        else if(name == "Step1")
        {
            IntroPopup.SetActive(false);
            TextBox[0].SetActive(false);
            TextBox[1].SetActive(true);
            // The first UILabel found by GetComponentInChildren gets string 99501, replacing the
            // text it had.
            TextBox[1].GetComponentInChildren<UILabel>().text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 99501).Title;
        }
        else if (name == "Step2")
        {
            StageInfoPopup.SetActive(true);
            TextBox[1].SetActive(false);
            TextBox[4].SetActive(true);
            TextBox[4].GetComponentInChildren<UILabel>().text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 99502).Title;
        }
        else if (name == "Step3")
        {
            TextBox[2].SetActive(false);
            TextBox[3].SetActive(true);
        }
        else if (name == "Step4")
        {
            StageInfoPopup.SetActive(true);
            TextBox[3].SetActive(false);
            TextBox[4].SetActive(true);

        }
        else if (name == "Step5")
        {
            StageInfoPopup.SetActive(false);
            GameReadyPopup.SetActive(true);
            TextBox[4].SetActive(false);
            TextBox[6].SetActive(true);
            TextBox[6].GetComponentInChildren<UILabel>().text = StringInfo_GARNEREL.StringInfoData.Find((StringInfo_GARNEREL.StringInfo item) => item.id == 99503).Title;
        }
        else if (name == "Step6")
        {
            TextBox[5].SetActive(false);
            TextBox[6].SetActive(true);
            GameReadyPopup.SetActive(true);
            StageInfoPopup.SetActive(false);

        }
        else if (name == "Step7")
        {
            // Gun and rod level are copied into InGameInfo before TutorialLoading is activated.
            GameReadyPopup.SetActive(false);
            TextBox[6].SetActive(false);
            InGameInfo.GunEquipNumber = GameData_GARNEREL.Instance.GunNum;
            InGameInfo.MyRodLevel = GameData_GARNEREL.Instance.myRodLevel;
            TutorialLoading.SetActive(true);

        }
        else if (name == "Step8")
        {
            TextBox[7].SetActive(false);
            TextBox[8].SetActive(true);

        }
        else if (name == "Step9")
        {
            TextBox[8].SetActive(false);
            TextBox[9].SetActive(true);

        }
        else if (name == "Step10")
        {
            TextBox[9].SetActive(false);
            TextBox[10].SetActive(true);

        }
        else if (name == "Step11")
        {
            TextBox[10].SetActive(false);
            TextBox[11].SetActive(true);

        }
        else if (name == "Step12")
        {
            TextBox[11].SetActive(false);
            TextBox[14].SetActive(true);

        }
        else if (name == "Step13")
        {
            TextBox[12].SetActive(false);
            TextBox[13].SetActive(true);
            // SendMessage calls RodLevelUp on the components of the object named NewGameReady.
            // Find returns null if that object is missing or inactive, and this line then throws.
            GameObject.Find("NewGameReady").SendMessage("RodLevelUp");

        }
        else if (name == "Step14")
        {
            TextBox[13].SetActive(false);
            TextBox[14].SetActive(true);

        }
        else if (name == "Step15")
        {
            TextBox[14].SetActive(false);
            InGameInfo.GunEquipNumber = GameData_GARNEREL.Instance.GunNum;
            InGameInfo.MyRodLevel = GameData_GARNEREL.Instance.myRodLevel;
            TutorialLoading.SetActive(true);

        }
        else if (name == "Step16")
        {
            GameObject.Find("NewGameReady").SendMessage("RodLevelUp");
            TextBox[15].SetActive(false);
            TextBox[16].SetActive(true);

        }
        else if (name == "Step17")
        {
            TextBox[16].SetActive(false);
            TextBox[17].SetActive(true);

        }
        else if (name == "Step18")
        {
            TextBox[17].SetActive(false);
            // Unlike Step7 and Step15, this step opens the loading screen without copying the gun
            // and rod values into InGameInfo.
            TutorialLoading.SetActive(true);
        }
        else if(name == "Step19")
        {
            // Character and gun changes follow one pattern. Step19 and Step23 send CharacterDesroy
            // to NewGameReady and replace GameReadyPopup with a list popup. Step22 and Step26
            // close that popup, reopen GameReadyPopup and show TextBox 12 or 13.
            GameObject.Find("NewGameReady").SendMessage("CharacterDesroy");
            TextBox[18].SetActive(false);
            CharacterChangePopup.SetActive(true);
            CharacterList.SetActive(true);
            GameReadyPopup.SetActive(false);
            TextBox[19].SetActive(true);
        }
        else if (name == "Step20")
        {
            TextBox[19].SetActive(false);
            TextBox[20].SetActive(true);
        }
        else if (name == "Step21")
        {
            TextBox[20].SetActive(false);
            TextBox[21].SetActive(true);
        }
        else if (name == "Step22")
        {
            CharacterChangePopup.SetActive(false);
            CharacterList.SetActive(false);
            GameReadyPopup.SetActive(true);
            TextBox[21].SetActive(false);
            TextBox[12].SetActive(true);
        }
        else if (name == "Step23")
        {
            GameObject.Find("NewGameReady").SendMessage("CharacterDesroy");
            TextBox[22].SetActive(false);
            GunShopPopup.SetActive(true);
            GunList.SetActive(true);
            GameReadyPopup.SetActive(false);
            TextBox[23].SetActive(true);
        }
        else if (name == "Step24")
        {
            TextBox[23].SetActive(false);
            TextBox[24].SetActive(true);
        }
        else if (name == "Step25")
        {
            TextBox[24].SetActive(false);
            TextBox[25].SetActive(true);
        }
        else if(name == "Step26")
        {
            GunShopPopup.SetActive(false);
            GunList.SetActive(false);
            TextBox[25].SetActive(false);
            GameReadyPopup.SetActive(true);
            TextBox[13].SetActive(true);
        }
    }
}
