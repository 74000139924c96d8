using UnityEngine;

public class ArrowUI_Set : MonoBehaviour {
	
	public UISprite Arrow1;
	public UISprite Arrow2;
	
	// Use this for initialization
	void Start () {
		
		// Characters 5 to 7 of the name are the stage number, for example "012" gives 12.
		if(GameData_GARNEREL.Instance.myMaxStage > int.Parse(transform.name.Substring(5,3)))
		{
			//화살표 색 하얀색으로 변경, 포인트 상 효과
			Arrow1.alpha = 255f;
			Arrow2.alpha = 0f;
		}
		else
		{
			Arrow2.alpha = 255f;
			Arrow1.alpha = 0f;
		}
	}
}
