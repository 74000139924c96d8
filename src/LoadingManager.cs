/*
 * Runs a short loading screen. Start picks one of 23 random tip entries, sizes its image, saves
 * the game and hides the five fish icons. Update then fills the gauge each frame and lights the
 * fish in steps as it grows. It switches to the GameBase scene once the gauge is full and at least
 * two seconds have passed.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour {
    public UILabel LoadingInfoLabel;
    public UISprite LoadingIMG;
    string CountSTR;


    public UISprite[] MiniFish = new UISprite[5];
    public UISprite LoadingGauge;
    float LoadingDelayTime;
  void Start()
    {
        // The int overload leaves out the upper bound, so the count is 1 to 23 and the looked-up
        // ids run from 99001 to 99023. Each id must exist in LoadingInfo.LoadingData, because Find
        // returns null when nothing matches and the Img or Title read would then throw.
        int LoadingInfoCount = Random.Range(1, 24);
        if (LoadingInfoCount == 17)
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.8f, 1.2F, 1.0f);
        else if (LoadingInfoCount == 18 || LoadingInfoCount == 19)
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.25f, 1.25F, 1.0f);
        else
            LoadingIMG.gameObject.transform.localScale = new Vector3(1.0f, 1.0F, 1.0f);

         
        LoadingGauge.fillAmount = 0.0f;
        LoadingIMG.spriteName = LoadingInfo.LoadingData.Find(item => item.Id == (99000+ LoadingInfoCount).ToString()).Img;
        LoadingInfoLabel.text = LoadingInfo.LoadingData.Find(item => item.Id == (99000 + LoadingInfoCount).ToString()).Title;



        GameData_GARNEREL.Instance.SaveGameData();
        MiniFish[4].alpha = 0.0f;
        MiniFish[3].alpha = 0.0f;
        MiniFish[2].alpha = 0.0f;
        MiniFish[1].alpha = 0.0f;
        MiniFish[0].alpha = 0.0f;
    }
  void Update()
    {
        // The step is added per frame, not per second, so the gauge reaches 1 after about 67
        // frames whatever the frame rate.
        LoadingGauge.fillAmount += .015f;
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
        else if (LoadingGauge.fillAmount >=0.55f )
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

        // Counted from Start, so the scene changes at the later of two seconds and a full gauge.
        LoadingDelayTime += Time.deltaTime;
        if(LoadingDelayTime >= 2 && LoadingGauge.fillAmount>=1  )
        {
            LoadingDelayTime = 0;
            Application.LoadLevel("GameBase");
        }

    }
}
