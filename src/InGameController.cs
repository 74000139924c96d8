/*
 * Turns the first touch into game actions each frame while the game is not paused. A touch before
 * free fishing has started starts the game and fishing. A drag during fishing steers the needle
 * through NeedleManager. In the sky state, with the camera above y 3, touches spawn shot objects
 * at the touch point on a timer. Start reads the equipped gun's type, fire rate and damage. The
 * fields bTouchStart, prePos and fShotTime are shared by the steering and shooting paths and reset
 * when the touch ends.
 */
using UnityEngine;

public class InGameController : MonoBehaviour {
	GameObject	ShotObj;
	/// <summary>
	/// Seconds between repeated shots. Start sets it to Fire / 100, so Fire 50 gives 0.5 s.
	/// </summary>
	float 		fShotSpeed = 1.0f;
	float 		NeedleMoveSpeed = 1.0f;
	float 		fShotTime;
	int 		nShotType;
	bool		bTouchStart;
	Vector2		prePos;

	void Start()
	{
		// The shot prefab is picked by gun type 1 to 4, indexed by GunNum; any other type assigns
		// no prefab.
		if (Gun_Info.GunData[GameData_GARNEREL.Instance.GunNum].Type == 1)
			ShotObj = (GameObject)Resources.Load("Prefab/Gun/ShotCol001");
		else if (Gun_Info.GunData[GameData_GARNEREL.Instance.GunNum].Type == 2)
			ShotObj = (GameObject)Resources.Load("Prefab/Gun/ShotCol002");
		else if (Gun_Info.GunData[GameData_GARNEREL.Instance.GunNum].Type == 3)
			ShotObj = (GameObject)Resources.Load("Prefab/Gun/ShotCol003");
		else if (Gun_Info.GunData[GameData_GARNEREL.Instance.GunNum].Type == 4)
			ShotObj = (GameObject)Resources.Load("Prefab/Gun/ShotCol004");

		if (Gun_Info.GunData.Count != 0)
		{
			// These stats are indexed by InGameInfo.GunEquipNumber, not by the GunNum used for the
			// prefab above.
			nShotType = Gun_Info.GunData[InGameInfo.GunEquipNumber].Type;
			fShotSpeed = Gun_Info.GunData[InGameInfo.GunEquipNumber].Fire / 100.0f;
			InGameInfo.GunDamage = Gun_Info.GunData[InGameInfo.GunEquipNumber].Damage;
			Debug.Log("Gun_Info.GunData.Count" + nShotType);
			Debug.Log(fShotSpeed);
		}
	}

	void Update () 
	{	
		if (InGameInfo.Instance.bPause)
			return ;
        HandTouch();
	}

