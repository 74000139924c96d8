/*
 * Start stops the music on UI Root (2D), saves the game, clears
 * InGameUIManager.Instance.bookSendChecker and sends the fish list request. Update polls
 * Net.ReceiveGamePlayData every frame while the gauge fills. The scene changes only when three
 * things hold: the gauge is full, two seconds have passed and bookSendChecker is true again.
 */
using UnityEngine;

/// <summary>
/// Loading screen shown before "Main_GARNEREL". It also waits for the fish list reply from the
/// server.
/// </summary>
public class LoadingManager1 : MonoBehaviour {
    public UILabel LoadingInfoLabel;
    public UISprite LoadingIMG;
    string CountSTR;
    public GameObject errorsprite;
    public GameObject errorpopup;
    public GameObject SkullEffect;
    public GameObject resultEffect;
    public GameObject resultEffect2;
    public GameObject resultEffect3;
    bool errorCheck = true;
    
    public UISprite[] MiniFish = new UISprite[3];
    public UISprite LoadingGauge;
    float LoadingDelayTime;
    void Start()
    {
        // Gives 1 to 23, since the upper bound is left out. Count 17 gets a 1.8 by 1.2 image
        // scale, and 18 or 19 get 1.25.
        int LoadingInfoCount = Random.Range(1, 24);
        LoadingGauge.fillAmount = 0.0f;

        if (LoadingInfoCount == 17)
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.8f, 1.2F, 1.0f);
        else if (LoadingInfoCount == 18 || LoadingInfoCount == 19)
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.25f, 1.25F, 1.0f);
        else
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.0f, 1.0F, 1.0f);

        LoadingIMG.spriteName = LoadingInfo.LoadingData.Find(item => item.Id == (99000 + LoadingInfoCount).ToString()).Img;
        LoadingInfoLabel.text = LoadingInfo.LoadingData.Find(item => item.Id == (99000 + LoadingInfoCount).ToString()).Title;


        SkullEffect.SetActive(false);
        resultEffect.SetActive(false);
        resultEffect2.SetActive(false);
        resultEffect3.SetActive(false);

        MiniFish[4].alpha = 0.0f;
        MiniFish[3].alpha = 0.0f;
        MiniFish[2].alpha = 0.0f;
        MiniFish[1].alpha = 0.0f;
        MiniFish[0].alpha = 0.0f;
        GameObject.Find("UI Root (2D)").GetComponent<AudioSource>().Stop();
        GameData_GARNEREL.Instance.SaveGameData();
        // Cleared before the request goes out, so a true value left from an earlier load can't let
        // the scene change before this request is answered.
        InGameUIManager.Instance.bookSendChecker = false;
        Net.Send_FishList();
    }
 void Update()
    {
    

        // Polled every frame, before the gauge logic, for as long as this screen is up.
        Net.ReceiveGamePlayData();

        LoadingGauge.fillAmount += .015f;
        // The thresholds trace as follows. At 0.25 fish 0 shows, 0.4 swaps it for fish 1, and 0.55
        // swaps to fish 2. At 0.75 fish 3 and 4 show, 0.9 hides fish 4 again, and at 1 fish 3 and
        // 4 stay lit while the rest are hidden.
        if (LoadingGauge.fillAmount >= 1)
        {
            MiniFish[4].alpha = 1.0f;
            MiniFish[3].alpha = 1.0f;
            MiniFish[2].alpha = 0.0f;
            MiniFish[1].alpha = 0.0f;
            MiniFish[0].alpha = 0.0f;
        }
        else if (LoadingGauge.fillAmount >= 0.9f)
        {
            MiniFish[4].alpha = 0.0f;
        }
        else if (LoadingGauge.fillAmount >= 0.75f)
        {
            MiniFish[4].alpha = 1.0f;
            MiniFish[3].alpha = 1.0f;
            MiniFish[2].alpha = 0.0f;
        }
        else if (LoadingGauge.fillAmount >= 0.55f )
        {
            MiniFish[2].alpha = 1.0f;
            MiniFish[1].alpha = 0.0f;
        }
        else if (LoadingGauge.fillAmount >= 0.4f)
        {
            MiniFish[1].alpha = 1.0f;
            MiniFish[0].alpha = 0.0f;
        }
        else if (LoadingGauge.fillAmount >= 0.25f)
        {
            MiniFish[0].alpha = 1.0f;
        }

        LoadingDelayTime += Time.deltaTime;
        // Until bookSendChecker becomes true, the screen stays here with a full gauge.
        if(LoadingDelayTime >= 2 && LoadingGauge.fillAmount>=1 && InGameUIManager.Instance.bookSendChecker )
        {
            LoadingDelayTime = 0;
            Application.LoadLevel("Main_GARNEREL");
        }

    }
}
