/*
 * Fills a chapter-clear popup's labels from the shared string table. On the yes button it hides
 * itself, first calling the cloud event unless the chapter event is 1.
 */
using UnityEngine;
using STRING = StringInfo_GARNEREL;
using DATA = GameData_GARNEREL;


public class ChapterClearPapupUI_Set : MonoBehaviour
{

	public UILabel ChapterInfo;
public UILabel ChapterInfoTitle;
public UILabel ButtonLabel;

void OnEnable()
{
	ChapterInfoTitle.text = STRING.StringInfoData.Find(item => item.id == 91007).Title;
	ButtonLabel.text = STRING.StringInfoData.Find(item => item.id == 90205).Title;
}

void Start()
{

if(GameData_GARNEREL.Instance.TutorialChecker == true)
{
	ChapterInfo.text = STRING.StringInfoData.Find(item => item.id == 91008).Title;

}
else{
int chapternum = UIManager_GARNEREL.Instance.ChapterEvent -1;
	// Chapter texts sit at consecutive ids from 91008, so chapter event 3 reads id 91010, and the
	// tutorial case reads 91008 like chapter 1.
	ChapterInfo.text = STRING.StringInfoData.Find(item => item.id == 91008+chapternum).Title;
}
}
	void ButtonClick(string name)
	{
		if (name == "ClearYesButton")
		{


			if(UIManager_GARNEREL.Instance.ChapterEvent ==1){
			}else{
			UIManager_GARNEREL.Instance.CloudEvent();
			}


			transform.gameObject.SetActive(false);
	
		}
	}
}
