/*
 * Drives the in-game HUD: each frame it redraws the fever gauge, coin change, combo digits,
 * arrows, meter and item icons from InGameInfo and InGameManager state, and it starts or stops
 * music and fever sounds. Start spawns the chosen player prefab and the two background creatures,
 * opens the item shop and flips bPause. GameStartButton copies the shop's choices into
 * InGameInfo.itemChecker and sends them through Net.Send_StartItem; gamestart then hides the shop
 * and sets ReadyCheacker, after which Update waits just over 2 s before closing the mission popup,
 * flipping bPause back and enabling InGameController. Several steps toggle bPause rather than set
 * it, so its value depends on how many toggles have run.
 */
using UnityEngine;
using System;

public class InGameUIManager : MonoBehaviour
{
    public GameObject PlayerPos;

    //== IngameUI Object
    public UILabel CoinLabel;
    public UISprite FeverGaugeSprite;

    public GameObject MissionInfoPopup;
    public GameObject ExitPopup;
    public GameObject ExitPopup2;
    public GameObject ItemShop;

    float FeverGauge;

    public UILabel FeverLabel;

    /// <summary>
    /// 실제 시간 경과 체크용 변수
    /// </summary>
    float MissionInfoPopupDelayTime=0;

    /// <summary>
    /// 첫번째 인게임 미션 정보창인지 확인하는 변수. 이 변수가 true일때만 인게임 미션 정보창이 클릭되고, 또한 딜레이 타임도 체크함
    /// </summary>
    public bool MissionInfoPopupFirstChecker=true;

    /// <summary>
    /// 게임 첫 시작인지 확인하는 변수
    /// </summary>
    public bool StartChecker = true;

    
    public int maxdepth; 

    
    //=========================================
    // 드릴 오브젝트
    //=========================================
    public GameObject drillButton;

    //=========================================
    // 드릴 스프라이트
    //=========================================
    public UISprite DrillSprite;

    //=========================================
    // 철갑 스프라이트
    //=========================================
    public UISprite IronSprite;

    //=========================================
    // 보호막 스프라이트
    //=========================================
    public UISprite ShieldSprite;

    //=========================================
    // 새우 스프라이트
    //=========================================
    public UISprite ShrimpSprite;
    
    //=========================================
    // 드릴숫자 스프라이트
    //=========================================
    public UISprite DrillCountSprite;

    /// <summary>
    /// Set by gamestart. Until then, Update never advances the mission popup timer.
    /// </summary>
    public bool ReadyCheacker = false;

    //=========================================
    // 도감 갱신
    //=========================================
    public bool bookSendChecker = false;

    public GameObject FeverText;

    public GameObject Arrows;

    /// <summary>
    /// Filled on first access by the Instance getter and reused afterwards.
    /// </summary>
    private static InGameUIManager _instance = null;

    public GameObject DragPoint;

    /// <summary>
    /// Highest combo already drawn in the current streak. The digits are rebuilt only when
    /// nShotCombo goes above it, and it drops to 0 whenever the combo ends.
    /// </summary>
    int maxCombo;

    //=========================
    // 콤보 스프라이트
    //=========================
    public UISprite Combo1;

    //=========================
    // 콤보 스프라이트
    //=========================
    public UISprite Combo10;

    //=========================
    // 콤보 스프라이트
    //=========================
    public UISprite Combo100;


    public UISprite ComboSprite;

    int comboCount=0;

    /// <summary>
    /// Combo count left-padded to three characters, so each digit sprite can read a fixed index.
    /// </summary>
    string comboSTR;

    /// <summary>
    /// Last amount passed to ShotCoinOBJMake, stored before the coin object is created.
    /// </summary>
    public int ShotCoin;

    //=========================
    // 코인 획득 애니메이션 넘버
    //=========================
    public GameObject ShotCoinOBJ;

    //=========================
    // 콤보 오브젝트
    //=========================
    public GameObject ComboObj;

    public Camera MainCamera;

    /// <summary>
    /// Runs in Awake, so the stage-clear flag is already false when this scene's Start methods run.
    /// </summary>
    void Awake(){
        GameData_GARNEREL.Instance.StageClearState = false;
    }


    /// <summary>
    /// Searches the scene for an InGameUIManager only while the cache is empty. If none exists yet
    /// it returns null, and the next access searches again.
    /// </summary>
    public static InGameUIManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType(typeof(InGameUIManager)) as InGameUIManager;

