/*
 * Start clears TitleManager.Instance.FishlistChecker, and the first Update sends the fish list
 * load request once. Meanwhile a gauge fills with stepped fish icons. When the gauge is full, two
 * seconds have passed and FishlistChecker is true again, it loads Tutorial if
 * GameData_GARNEREL.Instance.GameFirstStart is set, and Main_GARNEREL otherwise.
 */
using UnityEngine;

public class LoadingManager2 : MonoBehaviour {
    public UILabel LoadingInfoLabel;
    public UISprite LoadingIMG;
    string CountSTR;
    public GameObject errorpopup;

    bool errorCheck = true;

    public UISprite[] MiniFish = new UISprite[5];
    public UISprite LoadingGauge1;
    float LoadingDelayTime; 
    /// <summary>
    /// Stays true from Start until the first Update sends the request, so the request goes out once
    /// per scene load.
    /// </summary>
    bool FishDataLoadCheck;
    void Start()
    {
        // Cleared first, so a flag left true from an earlier load can't pass the scene check
        // before this request is answered.
        TitleManager.Instance.FishlistChecker = false;
        FishDataLoadCheck = true;

        LoadingGauge1.fillAmount = 0.0f;

        int LoadingInfoCount = Random.Range(1, 24);
        if (LoadingInfoCount == 17)
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.8f, 1.2F, 1.0f);
        else if (LoadingInfoCount == 18 || LoadingInfoCount == 19)
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.25f, 1.25F, 1.0f);
        else
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.0f, 1.0F, 1.0f);

        LoadingIMG.spriteName = LoadingInfo.LoadingData.Find(item => item.Id == (99000 + LoadingInfoCount).ToString()).Img;
        LoadingInfoLabel.text = LoadingInfo.LoadingData.Find(item => item.Id == (99000 + LoadingInfoCount).ToString()).Title;

        MiniFish[4].alpha = 0.0f;
        MiniFish[3].alpha = 0.0f;
        MiniFish[2].alpha = 0.0f;
        MiniFish[1].alpha = 0.0f;
        MiniFish[0].alpha = 0.0f;
    }
    void Update()
    {
        if (FishDataLoadCheck == true)
        {
            Net.Send_FishListLoad();
            FishDataLoadCheck = false;
        }
   

        // Adds 0.015 per frame, so the gauge is full after about 67 frames, and from then on fish
        // 3 and 4 stay lit.
        LoadingGauge1.fillAmount += .015f;
        if (LoadingGauge1.fillAmount >= 1)
        {
            MiniFish[4].alpha = 1.0f;
            MiniFish[3].alpha = 1.0f;
            MiniFish[2].alpha = 0.0f;
            MiniFish[1].alpha = 0.0f;
            MiniFish[0].alpha = 0.0f;
        }
        else if (LoadingGauge1.fillAmount >= 0.9f)
        {
            MiniFish[4].alpha = 0.0f;
        }
        else if (LoadingGauge1.fillAmount >= 0.75f)
        {
            MiniFish[4].alpha = 1.0f;
            MiniFish[3].alpha = 1.0f;
            MiniFish[2].alpha = 0.0f;
        }
        else if (LoadingGauge1.fillAmount >= 0.55f)
        {
            MiniFish[2].alpha = 1.0f;
            MiniFish[1].alpha = 0.0f;
        }
        else if (LoadingGauge1.fillAmount >= 0.4f)
        {
            MiniFish[1].alpha = 1.0f;
            MiniFish[0].alpha = 0.0f;
        }
        else if (LoadingGauge1.fillAmount >= 0.25f)
        {
            MiniFish[0].alpha = 1.0f;
        }

        LoadingDelayTime += Time.deltaTime;
        if(LoadingDelayTime >= 2 && LoadingGauge1.fillAmount>=1 && TitleManager.Instance.FishlistChecker == true)
        {
            LoadingDelayTime = 0;
            // Read only at the moment of switching, so the choice follows the flag's value then,
            // not its value at Start.
            if(GameData_GARNEREL.Instance.GameFirstStart)
            {
                Application.LoadLevel("Tutorial");
            }
            else
            {
                Application.LoadLevel("Main_GARNEREL");
            }
        }

    }
}
