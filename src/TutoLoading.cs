/*
 * Drives the tutorial loading screen. Start picks a random tip image and text. Update fills a
 * gauge, steps the MiniFish icons along it and loads TutorialIngame once the gauge is full and at
 * least two seconds have passed.
 */
using UnityEngine;

public class TutoLoading : MonoBehaviour
{
    public UILabel LoadingInfoLabel;
    public UISprite LoadingIMG;
    public UISprite LoadingGauge;
    public UISprite[] MiniFish = new UISprite[3];
    string CountSTR = "";
    float LoadingDelayTime = 0;
    // Use this for initialization
    void Start()
    {
        // With int arguments Random.Range excludes the upper bound, so the tip number is 1 to 23.
        // It maps to LoadingData Id "99001" through "99023", and tips 17 to 19 get a larger image
        // scale.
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
    }
    void Update()
    {
        // At 0.015 per frame the gauge needs 67 frames to reach 1. The branches below show
        // MiniFish 0, 1 and 2 in turn from 0.25, 0.4 and 0.55, each one hiding the one before.
        // They show 3 and 4 from 0.75, hide 4 from 0.9, and show 3 and 4 again when the gauge is
        // full.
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
        LoadingDelayTime += Time.deltaTime;
        if (LoadingDelayTime >= 2f && LoadingGauge.fillAmount >= 1f)
        {
            // Zeroing the timer stops the load call from repeating on the next frames until two
            // more seconds have passed.
            LoadingDelayTime = 0f;
            Application.LoadLevel("TutorialIngame");
        }
    }
}
