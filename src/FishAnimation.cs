/*
 * Drives one fish from swimming through hooking, the launch into the sky, hanging, falling and
 * being shot or drilled, as a single state machine held in _moveType. Update handles visibility,
 * resets and swimming, then hands off to SkyFishing for the airborne states, while trigger
 * callbacks move the fish into FISHING (Fishing), remove it (Drill) or damage it (Shot). Every
 * fish shares InGameManager.Instance.nTotalFishingCount: hooking raises it, and parking a dead or
 * fallen fish lowers it. When a parked fish sees it at zero, it ends the sky phase. Fever timing
 * lives in InGameInfo and GameData_GARNEREL and is advanced by every fish's Update.
 */
using UnityEngine;
using System.Collections;

public class FishAnimation : MonoBehaviour
{
    private enum MoveType
    {
        NONE,
        RIGHT_SWIM,
        LEFT_SWIM,
        FISHING,
        JUMPING,
        SHOTJUMPING,
        SKYING,
        SKYINGSTAY,
        SKYINGDOWN,
        WAIT
    }
    private enum LRType
    {
        NONE,
        RIGHT,
        LEFT
    }
    private enum UPType
    {
        NONE,
        UP,
        DOWN
    }

    /// <summary>
    /// Position and Euler rotation of the needle slot this fish is held at while FISHING, read
    /// again every frame because the needle moves.
    /// </summary>
    private Vector3 vFishingPos;
    private Vector3 vFishingRot;

    private MoveType _moveType;
    private LRType _lrType;
    private UPType _upType;
    /// <summary>
    /// Vertical drift mode, rerolled every five seconds by UpTypeProcess and applied only while
    /// swimming.
    /// </summary>
    private float fUpTime;
    private float fMoveSpeed;
    /// <summary>
    /// Spawn pose from Start, restored whenever the game is not in its started state.
    /// </summary>
    private Vector3 vBackPos;
    private Quaternion qBackRot;
    private Hashtable Shakeht;
    private GameObject BlackObj;
    private GameObject BlackObj2;
    /// <summary>
    /// Set to 4 and not read by any of this code.
    /// </summary>
    private int nBlood = 4;
    private Transform FishTex;
    /// <summary>
    /// Makes the hide-on-hook check in Fishing run only once per fish.
    /// </summary>
    private bool TexCheck;
    /// <summary>
    /// Set when the texture was hidden on hooking, so the texture is shown again once the fish
    /// breaks the surface and starts jumping.
    /// </summary>
    private bool hidecheck;
    /// <summary>
    /// Keeps a shot kill from lowering the shared fishing count twice. It is cleared again each
    /// swimming frame.
    /// </summary>
    public bool DieChecker; 
    /// <summary>
    /// Set when a shield absorbed the hook, so the magnet item stops pulling this fish until the
    /// next game reset.
    /// </summary>
    private bool ShieldCheck;

