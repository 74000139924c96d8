/*
 * Shows the shot combo count from InGameInfo as up to three digit sprites. It then fades them each
 * frame and destroys its own GameObject after three seconds. The digits are chosen once in Start;
 * Update only fades them and times out.
 */
using UnityEngine;

public class Combo : MonoBehaviour {
    public UISprite Combo1;
    public UISprite Combo10;
    public UISprite Combo100;
    public UISprite ComboSprite;
    int comboCount;
    float delayTime;
    string comboSTR;
	// Use this for initialization
	void Start () {
        comboCount = InGameInfo.Instance.nShotCombo;
        // The count is padded to three characters so each digit sits at a fixed position. For
        // example, 7 becomes "007", which gives "Combo_7" and hides both higher digits, while 42
        // becomes "042", which gives "Combo_4" and "Combo_2".
        if(comboCount < 10)
        {
            comboSTR = "00" + comboCount; 
            Combo100.alpha = 0;
            Combo10.alpha = 0;
            Combo1.spriteName = "Combo_" + comboSTR.Substring(2, 1);
        }else if(comboCount < 100)
        {
            comboSTR = "0" + comboCount;
            Combo100.alpha = 0;
            Combo10.spriteName = "Combo_" + comboSTR.Substring(1, 1);
            Combo1.spriteName = "Combo_" + comboSTR.Substring(2, 1);
        }else
        {
            comboSTR = "" + comboCount;
            Combo100.spriteName = "Combo_" + comboSTR.Substring(0, 1);
            Combo10.spriteName = "Combo_" + comboSTR.Substring(1, 1);
            Combo1.spriteName = "Combo_" + comboSTR.Substring(2, 1);
        }
	}
	
	// Update is called once per frame
	void Update () {
        delayTime += Time.deltaTime;
        if (delayTime > 3)
        {
            delayTime = 0;
            Destroy(this.transform.gameObject);
        }else
        {
            // Alpha falls by a fixed step per frame rather than per second, so the fade speed
            // depends on the frame rate.
            Combo100.alpha -=0.02f;
            Combo10.alpha -= 0.02f;
            Combo1.alpha -= 0.02f;
            ComboSprite.alpha -= 0.02f;
        }
	}
}