    void KeyBoard()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
        }


    }

	void Mouse()
	{
		if (Input.GetMouseButton(0))
		{
			GameControl(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

			//  추락 상태
			if (InGameManager.Instance.SkyingState())
			{
				//  바다 수면 위
				if (UnityEngine.Camera.main.transform.position.y > 3.0f)
					GunShotControl(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			bTouchStart = false;
			NeedleManager.Instance.MovePosX = 0.0f;
			fShotTime = 0.0f;
		}
	}
    void HandTouch()
    {
        if (Input.touchCount > 0)
        {
            // Began and Moved both steer and shoot on every such frame. Ended or Canceled clears
            // the drag flag, the needle's turn value and the shot timer, so the next touch starts
            // fresh.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Debug.Log("TouchPhase.Moved");
                GameControl(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

                //  추락 상태
                if (InGameManager.Instance.SkyingState())
                {
                    //  바다 수면 위
                    if (UnityEngine.Camera.main.transform.position.y > 3.0f)
                        GunShotControl(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {               
                bTouchStart = false;
                NeedleManager.Instance.MovePosX = 0.0f;
                fShotTime = 0.0f;
            }
        }
        else
        {
        }
    }

	void GameControl(Vector2 _Vpos)
	{
		//  시작 전
		if (!InGameManager.Instance.GameStartState() && InGameManager.Instance.GetGameState() == GAMESTATE.FreeFishing)
		{
			// A touch that starts the game does not also steer the needle on that frame.
			InGameManager.Instance.GameStart();
			InGameManager.Instance.FishingStart();
		}
		else if (InGameManager.Instance.FishingState())
		{
			//  터치 시작
			if (!bTouchStart)
			{
				// Recording the origin on the first frame gives a zero delta, so the needle does
				// not jump.
				bTouchStart = true;
				prePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}
			if (bTouchStart)
				NeedleMoveControl(_Vpos);
		}
	}

	void NeedleMoveControl(Vector2 Vpos)
	{
		Vector3 vpos = UnityEngine.Camera.main.WorldToScreenPoint(NeedleManager.Instance.VecNeedleTop);

		// The touch x is clamped inside the camera viewport margins, for example width 1000 and
		// rect.x 0.1 give 100 to 900.
		if (Vpos.x < Screen.width * UnityEngine.Camera.main.rect.x)
			Vpos.x = Screen.width * UnityEngine.Camera.main.rect.x;
		else if (Vpos.x > Screen.width - Screen.width * UnityEngine.Camera.main.rect.x)
			Vpos.x = Screen.width - Screen.width * UnityEngine.Camera.main.rect.x;

		//  바늘이 가라앉으면 카메라 이동, 위에서는 멈춘다.
		if (NeedleManager.Instance.Needle.transform.position.y <= 0.0f)
		{
			// Only while the needle has sunk to y 0 or below, its top is shifted by the drag delta
			// in screen space at its own depth. For example, prePos.x 400 and Vpos.x 350 move it
			// 50 px left.
			NeedleManager.Instance.VecNeedleTop = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(vpos.x - (prePos.x - Vpos.x) * NeedleMoveSpeed, vpos.y, vpos.z));
		}

		// This is positive when dragging left and zero after release.
		NeedleManager.Instance.MovePosX = prePos.x - Vpos.x; //	바라볼 각도
		
		//  각도 리미트
		if (NeedleManager.Instance.VecNeedleTop.x < -1.5f)
			NeedleManager.Instance.VecNeedleTop = new Vector3(-1.5f, NeedleManager.Instance.VecNeedleTop.y, NeedleManager.Instance.VecNeedleTop.z);
		else if (NeedleManager.Instance.VecNeedleTop.x > 1.5f)
			NeedleManager.Instance.VecNeedleTop = new Vector3(1.5f,  NeedleManager.Instance.VecNeedleTop.y, NeedleManager.Instance.VecNeedleTop.z);

		//  Move
		prePos = Vpos;
	}
    void GunShotControl(Vector2 _Vpos)
    {
        // This reads as (bTouchStart && time passed) || fShotTime == 0. A fresh touch fires at
        // once, the next frame arms the timer, and later shots fire once fixedTime passes the
        // deadline.
        if (bTouchStart && Time.fixedTime > fShotTime || fShotTime == 0.0f)
        {
            fShotTime = Time.fixedTime;
            bTouchStart = false;

            // The touch point is projected at depth 4.5, then z is replaced by -1.5 below.
            Vector3 _Worldpos = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(_Vpos.x, _Vpos.y, 4.5f));
            GameObject shotObj = (GameObject)Instantiate(ShotObj);
			// Shot width grows with gun type, 0.5, 1 or 1.5, and unknown types use 0.5. The length
			// is always 3.
			switch (nShotType)
			{
				case 1:
					shotObj.transform.localScale = new Vector3(0.5f, 0.5f, 3.0f);
					break;
				case 2:
					shotObj.transform.localScale = new Vector3(1f, 1f, 3.0f);
					break;
				case 3:
					shotObj.transform.localScale = new Vector3(1.5f, 1.5f, 3.0f);
					break;
				default:
					shotObj.transform.localScale = new Vector3(0.5f, 0.5f, 3.0f);
					break;
			}
            shotObj.transform.position = new Vector3(_Worldpos.x, _Worldpos.y, -1.5f);
        }
        else if (bTouchStart == false)
        {
            bTouchStart = true;
            // Arms the next shot fShotSpeed seconds from now.
            fShotTime = Time.fixedTime + fShotSpeed;
        }
    }
}
