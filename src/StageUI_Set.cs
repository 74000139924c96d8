/*
 * Sets up one stage marker from the number in characters 5 to 7 of its object name. It picks digit
 * sprites for that number and shows flag, clear or not-clear sprites by comparing it with
 * myMaxStage. When this is the stage just cleared, it rewrites its iTweenPath nodes to run from
 * itself through numbered arrow objects to nextStage. ClearStage and ChangeColor repeat the first
 * two sprite states.
 */
using UnityEngine;

public class StageUI_Set : MonoBehaviour {
	
	public UISprite FlagSprite;
	public UISprite ClearSprite;
	public UISprite NonClearSprite;
	
	public UILabel StageNumLabel;
	
	public GameObject nextStage;
	
	GameObject[] numbers = new GameObject[5];
	
	// Use this for initialization
	void Start () {
		
		for(int i=0;i<5;++i)
		{
			numbers[i] = transform.FindChild("StageNumber/number" + i).gameObject;	
		}
		
		// Three digits fill number0 to number2, two digits use number3 and number4, and one digit
		// goes on number1 alone; e.g. "007" parses to 7, so number1 shows "Stage_7" and the rest
		// are hidden.
		if(int.Parse(transform.name.Substring(5,3)) > 99){
			
			numbers[0].GetComponent<UISprite>().spriteName = "Stage_" + transform.name.Substring(5,1);
			numbers[1].GetComponent<UISprite>().spriteName = "Stage_" + transform.name.Substring(6,1);;
			numbers[2].GetComponent<UISprite>().spriteName = "Stage_" + transform.name.Substring(7,1);
			
			numbers[3].GetComponent<UISprite>().alpha = 0f;
			numbers[4].GetComponent<UISprite>().alpha = 0f;
			
		}else if(int.Parse(transform.name.Substring(5,3)) > 9){
			
			numbers[0].GetComponent<UISprite>().alpha = 0f;
			numbers[1].GetComponent<UISprite>().alpha = 0f;
			numbers[2].GetComponent<UISprite>().alpha = 0f;
			
			numbers[3].GetComponent<UISprite>().spriteName = "Stage_" + transform.name.Substring(6,1);
			numbers[4].GetComponent<UISprite>().spriteName = "Stage_" + transform.name.Substring(7,1);
		}else{
			
			numbers[0].GetComponent<UISprite>().alpha = 0f;
			numbers[1].GetComponent<UISprite>().spriteName = "Stage_" + transform.name.Substring(7,1);
			numbers[2].GetComponent<UISprite>().alpha = 0f;
			numbers[3].GetComponent<UISprite>().alpha = 0f;
			numbers[4].GetComponent<UISprite>().alpha = 0f;
		}
		
		StageNumLabel.text = int.Parse(transform.name.Substring(5,3)).ToString();
		
		if(int.Parse(transform.name.Substring(5,3)) < GameData_GARNEREL.Instance.myMaxStage)
		{
			FlagSprite.alpha = 255f;
			ClearSprite.alpha = 255f;
			NonClearSprite.alpha = 0f;
			
		}
		else if(int.Parse(transform.name.Substring(5,3)) == GameData_GARNEREL.Instance.myMaxStage)
		{
			FlagSprite.alpha = 0f;
			ClearSprite.alpha = 255f;
			NonClearSprite.alpha = 0f;
		}
		else
		{
			FlagSprite.alpha = 0;
			ClearSprite.alpha = 0f;
			NonClearSprite.alpha = 255f;
		}
		
		
		//지나가는 길 설정
		if(GameData_GARNEREL.Instance.StageClearState && 
			GameData_GARNEREL.Instance.playStage == int.Parse(transform.name.Substring(5,3)))
		{
			
			// path 초기화
			iTweenPath.paths.Clear();
			
			// The path is rebuilt only when a later stage exists than this one.
			if(GameData_GARNEREL.Instance.lastStage > int.Parse(transform.name.Substring(5,3)))
			{
				
				transform.GetComponent<iTweenPath>().enabled = true;
				
				// Node 0 is this marker and the last node is nextStage; each node between comes
				// from an object named Arrow plus the three name digits, an underscore and the
				// index, e.g. "Arrow012_2". GameObject.Find returns null when no such object
				// exists, and the loop then throws.
				for(int i=0; i < GetComponent<iTweenPath>().nodeCount; ++i)
				{
					if(i == GetComponent<iTweenPath>().nodeCount-1)
					{
						GetComponent<iTweenPath>().nodes[i] = nextStage.transform.position;
					}
					else if (i == 0)
					{
						GetComponent<iTweenPath>().nodes[i] = transform.position;
					}
					else
					{
						GetComponent<iTweenPath>().nodes[i] = GameObject.Find( "Arrow" + 
							transform.name.Substring(5,3) + "_" + i ).transform.position;
					}
				}
				
				GetComponent<iTweenPath>().enabled = false;
			}
		}
	
	}
	
	void ClearStage()
	{
		FlagSprite.alpha = 255f;
		ClearSprite.alpha = 255f;
		NonClearSprite.alpha = 0f;
		
	}
	
	void ChangeColor()
	{
		FlagSprite.alpha = 0f;
		ClearSprite.alpha = 255f;
		NonClearSprite.alpha = 0f;
	}
}