    /// <summary>
    /// Needle slot index 0 to 4, chosen in Fishing from the order in which this fish was hooked.
    /// </summary>
    private int myType;
    private float FirstRotZ;
    /// <summary>
    /// Half-width of the swimming lane: the fish turns around once it passes x = +2 or -2.
    /// </summary>
    private float fSidePosX = 2.0f;
    private float fJumpPosX;
    private float fJumpSpeed = 7.0f;
    private float fJumpPosY = 1.0f;
    /// <summary>
    /// Random multiplier from -2 to 1, so with fRotationSpeed 200 the fish spins at -400, -200, 0
    /// or 200 degrees per second while in the air.
    /// </summary>
    private int nRotationType;
    private float fRotationSpeed = 200.0f;
    private float fStayTime;
    private float fDownSpeed = 2.0f;
    private float fLSpeed;
    private void Start()
    {
        // Darkening overlays spawned by BlackWall; loaded once per fish so the loads are not
        // repeated on every hit.
        BlackObj = (GameObject)Resources.Load("Prefab/etc/BlackWall");
        BlackObj2 = (GameObject)Resources.Load("Prefab/etc/BlackWall2");
        
        _moveType = MoveType.RIGHT_SWIM;
        vBackPos = transform.position;
        qBackRot = transform.rotation;
        // iTween shake settings used by Shot: 0.01 units on each axis for 0.2 seconds.
        Shakeht = new Hashtable();
        Shakeht.Add("x", 0.01f);
        Shakeht.Add("y", 0.01f);        
        Shakeht.Add("time", 0.2f);
        _upType = UPType.NONE;
        StartCoroutine(UpTypeProcess());    

        // The visible model is the child named by the first 18 characters of this object's name,
        // so the name must be at least that long. It starts hidden and Update shows it near the
        // camera.
        FishTex = transform.FindChild(this.name.Substring(0, 18));
        FishTex.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs for the fish's whole life. Every 5 seconds it rolls 0 to 99: below 40 gives NONE (40%),
    /// 40 to 69 gives UP (30%), 70 to 99 gives DOWN (30%).
    /// </summary>
    private IEnumerator UpTypeProcess()
    {
        while (true)
        {
            yield return new WaitForSeconds(5.0f);
            int r = Random.Range(0, 100);
            if (0 <= r && r < 40)
            {
                _upType = UPType.NONE;            
            }
            else if (40 <= r && r < 70)
            {
                _upType = UPType.UP;
            }
            else if (70 <= r && r < 100)
            {
                _upType = UPType.DOWN;
            }

            // Caps rising: a fish already above y = -2 that rolled UP holds its depth instead, so
            // swimmers never drift up to the surface by themselves.
            if (transform.position.y > -2 && _upType == UPType.UP)
            {
                _upType = UPType.NONE;
            }
        }
    }

    private void Update()
    {
        // Shows the model only within 3 units above or below the camera, for example camera y -10
        // shows fish between -13 and -7. FISHING is excluded because Fishing and the jump decide
        // visibility for hooked fish.
        if (_moveType != MoveType.FISHING && (Camera.main.transform.position.y - 3 < transform.position.y) && (Camera.main.transform.position.y + 3 > transform.position.y))
        {
            if (!FishTex.gameObject.activeSelf)
            {
                FishTex.gameObject.SetActive(true);
            }
        }
        else if (_moveType != MoveType.FISHING && FishTex.gameObject.activeSelf)
        {
            FishTex.gameObject.SetActive(false);
        }
        // Pause stops everything after this point, including movement and fever timing, but
        // visibility above is still updated.
        if (InGameInfo.Instance.bPause) return;
        float deltaTime = TimeManager.Instance.deltaTime;
        FeverProcess();
        // While the game has not started, the fish is put back to its spawn pose, HP and swim
        // state every frame, and the shared count is zeroed.
        if (InGameManager.Instance.GameStartState() == false)
        {
            transform.GetComponent<FishManager>().ReHp();
            transform.position = vBackPos;
            transform.rotation = qBackRot;
            _moveType = MoveType.RIGHT_SWIM;
            ShieldCheck = false;
            InGameManager.Instance.nTotalFishingCount = 0;
        }
        // FishSpeed is stored in tenths, so a speed of 15 moves 1.5 units per second both sideways
        // and vertically.
        fMoveSpeed = transform.GetComponent<FishManager>().FishSpeed / 10.0f;

        if (_moveType == MoveType.RIGHT_SWIM || _moveType == MoveType.LEFT_SWIM)
        {
            // Re-arms the one-time kill guard for a fish that is swimming again.
            DieChecker = false;

            // itemChecker[0] turns on the pull toward the hook. Inside 1.3 units the fish is
            // lerped toward the needle, and inside 0.7 units it is hooked straight away, without
            // waiting for a trigger contact. A fish the shield has kept off is not pulled again.
            if (InGameManager.Instance.FishingUpState() && InGameInfo.itemChecker[0] && !ShieldCheck)
            {
                float dist = Vector3.Distance(transform.position, NeedleManager.Instance.NeedleObject.transform.position);
                if (dist < 1.3f)
                {
                    // Faces the fish toward the needle by its x side. At equal x the direction is
                    // left unchanged.
                    if (transform.position.x < NeedleManager.Instance.NeedleObject.transform.position.x)
                    {
                        _moveType = MoveType.LEFT_SWIM;
                    }
                    else if (transform.position.x > NeedleManager.Instance.NeedleObject.transform.position.x)
                    {
                        _moveType = MoveType.RIGHT_SWIM;
                    }
                    transform.position = Vector3.Lerp(transform.position, NeedleManager.Instance.NeedleObject.transform.GetComponent<BoxCollider>().gameObject.transform.position, 7 * deltaTime);
                }
                if (dist < 0.7f)
                {
                    Debug.Log("Fishing : " + dist);
                    Fishing();
                    return;
                }       
            }
            // Lane bounce: crossing the side limit flips the direction and turns the model 180
            // degrees about Y so it faces the new way.
            if (transform.position.x > fSidePosX && _moveType == MoveType.RIGHT_SWIM)
            {
                _moveType = MoveType.LEFT_SWIM;
                transform.Rotate(new Vector3(0, 180, 0));
            }
            if (transform.position.x < -fSidePosX && _moveType == MoveType.LEFT_SWIM)
            {
                _moveType = MoveType.RIGHT_SWIM;
                transform.Rotate(new Vector3(0, 180, 0));
            }

            if (_moveType == MoveType.RIGHT_SWIM)
            {
                transform.position = new Vector3(transform.position.x + fMoveSpeed * deltaTime, transform.position.y, transform.position.z);
            }
            else if (_moveType == MoveType.LEFT_SWIM)
            {
                transform.position = new Vector3(transform.position.x - fMoveSpeed * deltaTime, transform.position.y, transform.position.z);
            }          
           
            if (_upType == UPType.UP)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + fMoveSpeed * deltaTime, transform.position.z);
            }
            if (_upType == UPType.DOWN)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - fMoveSpeed * deltaTime, transform.position.z);
            }
        }
        
        if (_moveType == MoveType.FISHING)
        {
            if (myType == 0)
            {
                // Each hooked fish sits in its own named slot on the needle (FishingPos to
                // FishingPos4), so up to five fish can hang there side by side.
                vFishingPos = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos").position;
                vFishingRot = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos").eulerAngles;
            }
            else if(myType == 1)
            {
                vFishingPos = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos1").position;
                vFishingRot = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos1").eulerAngles;
            }
            else if(myType == 2)
            {
                vFishingPos = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos2").position;
                vFishingRot = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos2").eulerAngles;
            }
            else if(myType == 3)
            {
                vFishingPos = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos3").position;
                vFishingRot = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos3").eulerAngles;
            }
            else if(myType == 4)
            {
                vFishingPos = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos4").position;
                vFishingRot = NeedleManager.Instance.NeedleObject.transform.FindChild("FishingPos4").eulerAngles;
            }
            
            // Held 0.2 units below the slot, with its collider off so no more needle or shot
            // triggers fire while it is being reeled up.
            transform.position = new Vector3(vFishingPos.x, vFishingPos.y - 0.2f, vFishingPos.z);
            transform.GetComponent<BoxCollider>().enabled = false;
            transform.eulerAngles = vFishingRot;
        }

        // Reaching the surface at y = 0 ends the reel-up: JUMPING is turned into a launch by
        // SkyFishing later in this same frame.
        if (transform.position.y >= 0.0f && _moveType == MoveType.FISHING)
        {
            _moveType = MoveType.JUMPING;
            if (hidecheck)
            {
                FishTex.gameObject.SetActive(true);
            }
        }

        SkyFishing(deltaTime);
    }

    /// <summary>
    /// Airborne state machine. JUMPING and SHOTJUMPING each set up a flight in one frame and switch
    /// to SKYING. SKYING rises to y 17, SKYINGSTAY hangs for a timed pause, and SKYINGDOWN falls
    /// until y 9, where the fish is parked off-screen in NONE.
    /// </summary>
    private void SkyFishing(float deltaTime)
    {
        

        if (_moveType == MoveType.JUMPING)
        {
            _moveType = MoveType.SKYING;
            // Launch parameters: x from -1.25 to 1.25, rise 6 to 9 and fall 3 to 5 units per
            // second, sideways drift 1 to 3 units per second. The fish is placed at that x at
            // height fJumpPosY and z -1.5.
            fJumpPosX = Random.Range(-10f, 10f) / 8.0f;
            nRotationType = Random.Range(-2, 2);
            fJumpSpeed = Random.Range(60f, 90f) / 10.0f;
            fDownSpeed = Random.Range(30f, 50f) / 10.0f;
            // The integer range 0 to 1 gives NONE (straight up) or RIGHT. LEFT is reached only by
            // bouncing off x = 1.5.
            _lrType = (LRType)Random.Range(0, 2);
            fLSpeed = Random.Range(10f, 30f) / 10.0f;
            transform.position = new Vector3(fJumpPosX, fJumpPosY, -1.5f);
        }
        else if (_moveType == MoveType.SHOTJUMPING)
        {
            _moveType = MoveType.SKYING;
            nRotationType = Random.Range(-2, 2);
            // A shot falling fish is relaunched with a rise speed that falls as weight grows,
            // using float division: weight 50 gives 5 * 2 = 10 units per second, weight 200 gives
            // 2.5.
            fJumpSpeed = 5 * (100 / transform.GetComponent<FishManager>().weight);
            fDownSpeed = Random.Range(10f, 50f) / 10.0f;
            _lrType = (LRType)Random.Range(0, 2);
            fLSpeed = Random.Range(1f, 30f) / 10.0f;
        }
        else if (_moveType == MoveType.SKYING)
        {
            transform.Rotate(Vector3.forward * fRotationSpeed * nRotationType * deltaTime);
            if (_lrType == LRType.LEFT)
            {
                transform.position = new Vector3(transform.position.x - fLSpeed * deltaTime, transform.position.y + fJumpSpeed * deltaTime, -1.5f);
                // Sideways drift bounces between x -1.5 and 1.5, keeping airborne fish over the
                // play area.
                if (transform.position.x < -1.5f)
                {
                    _lrType = LRType.RIGHT;
                }
            }
            else if (_lrType == LRType.RIGHT)
            {
                transform.position = new Vector3(transform.position.x + fLSpeed * deltaTime, transform.position.y + fJumpSpeed * deltaTime, -1.5f);
                if (transform.position.x > 1.5f)
                {
                    _lrType = LRType.LEFT;
                }
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + fJumpSpeed * deltaTime, -1.5f);
            }
            if (transform.position.y > 17.0f)
            {                
                // The upper bound of the hang time grows with the number of fish hooked this cast.
                // Random.Range over ints excludes the bound, so under 15 fish the hang lasts 1 to
                // 5 seconds, and from 1000 fish on it lasts 1 to 3 seconds.
                int rand;
                if (InGameManager.Instance.nTotalFishingCount < 15)
                {
                    rand = 6;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 25)
                {
                    rand = 8;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 50)
                {
                    rand = 16;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 100)
                {
                    rand = 19;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 200)
                {
                    rand = 22;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 300)
                {
                    rand = 25;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 400)
                {
                    rand = 30;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 500)
                {
                    rand = 35;
                }
                else if (InGameManager.Instance.nTotalFishingCount < 1000)
                {
                    rand = 50;
                }
                else
                {
                    rand = 4;
                }
                
                // The deadline is in Time.fixedTime seconds, the same clock checked in SKYINGSTAY.
                fStayTime = Time.fixedTime + Random.Range(1, rand);
                _moveType = MoveType.SKYINGSTAY;
            }
        }
        else if (_moveType == MoveType.SKYINGSTAY)
        {
            transform.Rotate(Vector3.forward * fRotationSpeed * nRotationType * deltaTime);
            if (Time.fixedTime > fStayTime)
            {
                _moveType = MoveType.SKYINGDOWN;
            }
            // With five or fewer fish in the air there is no hang at all: the fish starts falling
            // on its first stay frame.
            if (InGameManager.Instance.nTotalFishingCount <= 5)
            {
                fStayTime = Time.fixedTime;
                _moveType = MoveType.SKYINGDOWN;
            }
        }
        else if (_moveType == MoveType.SKYINGDOWN)
        {
            // The collider comes back on only while falling, so shots can hit the fish only during
            // its descent.
            transform.GetComponent<BoxCollider>().enabled = true;
            transform.Rotate(Vector3.forward * fRotationSpeed * nRotationType * deltaTime);
            if (_lrType == LRType.LEFT)
            {
                transform.position = new Vector3(transform.position.x - fLSpeed * deltaTime, transform.position.y - fDownSpeed * deltaTime, -1.5f);
                if (transform.position.x < -1.5)
                {
                    _lrType = LRType.RIGHT;
                }
            }
            else if (_lrType == LRType.RIGHT)
            {
                transform.position = new Vector3(transform.position.x + fLSpeed * deltaTime, transform.position.y - fDownSpeed * deltaTime, -1.5f);
                if (transform.position.x > 1.5)
                {
                    _lrType = LRType.LEFT;
                }
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - fDownSpeed * deltaTime, -1.5f);
            }
            // Below y 9 the fish counts as missed: it is parked at (1000, 1000) and removed from
            // the shared count.
            if (transform.position.y < 9.0f)
            {
                _moveType = MoveType.NONE;
                InGameManager.Instance.nTotalFishingCount--;
                transform.position = new Vector3(1000, 1000, 0);
            }
          
        }

        else if (_moveType == MoveType.NONE)
        {
            // Each parked fish checks this every frame, so the first one to see the count reach 0
            // or less clamps it to 0 and ends the sky phase. Later calls repeat SkyingEnd while
            // the count stays at 0.
            if (InGameManager.Instance.nTotalFishingCount <= 0)
            {
                InGameManager.Instance.nTotalFishingCount = 0;
                InGameManager.Instance.SkyingEnd();
            }
        }
    }

    private void OnTriggerEnter(Collider coll)
    {
        // Needle contact only counts while the line is moving, and only for fish that are still
        // swimming.
        if (InGameManager.Instance.FishingUpState() || InGameManager.Instance.FishingDownState())
        {
            if (coll.tag == "NeedleCol" && (_moveType == MoveType.RIGHT_SWIM || _moveType == MoveType.LEFT_SWIM))
            {
                // While drilling down, a fish that answers DrillStop sets the manager's stop flag
                // and survives. Any other fish is destroyed by Drill. OnTriggerExit clears the
                // flag again.
                if (InGameManager.Instance.FishingDownState() && (InGameInfo.Instance.bDrill || InGameInfo.Instance.bSuperDrill))
                {
                    InGameManager.Instance.bDrillStop = transform.GetComponent<FishManager>().DrillStop();
                    if (InGameManager.Instance.bDrillStop)
                    {
                        return;
                    }
                    Drill();
                }
                else
                {
                    GameObject go = (GameObject)Instantiate(Resources.Load("GARNEREL_UI/Earn_fish"));
                    go.transform.position = transform.position;


                    Fishing();
                }
            }
        }
            
        // Shot hits are handled in every game state. The collider is only enabled when the fish is
        // not on the hook.
        if (coll.tag == "ShotCol")
        {
            Shot();
            return;
        }
    }

    private void OnTriggerExit()
    {
        InGameManager.Instance.bDrillStop = false;
    }

    /// <summary>
    /// Hooks the fish. The rest of this method runs only if no shield absorbs the bite. It raises
    /// the shared count and uses the new count to pick the needle slot and starting tilt.
    /// </summary>
    private void Fishing()
    {


        if(TexCheck == false)
        {
            
            // With more than five fish already hooked the model is hidden while reeling, and
            // hidecheck makes it reappear at the surface.
            if(InGameManager.Instance.nTotalFishingCount > 5)
            {
                FishTex.gameObject.SetActive(false);
                hidecheck = true;
            }
            TexCheck = true;
        }
        
        // Shield item: each shield absorbs one bite outside drill mode. The fish stays free and
        // ShieldCheck keeps the magnet from pulling it again.
        if (InGameInfo.itemChecker[3] && InGameInfo.Instance.bDrill == false && InGameInfo.Instance.nShield > 0)
        {
            if (GameData_GARNEREL.Instance.EFFECT)
            {
                EffectSound.Instance.music_play_on_Shot(2);
            }
            InGameInfo.Instance.nShield--;
            ShieldCheck = true;
            return;
        }
        // The first hooked fish that gives a non-zero up-speed time sets it for the whole cast.
        // Later fish do not overwrite it while it is non-zero.
        if (InGameManager.Instance.UpSpeedTime == 0.0f)
        {
            InGameManager.Instance.UpSpeedTime = transform.GetComponent<FishManager>().GetUpSpeedTime();
        }

        if (InGameManager.Instance.UpSpeedTime > 0 && InGameManager.Instance.bUpSpeed == false && InGameManager.Instance.bUpSpeedStart == false)
        {
            InGameManager.Instance.bUpSpeed = true;
        }

        FeverCount();

        transform.GetComponent<FishManager>().SetFishing();
        transform.GetComponent<FishManager>().BackUpHp();
        transform.GetComponent<FishManager>().AddFishingBook();
        InGameManager.Instance.nTotalFishingCount++;
        InGameManager.Instance.FishingUpStart();
        _moveType = MoveType.FISHING;
        // Hook order picks the slot: fish 1 goes to slot 0 with a 90 degree turn, fish 2 to 5 go
        // to slots 1 to 4 at fixed angles of 110, 70, 130 and 50 degrees, and every later fish
        // shares slot 0.
        if (InGameManager.Instance.nTotalFishingCount == 1)
        {
            myType = 0;
            transform.Rotate(0, 0, 90);
            if (GameData_GARNEREL.Instance.TutorialChecker)
            {
                GameObject.Find("_IngameTutorialManager").SendMessage("TutoFirstFishing");
            }
        }
        else if (InGameManager.Instance.nTotalFishingCount == 2)
        {
            myType = 1;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 110));
        }
        else if (InGameManager.Instance.nTotalFishingCount == 3)
        {
            myType = 2;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 70));
        }
        else if (InGameManager.Instance.nTotalFishingCount == 4)
        {
            myType = 3;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 130));
        }
        else if (InGameManager.Instance.nTotalFishingCount == 5)
        {
            myType = 4;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 50));
        }
        else
        {
            myType = 0;
            transform.Rotate(0, 0, 90);
        }
        
        // Transform.rotation is a quaternion, so this stores its z component, not an angle in
        // degrees.
        FirstRotZ = transform.rotation.z;
    }
    
    /// <summary>
    /// Counts each catch made outside fever toward the fever threshold. Fever starts only when the
    /// count has reached 1000, the line is being pulled up and the needle is deeper than
    /// fFeverHeight.
    /// </summary>
    private void FeverCount()
    {
        if (InGameInfo.Instance.bFeverStart == false)       //피버가 아닌 경우
        {
            GameData_GARNEREL.Instance.FeverCount++;           //피버 마릿수 증가         
        }

        if (GameData_GARNEREL.Instance.FeverCount >= 1000
            && InGameInfo.Instance.bFeverStart == false && InGameManager.Instance.FishingUpState())
        {
            if (NeedleManager.Instance.NeedleObject.transform.position.y < -InGameInfo.fFeverHeight)
            {
                Debug.Log("FEVER_START------------------");
                //피버 시간 초기화
                InGameInfo.Instance.fFeverWaitTime = Time.fixedTime + InGameInfo.Instance.fFeverTime;
                //피버 진행 중
                InGameInfo.Instance.bFeverStart = true;
                //피버 시작 연출
                InGameInfo.Instance.bFeverStartResult = true;
                // Fever lasts fFeverTime seconds from now on the fixedTime clock, and FeverProcess
                // ends it.
                GameObject.Find("Fish").GetComponent<LevelLoader>().LoadFeverStart();
            }                
        }
    }

    /// <summary>
    /// Every fish runs this each Update, so whichever fish first sees the deadline pass ends fever
    /// and resets the catch count to zero.
    /// </summary>
    private void FeverProcess()
    {
        if (InGameInfo.Instance.bFeverStart == true)
        {
            if (Time.fixedTime > InGameInfo.Instance.fFeverWaitTime)
            {
                Debug.Log("FEVER_END------------------");
                InGameInfo.Instance.fFeverWaitTime = 0;
                InGameInfo.Instance.bFeverStart = false;

                //피버 마릿수 초기화
                GameData_GARNEREL.Instance.FeverCount = 0;
            }
        }
    }

    /// <summary>
    /// Handles a shot hit: it shakes the camera and UI, may darken the screen and pays the per-hit
    /// coin, then applies gun damage. Damage and the kill check run in the same call, so one hit
    /// can both damage and kill.
    /// </summary>
    private void Shot()
    {
        iTween.ShakePosition(Camera.main.gameObject, Shakeht);
        iTween.ShakePosition(GameObject.Find("UI Root (2D)/Camera/Anchor/InGameUI"), Shakeht);       
        GameObject.Find("UI Root (2D)").SendMessage("FishDieEffect3");
        BlackWall();
        if (transform.GetComponent<FishManager>().ShotCoin())
        {
            transform.GetComponent<FishManager>().GetShotCoin();
        }
        if (transform.GetComponent<FishManager>().FishHp > 0)
        {
            transform.GetComponent<FishManager>().FishHp = transform.GetComponent<FishManager>().FishHp - (int)InGameInfo.GunDamage;
            _lrType = (LRType)Random.Range(0, 2);
            // The integer range gives -1 or 0, so a shot fish either spins backward or stops
            // spinning.
            nRotationType = Random.Range(-1, 1);
            

            // A falling fish that survives is knocked back up. SHOTJUMPING relaunches it using its
            // weight.
            if (_moveType == MoveType.SKYINGDOWN)
            {
                _moveType = MoveType.SHOTJUMPING;
            }
        }
        // On a kill the fish is parked off-screen, its HP is restored from the backup for the next
        // cast, and the kill coin and shot combo are added.
        if (transform.GetComponent<FishManager>().FishHp <= 0)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("GARNEREL_UI/PF_Ef_fish_dead"));
            go.transform.position = transform.position;
            transform.position = new Vector3(1000, 1000, 0);
            _moveType = MoveType.NONE;
            //콤보 때문에 중복 적용되지 않게..
            if(DieChecker == false)
            {
                DieChecker = true;
                InGameManager.Instance.nTotalFishingCount--;
            }
            
            transform.GetComponent<FishManager>().SetShotKill();
            transform.GetComponent<FishManager>().ReHp();
            transform.GetComponent<FishManager>().GetCoin();
            InGameInfo.Instance.nShotCombo++;
            InGameInfo.Instance.bComboStart = false;
        }
    }

    /// <summary>
    /// Drill kill: it counts the catch for missions and fever, pays the final coin and parks the
    /// fish at (1000, 1000) without touching the shared fishing count.
    /// </summary>
    private void Drill()
    {
        BlackWall();

        transform.GetComponent<FishManager>().SetFishing();
        transform.GetComponent<FishManager>().SetDrill();
        if (InGameInfo.Instance.bFeverStart == false)
        {
            GameData_GARNEREL.Instance.FeverCount++;
        }         
            transform.GetComponent<FishManager>().GetCoin();

            transform.position = new Vector3(1000, 1000, 0);         
    }

    /// <summary>
    /// Darkening overlay for fish types that have one: type 1 spawns the small wall at half scale,
    /// type 2 the large one at full scale, in front of the scene at z -3 near the camera.
    /// </summary>
    private void BlackWall()
    {
        int nBlackWall = transform.GetComponent<FishManager>().GetShotBlackWallType();
        // The integer range -10 to 9 gives a horizontal jitter from -1.0 to 0.9 units around the
        // camera.
        float rand = Random.Range(-10, 10) / 10.0f;
        if (nBlackWall == 1)
        {
            GameObject go = (GameObject)Instantiate(BlackObj);
            go.transform.position = new Vector3(Camera.main.transform.position.x + rand, Camera.main.transform.position.y, -3);
            go.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
        }
        else if (nBlackWall == 2)
        {
            GameObject go = (GameObject)Instantiate(BlackObj2);
            go.transform.position = new Vector3(Camera.main.transform.position.x + rand, Camera.main.transform.position.y, -3);
            go.transform.localScale = new Vector3(1,1,0);
        }
    }
}
