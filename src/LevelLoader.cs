/*
 * Reads a comma-separated grid of fish ids from a text resource and spawns one fish prefab for
 * each id of 40001 or more, using the column as x and the row as a descending y. LoadLevel chooses
 * the grid from StageInfo.MissionData by tutorial state or current stage, and stores the row count
 * in InGameInfo.Instance.Deep. LoadFever reads a named grid, flags each fish as a fever fish and
 * places the grid relative to the camera. Both methods create, drain and dispose the shared
 * _reader within one call.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;

public class LevelLoader : MonoBehaviour
{
    protected FileInfo _sourceFile;
    /// <summary>
    /// Holds the grid text while a load runs, and is set back to null once it has been read and
    /// disposed.
    /// </summary>
    protected TextReader _reader;

	// Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadLevelStart()
    {
        // The filePath argument is not read by LoadLevel, which picks its grid from the stage data
        // instead.
        StartCoroutine(LoadLevel(string.Empty));
    }

    public void LoadFeverStart()
    {
        // LevelFever names a text resource under Xml/Level/.
        LoadFever("LevelFever");
    }

    public IEnumerator LoadLevel(string filePath)
    {
        bool bServerDown = false;
        string files = string.Empty;

        if (!bServerDown)
        {
            files = "Xml/Level/";

            // In tutorial mode, TutorialCount 0 or 1 selects MissionData[0] or [1]. Otherwise
            // playStage is one-based, so stage 3 reads MissionData[2].
            if (GameData_GARNEREL.Instance.TutorialChecker)
            {
                if (GameData_GARNEREL.Instance.TutorialCount == 0)
                {
                    TextAsset _txtFile = Resources.Load(files + StageInfo.MissionData[0].level, typeof(TextAsset)) as TextAsset;
                    _reader = new StringReader(_txtFile.text);
                }
                else if (GameData_GARNEREL.Instance.TutorialCount == 1)
                {
                    TextAsset _txtFile = Resources.Load(files + StageInfo.MissionData[1].level, typeof(TextAsset)) as TextAsset;
                    _reader = new StringReader(_txtFile.text);
                }
            }
            else
            {
                TextAsset _txtFile = Resources.Load(files + StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].level, typeof(TextAsset)) as TextAsset;
                _reader = new StringReader(_txtFile.text);
            }
        }
        else
        {
            files = "http://203.0.113.44/game/levels/";
            
            string datetime = string.Empty;
            datetime += System.DateTime.Now.Year;
            datetime += System.DateTime.Now.Month;
            datetime += System.DateTime.Now.Day;
            datetime += System.DateTime.Now.Hour;
            datetime += System.DateTime.Now.Minute;
            datetime += System.DateTime.Now.Second;

            WWW www = new WWW(files + StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].level + ".csv?p=" + datetime);
            yield return www;
            _reader = new StringReader(www.text);
        }
        Debug.Log(GameData_GARNEREL.Instance.playStage);
        Debug.Log(StageInfo.MissionData[GameData_GARNEREL.Instance.playStage - 1].level);

        // Row index of the line being read. After the loop it equals the number of lines read.
        int lineCount = 0;
        string inputData = _reader.ReadLine();
        
        while (inputData != null)
        {
            string[] stringList = inputData.Split(',');

            if (stringList.Length == 0)
                continue;

            for (int i = 0; i < stringList.Length; i++)
            {
                // Null, empty and "0" cells are skipped before Convert.ToInt32 runs. Any other
                // cell must parse as an integer or a FormatException is thrown, and only ids of
                // 40001 or more are spawned. Each spawned id must be a key in FishsInfo.FishDic.
                if (stringList[i] != null && stringList[i] != "0" && stringList[i] != string.Empty && System.Convert.ToInt32(stringList[i]) >= 40001)
                {
                    // The prefab path comes from the fish's mesh name, and its FishManager takes
                    // the id and starting hp from the same entry.
                    GameObject FishObject = (GameObject)Instantiate(Resources.Load("Prefab/Fish/" + FishsInfo.FishDic[stringList[i]].mesh));
                    FishObject.transform.GetComponent<FishManager>().SetFishIndex(stringList[i]);
                    FishObject.transform.GetComponent<FishManager>().FishHp = FishsInfo.FishDic[stringList[i]].hp;

                    // Column 4 is centred at x 0 with half-unit spacing, so column 0 gives -2 and
                    // column 8 gives 2. Row 2 gives y -0.5.
                    float fX = (float)(i - 4) / 2.0f;
                    float fY = (float)-lineCount / 4.0f;
                    
                    FishObject.transform.position = new Vector3(fX, fY, -1.5f);
                    // Parenting each fish to this object makes its position and lifetime follow
                    // the loader.
                    FishObject.transform.parent = transform;
                    
                }
            }
            inputData = _reader.ReadLine();
            
            // Blank lines are counted too, so they leave an empty row in the layout.
            ++lineCount;
        }

        // The depth is the grid's row count, so a ten-line file gives 10.
        InGameInfo.Instance.Deep = lineCount;

                _sourceFile = null;
                _reader.Dispose();
                _reader = null;
    }


    public void LoadFever(string filePath)
    {

        string files = "Xml/Level/";
        TextAsset _txtFile = Resources.Load(files + filePath, typeof(TextAsset)) as TextAsset;
        _reader = new StringReader(_txtFile.text);
        int lineCount = 0;
        string inputData = _reader.ReadLine();

        while (inputData != null)
        {
            string[] stringList = inputData.Split(',');

            if (stringList.Length == 0)
                continue;

            for (int i = 0; i < stringList.Length; i++)
            {
                if (stringList[i] != null && stringList[i] != "0" && stringList[i] != string.Empty && System.Convert.ToInt32(stringList[i]) >= 40001)
                {
                    GameObject FishObject = (GameObject)Instantiate(Resources.Load("Prefab/Fish/" + FishsInfo.FishDic[stringList[i]].mesh));
                    FishObject.transform.GetComponent<FishManager>().SetFishIndex(stringList[i]);
                    FishObject.transform.GetComponent<FishManager>().FishHp = FishsInfo.FishDic[stringList[i]].hp;
                    // Same spawning as LoadLevel, except each fish is marked as a fever fish.
                    FishObject.transform.GetComponent<FishManager>().FeverFish = true;

                    float fX = (float)(i - 4) / 2.0f;
                    // The rows hang below the camera's current y plus fFeverFishHeight. With the
                    // camera at 5 and a height of 2, row 0 sits at 7 and row 4 at 6.
                    float fY = (float)-lineCount / 4.0f + (Camera.main.transform.position.y + InGameInfo.fFeverFishHeight);
                    FishObject.transform.position = new Vector3(fX, fY, -1.5f);
                    FishObject.transform.parent = transform;

                }
            }
            inputData = _reader.ReadLine();

            ++lineCount;
        }

        _sourceFile = null;
        _reader.Dispose();
        _reader = null;
    }
}
