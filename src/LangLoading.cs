/*
 * Shows a timed loading screen with a random tip. Enabling it pauses the BGM if it is on, picks a
 * tip, resets the gauge and saves game data. Update then fills the gauge and lights the fish icons
 * by progress. Once the gauge is full and at least two seconds have passed, it resumes the music
 * and hides itself.
 */
using UnityEngine;

public class LangLoading : MonoBehaviour {

	float delayTime = 0;
	
	public UILabel LoadingInfoLabel = null;
	public UISprite LoadingIMG = null;
	public UISprite LoadingGauge = null;
	public UISprite[] MiniFish = new UISprite[5];


	void OnEnable(){
		if(GameData_GARNEREL.Instance.BGM){
			GameObject.Find ("_UIManager").GetComponent<AudioSource>().Pause();
		}
		// The upper bound is exclusive, so tips 1 to 23 map to LoadingData ids "99001" to "99023";
		// tips 17, 18 and 19 get a larger image scale.
		int LoadingInfoCount = Random.Range(1,24);
		if(LoadingInfoCount == 17){
			LoadingIMG.gameObject.transform.localScale = new Vector3 (1.8f,1.2f,1);
		}else if(LoadingInfoCount == 18 || LoadingInfoCount == 19){
			LoadingIMG.gameObject.transform.localScale = new Vector3 (1.25f,1.25f,1);
		}else{
			LoadingIMG.gameObject.transform.localScale = new Vector3 (1,1,1);
		}
		LoadingGauge.fillAmount = 0;
		LoadingIMG.spriteName = LoadingInfo.LoadingData.Find (item => item.Id == (99000+LoadingInfoCount).ToString()).Img;
		LoadingInfoLabel.text = LoadingInfo.LoadingData.Find (item => item.Id == (99000+LoadingInfoCount).ToString()).Title;
		MiniFish[4].alpha = 0;
		MiniFish[3].alpha = 0;
		MiniFish[2].alpha = 0;
		MiniFish[1].alpha = 0;
		MiniFish[0].alpha = 0;
		GameData_GARNEREL.Instance.SaveGameData ();
	}
	void Update(){
		// Added per frame, not per second, so the gauge fills in about 67 frames whatever the
		// frame rate.
		LoadingGauge.fillAmount += 0.015f;
		if (LoadingGauge.fillAmount >= 1.0f) {
			MiniFish[4].alpha = 1;
			MiniFish[3].alpha = 1;
			MiniFish[2].alpha = 0;
			MiniFish[1].alpha = 0;
			MiniFish[0].alpha = 0;
		}else if(LoadingGauge.fillAmount >= 0.90f){
			MiniFish[4].alpha = 0;
		}else if(LoadingGauge.fillAmount >= 0.75f){
			MiniFish[4].alpha = 1;
			MiniFish[3].alpha = 1;
			MiniFish[2].alpha = 0;
		}else if (LoadingGauge.fillAmount >= 0.55f) {
			MiniFish[2].alpha = 1;
			MiniFish[1].alpha = 0;
		}else if (LoadingGauge.fillAmount >= 0.40f) {
			MiniFish[1].alpha = 1;
			MiniFish[0].alpha = 0;
		}else if (LoadingGauge.fillAmount >= 0.25f) {
			MiniFish[0].alpha = 1;
		}
		delayTime += Time.deltaTime;
		if(delayTime >= 2.0f && LoadingGauge.fillAmount >= 1.0f){
			delayTime = 0;
			if(GameData_GARNEREL.Instance.BGM){
				GameObject.Find ("_UIManager").GetComponent<AudioSource>().Play();
			}
			gameObject.SetActive(false);
		}
	}
}
