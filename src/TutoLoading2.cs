/*
 * Runs the same gauge and tip display as TutoLoading, and also exchanges messages through Net and
 * ends the tutorial. Start calls Send_Tuto. Each Update polls ReceiveGamePlayData and sends the
 * fish list whenever tutoSendCheck is true. Once the gauge is full, two seconds have passed and
 * bookSendChecker is true, it saves the game data, clears TutorialChecker and loads Main_GARNEREL.
 */
using UnityEngine;

public class TutoLoading2 : MonoBehaviour
{
    public UILabel LoadingInfoLabel;
    public UISprite LoadingIMG;
    public UISprite LoadingGauge;
    public UISprite[] MiniFish = new UISprite[3];
    string CountSTR = "";
    public GameObject errorsprite;
    public GameObject errorpopup;
    float LoadingDelayTime = 0;
    bool errorCheck = true;
    // Use this for initialization
    void Start()
    {
        int LoadingInfoCount = Random.Range(1, 24);
        LoadingGauge.fillAmount = 0;
        if (LoadingInfoCount == 17)
        {
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.8f, 1.2f, 1f);
        }
        else if (LoadingInfoCount == 18 || LoadingInfoCount == 19)
        {
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1f);
        }
        else
        {
            LoadingIMG.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        LoadingIMG.spriteName = LoadingInfo.LoadingData.Find((LoadingInfo.Loading item) => item.Id == (99000 + LoadingInfoCount).ToString()).Img;
        LoadingInfoLabel.text = LoadingInfo.LoadingData.Find((LoadingInfo.Loading item) => item.Id == (99000 + LoadingInfoCount).ToString()).Title;
        MiniFish[4].alpha = 0;
        MiniFish[3].alpha = 0;
        MiniFish[2].alpha = 0;
        MiniFish[1].alpha = 0;
        MiniFish[0].alpha = 0;
        Net.Send_Tuto();
        // The flag is cleared right after Send_Tuto, so Update sends the fish list only after the
        // flag is set true again.
        GameData_GARNEREL.Instance.tutoSendCheck = false;
    }
    void Update()
    {
        // Incoming data is polled every frame, whatever the gauge progress.
        Net.ReceiveGamePlayData();
        
        LoadingGauge.fillAmount += 0.015f;
        if (LoadingGauge.fillAmount >= 1f)
        {
            MiniFish[4].alpha = 1;
            MiniFish[3].alpha = 1;
            MiniFish[2].alpha = 0;
            MiniFish[1].alpha = 0;
            MiniFish[0].alpha = 0;
        }
        else if (LoadingGauge.fillAmount >= 0.9f)
        {
            MiniFish[4].alpha = 0;
        }
        else if (LoadingGauge.fillAmount >= 0.75f)
        {
            MiniFish[4].alpha = 1;
            MiniFish[3].alpha = 1;
            MiniFish[2].alpha = 0;
        }
        else if (LoadingGauge.fillAmount >= 0.55f)
        {
            MiniFish[2].alpha = 1;
            MiniFish[1].alpha = 0;
        }
        else if (LoadingGauge.fillAmount >= 0.4f)
        {
            MiniFish[1].alpha = 1;
            MiniFish[0].alpha = 0;
        }
        else if (LoadingGauge.fillAmount >= 0.25f)
        {
            MiniFish[0].alpha = 1;
        }
        if (GameData_GARNEREL.Instance.tutoSendCheck)
        {
            Net.Send_FishList();
            // Clearing the flag limits the fish list request to one send each time the flag is
            // raised.
            GameData_GARNEREL.Instance.tutoSendCheck = false;
        }
        LoadingDelayTime += Time.deltaTime;
        // All three conditions must hold at once. If bookSendChecker never becomes true, the full
        // gauge just keeps waiting here.
        if (LoadingDelayTime >= 2f && LoadingGauge.fillAmount >= 1f && InGameUIManager.Instance.bookSendChecker )
        {
            LoadingDelayTime = 0f;
            // The save and the cleared TutorialChecker are in place before Main_GARNEREL is
            // loaded.
            GameData_GARNEREL.Instance.SaveGameData();
            GameData_GARNEREL.Instance.TutorialChecker = false;
            Application.LoadLevel("Main_GARNEREL");
        }
    }
}
