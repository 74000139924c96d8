/*
 * Shows a signed coin amount as four sprites, a sign followed by up to three digits, each time
 * DrillKill is called, and then fades them. DrillKill zeroes the shared DelayTime and sets every
 * sprite to full alpha. Update then lowers the alpha each frame and forces all four sprites to
 * zero once DelayTime reaches two seconds.
 */
using UnityEngine;

public class DrillKillCoin : MonoBehaviour {

    public UISprite[] numSprite = new UISprite[4];
    public UILabel DrillKillLabel;

    float DelayTime;
	// Use this for initialization
	void Start () {
        // Resets the rotation and hides all four sprites, so nothing is visible until the first
        // DrillKill call.
        transform.eulerAngles = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < 4; i++)
        {
            numSprite[i].alpha = 0;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // 2 s after the last DrillKill the digits are hidden completely.
        DelayTime += Time.deltaTime;
        // The timer keeps cycling after it fires: it is zeroed here and counts up to two seconds
        // again, hiding the sprites each time.
        if(DelayTime >= 2f)
        {
            DelayTime = 0;
            for (int i = 0; i < 4; i++)
            {
                numSprite[i].alpha = 0;
            }
        }else
        {
            for (int i = 0; i < 4; i++)
            {
                numSprite[i].alpha -= 0.03f;
            }
        }
	}

    public void DrillKill(int Coin)
    {
        DelayTime = 0;

        for (int i = 0; i < 4; i++)
        {
            numSprite[i].alpha = 1;
        }
        // Slot 0 always holds the sign. Positive amounts use the drillkill_ sprites; zero and
        // negative amounts go to the red sprites with the absolute value, so 0 shows as a red
        // minus followed by 0.
        if (Coin > 0)
        {
            numSprite[0].spriteName = "drillkill_+";
            // The number of digits decides how many slots are filled. For example, 250 fills slots
            // 1 to 3 with 2, 5 and 0, while 7 fills only slot 1 and hides slots 2 and 3.
            if(Coin > 99)
            {
                numSprite[1].spriteName = "drillkill_" + Coin.ToString().Substring(0, 1);
                numSprite[2].spriteName = "drillkill_" + Coin.ToString().Substring(1, 1);
                numSprite[3].spriteName = "drillkill_" + Coin.ToString().Substring(2, 1);
            }
            else if(Coin > 9)
            {
                numSprite[1].spriteName = "drillkill_" + Coin.ToString().Substring(0, 1);
                numSprite[2].spriteName = "drillkill_" + Coin.ToString().Substring(1, 1);
                numSprite[3].alpha = 0;
            }
            else
            {
                numSprite[1].spriteName = "drillkill_" + Coin.ToString().Substring(0, 1);
                numSprite[2].alpha = 0;
                numSprite[3].alpha = 0;
            }
        }
        else
        {
            numSprite[0].spriteName = "pf_fish_kill_red_-";
            // Abs drops the minus sign so that ToString yields only digits. For example, -45
            // becomes "45", which fills slots 1 and 2 and hides slot 3.
            Coin = System.Math.Abs(Coin);
            if (Coin > 99)
            {
                numSprite[1].spriteName = "pf_fish_kill_red_" + Coin.ToString().Substring(0, 1);
                numSprite[2].spriteName = "pf_fish_kill_red_" + Coin.ToString().Substring(1, 1);
                numSprite[3].spriteName = "pf_fish_kill_red_" + Coin.ToString().Substring(2, 1);
            }
            else if (Coin > 9)
            {
                numSprite[1].spriteName = "pf_fish_kill_red_" + Coin.ToString().Substring(0, 1);
                numSprite[2].spriteName = "pf_fish_kill_red_" + Coin.ToString().Substring(1, 1);
                numSprite[3].alpha = 0;
            }
            else
            {
                numSprite[1].spriteName = "pf_fish_kill_red_" + Coin.ToString().Substring(0, 1);
                numSprite[2].alpha = 0;
                numSprite[3].alpha = 0;
            }
        }
    }
}