            return _instance;
        }
    }

    void Start()
    {
        // Cleared here and set again only by gamestart.
        ItemBuyChecker = false;

        // The prefab path comes from the Ui entry of the selected character, and the player is
        // placed at PlayerPos with its rotation.
        GameObject player = (GameObject)Instantiate(Resources.Load("Prefab/Player/" + Character_Info.CharacterData[GameData_GARNEREL.Instance.MyCharacterNum].Ui)
            , PlayerPos.transform.position, PlayerPos.transform.rotation);

        ItemShop.SetActive(true);

        GameData_GARNEREL.Instance.ingamestate = true;

        // iTweenPath.paths is static, so without this clear, entries from an earlier scene would
        // stay in it.
        iTweenPath.paths.Clear();

        GameObject Seahawk = (GameObject)Instantiate(Resources.Load("GARNEREL_UI/Seagull"));
        Seahawk.transform.position = new Vector3(0f, 0f, 0f);
        
        GameObject Dolphin = (GameObject)Instantiate(Resources.Load("GARNEREL_UI/Dolphin"));
        Dolphin.transform.position = new Vector3(0f, 0f, 0f);

        if (GameData_GARNEREL.Instance.BGM)
        {
            GameObject.Find("EffectSound/IngameWait").GetComponent<AudioSource>().Play();
        }

        // Toggles rather than sets the pause flag. The popup timeout in Update toggles it again,
        // so the two must stay paired.
        InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;

        //===============================
        // 코인 레벨
        //===============================
        CoinlabelReParse();

        //===============================
        // 피버타임 게이지
        //===============================
        FeverGaugeSprite.fillAmount = GameData_GARNEREL.Instance.FeverCount * 0.01f;

        Combo100.alpha = 0f;
        Combo10.alpha = 0f;
        Combo1.alpha = 0f;
        ComboSprite.alpha = 0f;

        // itemChecker slot 2 controls the drill. With it, the drill button appears with the
        // fishkill_3 count sprite, which DrillStart steps down as nDrill falls from 3.
        if (InGameInfo.itemChecker[2])
        {
            drillButton.SetActive(true);
            DrillCountSprite.spriteName = "fishkill_3";
        }
        else
        {
            drillButton.SetActive(false);
        }
        itemSpriteParse();
    }

   
  

    void Update()
    {
        // Called every frame, ahead of all the HUD work below.
        Net.ReceiveGamePlayData();
  
        if (InGameInfo.Instance.bFeverStart)
        {
            if (GameData_GARNEREL.Instance.FeverCount > 0)
            {
                // During fever the gauge drains 300 a second (5 a frame at 60 frames a second) and
                // stops at zero.
                GameData_GARNEREL.Instance.FeverCount = Math.Max(0, GameData_GARNEREL.Instance.FeverCount - (int)Math.Round(300 * Time.deltaTime));
            }
            FeverLabel.text = string.Empty;
            
            FeverFishEffect.alpha = 1f;
            FeverGaugeText.alpha = 1f;

            // The bar fill is FeverCount / 1000, so 650 fills 0.65. The text label is blanked
            // during fever.
            FeverGaugeSprite.fillAmount = GameData_GARNEREL.Instance.FeverCount*0.001f;
        }
        else
        {
            FeverGaugeSprite.fillAmount = GameData_GARNEREL.Instance.FeverCount * 0.001f;
            // The text caps at "1000 / 1000" once the count reaches 1000, but the fill above uses
            // the raw count.
            if (GameData_GARNEREL.Instance.FeverCount >= 1000)
            {
                FeverLabel.text = "1000 / 1000";
            }
            else
            {
                FeverLabel.text = GameData_GARNEREL.Instance.FeverCount + " / 1000";   
            }
            FeverFishEffect.alpha = 0f;
            FeverGaugeText.alpha = 0f;


        }

        if (InGameInfo.Instance.bFeverStart)
        {
            // The fever frame effect is shown exactly while bFeverStart is set.
            FeverFrameEffect.SetActive(true); 
        }
        else
        {
            FeverFrameEffect.SetActive(false);
        }

        

        // Counts time only after the shop step (ReadyCheacker), outside the tutorial, and while
        // the first-popup flag is set. Past 2 s it toggles bPause, enables InGameController, hides
        // the popup and clears both start flags. The block does not run again until infoboxOn sets
        // the first-popup flag.
        if (ReadyCheacker && !GameData_GARNEREL.Instance.TutorialChecker && MissionInfoPopupFirstChecker)
        {
            MissionInfoPopupDelayTime += Time.deltaTime;
            if (MissionInfoPopupDelayTime > 2f)
            {
                InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;
                GameObject.Find("InGameManager").GetComponent<InGameController>().enabled = true;
                MissionInfoPopup.SetActive(false);
                MissionInfoPopupFirstChecker = false;

                StartChecker = false;
            }
        }

        // Builds the sign explicitly, so +25 shows "+25", -30 shows "-30" and 0 shows "+0".
        if (InGameInfo.Instance.nGetCoin >= 0)
        {
            GetCoinLabel.text = "+" + InGameInfo.Instance.nGetCoin;
        }
        else
        {
            GetCoinLabel.text = "-" + Math.Abs(InGameInfo.Instance.nGetCoin);
        }

        // While diving, the depth meter is shown, and on stages below 6 so are the arrows. Outside
        // the tutorial the drag hint follows the arrows; during the tutorial its state is left as
        // it is.
        if (InGameManager.Instance.bFishingDown)
        {
            MeterSP.SetActive(true);

            if (GameData_GARNEREL.Instance.playStage < 6)
            {
                Arrows.SetActive(true);
                //화살표 추가
                if (!GameData_GARNEREL.Instance.TutorialChecker)
                {
                    DragPoint.SetActive(true);
                }
                
            }
            else
            {
                Arrows.SetActive(false);
                if (!GameData_GARNEREL.Instance.TutorialChecker)
                {
                    DragPoint.SetActive(false);
                }
            }
        }
        else if (InGameManager.Instance.bSkying)
        {
            // The same stage check as the dive's, so the arrows shown then are hidden here.
            if (GameData_GARNEREL.Instance.playStage < 6)
            {
                Arrows.SetActive(false);
            }

            // audio is this component's own AudioSource, and it is stopped every frame while
            // bSkying is set.
            audio.Stop();

            MeterSP.SetActive(false);
        }

        // The combo digits redraw only when a live combo climbs past maxCombo. If bComboStart is
        // false or nShotCombo is 0, maxCombo resets and all four combo sprites are hidden.
        if (InGameInfo.Instance.nShotCombo > 0)
        {
            
            if (InGameInfo.Instance.bComboStart)
            {
                if(InGameInfo.Instance.nShotCombo > maxCombo)
                {
                    maxCombo = InGameInfo.Instance.nShotCombo;

                    comboCount = InGameInfo.Instance.nShotCombo;
                    // The scale tween replays from 2x on each new highest count.
                    ComboObj.GetComponent<TweenScale>().enabled = true;
                    ComboObj.GetComponent<TweenScale>().from = new Vector3(2f, 2f, 2f);
                    ComboObj.GetComponent<TweenScale>().ResetToBeginning();

                    // Padding lets fixed indices pick the digits: 7 becomes "007" and uses only
                    // index 2; 42 becomes "042", giving tens "4" and ones "2"; 135 gives "1", "3"
                    // and "5".
                    if (comboCount < 10)
                    {
                        comboSTR = "00" + comboCount.ToString();
                        Combo100.alpha = 0f;
                        Combo10.alpha = 0f;
                        Combo1.spriteName = "Combo_" + comboSTR.Substring(2, 1);
                        Combo1.alpha = 1f;
                        ComboSprite.alpha = 1f;

                    }
                    else if (comboCount < 100)
                    {
                        comboSTR = "0" + comboCount.ToString();
                        Combo100.alpha = 0f;
                        Combo10.spriteName = "Combo_" + comboSTR.Substring(1, 1);
                        Combo1.spriteName = "Combo_" + comboSTR.Substring(2, 1);
                        Combo10.alpha = 1f;
                        Combo1.alpha = 1f;
                        ComboSprite.alpha = 1f;
                    }
                    else
                    {
                        comboSTR = comboCount.ToString();
                        Combo100.spriteName = "Combo_" + comboSTR.Substring(0, 1);
                        Combo10.spriteName = "Combo_" + comboSTR.Substring(1, 1);
                        Combo1.spriteName = "Combo_" + comboSTR.Substring(2, 1);
                        ComboSprite.alpha = 1f;
                        Combo100.alpha = 1f;
                        Combo10.alpha = 1f;
                        Combo1.alpha = 1f;
                    }
                }
                else
                {
                    
                }
            }
            else
            {
                maxCombo = 0;

                Combo100.alpha = 0f;
                Combo10.alpha = 0f;
                Combo1.alpha = 0f;
                ComboSprite.alpha = 0f;
            }
        }
        else
        {
            maxCombo = 0;

            Combo100.alpha = 0f;
            Combo10.alpha = 0f;
            Combo1.alpha = 0f;
            ComboSprite.alpha = 0f;
        }


        int NeedleMeter = -(int)(NeedleManager.Instance.Needle.transform.position.y * 2);

        // Item icons are refreshed every frame, so a change in itemChecker shows without any
        // separate call.
        itemSpriteParse();
       
        // FeverSoundChecker lets the two fever sounds start once per fever and only when effects
        // are on. It rearms whenever fever is off, and the fever loop is stopped on every such
        // frame.
        if (InGameInfo.Instance.bFeverStart)
        {
            if (FeverSoundChecker && GameData_GARNEREL.Instance.EFFECT)
            {
                GameObject.Find("EffectSound/FeverGaugeSound").GetComponent<AudioSource>().Play();
                GameObject.Find("EffectSound/FeverSound").GetComponent<AudioSource>().Play();

                FeverSoundChecker = false;
            }
        }
        else
        {
            GameObject.Find("EffectSound/FeverSound").GetComponent<AudioSource>().Stop();
            FeverSoundChecker = true;
        }

        // When music is on and nothing is playing while unpaused, a 2 s timer runs. Each time it
        // expires the track restarts only if bFishingDown or bFishingUp is set, so after the track
        // ends there is a gap of just over 2 s.
        if (!audio.isPlaying && !InGameInfo.Instance.bPause && GameData_GARNEREL.Instance.BGM)
        {
            SoundDelayTime += Time.deltaTime;
            if (SoundDelayTime > 2f)
            {
                SoundDelayTime = 0;
                if (InGameManager.Instance.bFishingDown || InGameManager.Instance.bFishingUp)
                {
                    audio.Play();
                }else{
                    audio.Stop();
                }
            }
        }
    }

    /// <summary>
    /// Stays true until the fever sounds have started, and is set back to true when fever ends.
    /// </summary>
    bool FeverSoundChecker = true;

    

    /// <summary>
    /// Shows items held in itemChecker at full alpha and the rest at 0.2: slot 2 for the drill
    /// sprite, slot 3 for the shield and slot 0 for the shrimp.
    /// </summary>
    private void itemSpriteParse()
    {
        if (InGameInfo.itemChecker[2])
            DrillSprite.alpha = 1f;
        else
            DrillSprite.alpha = 0.2f;

        if (InGameInfo.itemChecker[3])
            ShieldSprite.alpha = 1f;
        else
            ShieldSprite.alpha = 0.2f;

        if (InGameInfo.itemChecker[0])
            ShrimpSprite.alpha = 1f;
        else
            ShrimpSprite.alpha = 0.2f;
    }
    string CoinGetSTR;

    //=========================
    // 인게임 사운드 딜레이
    //=========================
    float SoundDelayTime = 0f;

    //=========================
    // 코인 표시 갱신함수
    //=========================
    public void CoinlabelReParse()
    {

        CoinLabel.text = GameData_GARNEREL.Instance.Coin.ToString();
    }

    public UILabel GetCoinLabel;

    /// <summary>
    /// Picks an action by button name; any other name does nothing.
    /// </summary>
    void ButtonClick(string name){


        if(name == "PauseButton"){

            // playStage is 1-based, so stage 1 reads MissionData[0]. Mission types 1, 5 and 6 open
            // the second exit popup.
            if (StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 1 || StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 5
                || StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].type == 6)
            {
                ExitPopup2.SetActive(true);
            }
            else
            {
                ExitPopup.SetActive(true);
            }

            // Before the first popup closes, pausing toggles the first-popup flag instead of
            // bPause. This stops the popup timer in Update while the flag is false.
            if (StartChecker)
            {
                MissionInfoPopupFirstChecker = !MissionInfoPopupFirstChecker;
            }
            else
            {
                InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;
            }
            if (GameData_GARNEREL.Instance.EFFECT)
            {
                // Runs after bPause has been toggled, so offSound sees the new pause state.
                offSound();
            }
        }

        else if (name == "MissionInfoPopup" && MissionInfoPopupFirstChecker)
        {
            // Adding 2 makes the timer pass the more-than-2 s check on the next Update that counts
            // it, so a tap closes the popup without the wait.
            MissionInfoPopupDelayTime+=2;

            InGameManager.Instance.GameStart();
            InGameManager.Instance.FishingStart();
        }

        else if (name == "GameStartButton")
        {
            // Only true choices are copied, so a slot already set in InGameInfo.itemChecker stays
            // set. The shield also sets nShield to 1.
            if (NewItemShopUI_Set.Instance.itemChecker[0])
                InGameInfo.itemChecker[0] = true;
            if (NewItemShopUI_Set.Instance.itemChecker[1])
                InGameInfo.itemChecker[1] = true;
            if (NewItemShopUI_Set.Instance.itemChecker[2])
                InGameInfo.itemChecker[2] = true;
            if (NewItemShopUI_Set.Instance.itemChecker[3])
            {
                InGameInfo.Instance.nShield = 1;
                InGameInfo.itemChecker[3] = true;
            }
            if (NewItemShopUI_Set.Instance.itemChecker[4])
                InGameInfo.itemChecker[4] = true;
            if (NewItemShopUI_Set.Instance.itemChecker[5])
                InGameInfo.itemChecker[5] = true;

            // Coin is read back from the label's current text; int.Parse throws if that text is
            // not an integer.
            GameData_GARNEREL.Instance.Coin = int.Parse(CoinLabel.text);

            // Sends all six item flags in slot order, 0 through 5.
            Net.Send_StartItem(
                InGameInfo.itemChecker[0], InGameInfo.itemChecker[1],
                InGameInfo.itemChecker[2], InGameInfo.itemChecker[3],
                InGameInfo.itemChecker[4], InGameInfo.itemChecker[5]);
        }
    }

    public bool ItemBuyChecker;

    /// <summary>
    /// Ends the shop step. It refreshes the drill button and item icons from itemChecker, hides the
    /// shop, saves game data, and sets ReadyCheacker so the popup timer in Update can start.
    /// </summary>
    public void gamestart()
    {
        ItemBuyChecker = true;

        DrillButtonOn();

        itemSpriteParse();

        ItemShop.SetActive(false);

         GameData_GARNEREL.Instance.SaveGameData();

        ReadyCheacker = true;
    }
    /// <summary>
    /// When bPause is true it pauses the sounds the current state would be playing: the rising and
    /// shrimp sounds, the fever sound and the drill sound. Otherwise it resumes the same set with
    /// Play.
    /// </summary>
    public void offSound()
    {
        if (InGameInfo.Instance.bPause)
        {
            if (InGameManager.Instance.bFishingUp)
            {
                if (InGameInfo.itemChecker[0])
                {
                    GameObject.Find("EffectSound/Shrimp").GetComponent<AudioSource>().Pause();
                }
                GameObject.Find("EffectSound/FisingupSound").GetComponent<AudioSource>().Pause();
            }
            if (InGameInfo.Instance.bFeverStart)
            {
                GameObject.Find("EffectSound/FeverSound").GetComponent<AudioSource>().Pause();
            }
            if (InGameInfo.Instance.bDrill || InGameInfo.Instance.bSuperDrill)
            {
                GameObject.Find("EffectSound/SuperDrill").GetComponent<AudioSource>().Pause();
            }
        }
        else
        {
            if (InGameManager.Instance.bFishingUp)
            {
                if (InGameInfo.itemChecker[0])
                {
                    GameObject.Find("EffectSound/Shrimp").GetComponent<AudioSource>().Play();
                }
                GameObject.Find("EffectSound/FisingupSound").GetComponent<AudioSource>().Play();
            }
            if (InGameInfo.Instance.bFeverStart)
            {
                GameObject.Find("EffectSound/FeverSound").GetComponent<AudioSource>().Play();
            }
            // && binds tighter than ||, so bDrill alone restarts the drill sound whatever EFFECT
            // is, while bSuperDrill also needs EFFECT.
            if (InGameInfo.Instance.bDrill || InGameInfo.Instance.bSuperDrill && GameData_GARNEREL.Instance.EFFECT)
            {
                GameObject.Find("EffectSound/SuperDrill").GetComponent<AudioSource>().Play();
            }
        }
    }

    public void ShotCoinOBJMake(int Coin)
    {
        ShotCoin = Coin;
        // The pointer position is projected 4.5 units in front of the camera, and the copy is then
        // placed at that x and y with z forced to -1.5.
        Vector3 worldPos =  Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 4.5f));
        GameObject shotcoin = (GameObject)GameObject.Instantiate(ShotCoinOBJ);
        shotcoin.transform.position = new Vector3(worldPos.x, worldPos.y, -1.5f);
    }

    public void FishDieEffect()
    {
        // Uses the same pointer-to-world projection as ShotCoinOBJMake, but places the effect at z
        // -2.5.
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 4.5f));
        GameObject fish = (GameObject)GameObject.Instantiate(Resources.Load("GARNEREL_UI/PF_Ef_fish_dead"));
        fish.transform.position = new Vector3(worldPos.x, worldPos.y, -2.5f);
    }

    public void FishDieEffect2()
    {
        GameObject fish = (GameObject)GameObject.Instantiate(Resources.Load("GARNEREL_UI/PF_Ef_fish_dead"));
        // GameObject.Find returns null when no active object is named Needle, and reading its
        // position then throws.
        GameObject Needle = GameObject.Find("Needle");
        // The effect is placed 1.5 units below the needle and 0.5 lower in z.
        fish.transform.position = new Vector3(Needle.transform.position.x, Needle.transform.position.y - 1.5f, Needle.transform.position.z-0.5f);
    }

    public void FishDieEffect3()
    {
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 4.5f));
        // Same as FishDieEffect, but loads the second death-effect prefab.
        GameObject fish = (GameObject)GameObject.Instantiate(Resources.Load("GARNEREL_UI/PF_Ef_fish_dead2"));
        fish.transform.position = new Vector3(worldPos.x, worldPos.y, -2.5f);
    }

    /// <summary>
    /// Reopens the mission popup. It toggles bPause, refreshes the drill button, and sets the
    /// first-popup flag with a zero timer, so Update runs the 2 s close sequence again.
    /// </summary>
    void infoboxOn()
    {
        InGameInfo.Instance.bPause = !InGameInfo.Instance.bPause;

        DrillButtonOn();

        MissionInfoPopupFirstChecker = true;
        MissionInfoPopupDelayTime = 0f;
        MissionInfoPopup.SetActive(true);
    }

    /// <summary>
    /// Same drill-button check as in Start, run again after items are chosen.
    /// </summary>
    void DrillButtonOn()
    {
        if (InGameInfo.itemChecker[2])
        {
            drillButton.SetActive(true);
            DrillCountSprite.spriteName = "fishkill_3";
        }
        else
        {
            drillButton.SetActive(false);
        }
    }

    /// <summary>
    /// Works only during the dive with charges left. If no drill is running, the count sprite steps
    /// down (3 to fishkill_2, 2 to fishkill_1, 1 to fishkill_0) and nDrill drops by one. bDrill is
    /// then set in every case, so a press while a drill runs spends nothing.
    /// </summary>
    void DrillStart(){
        if (InGameManager.Instance.FishingDownState())
        {
            if (InGameInfo.Instance.nDrill > 0)
            {
                if (!InGameInfo.Instance.bDrill && !InGameInfo.Instance.bSuperDrill)
                {
                    if (InGameInfo.Instance.nDrill == 3)
                    {
                        DrillCountSprite.spriteName = "fishkill_2";
                    }
                    else if (InGameInfo.Instance.nDrill == 2)
                    {
                        DrillCountSprite.spriteName = "fishkill_1";
                    }
                    else if (InGameInfo.Instance.nDrill == 1)
                    {
                        DrillCountSprite.spriteName = "fishkill_0";
                    }
                    InGameInfo.Instance.nDrill--;
                }
                InGameInfo.Instance.bDrill = true;
            }
        }
    }

    /// <summary>
    /// Shown while bFishingDown is set and hidden while bSkying is set.
    /// </summary>
    public GameObject MeterSP;

    public GameObject FeverFrameEffect;

    /// <summary>
    /// Shown at full alpha only while fever runs, and hidden otherwise.
    /// </summary>
    public UISprite FeverGaugeText;

    public UISprite FeverFishEffect;
}
