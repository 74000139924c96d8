/*
 * Maps a camera's downward travel to a scroll bar for a list sized by FishsInfo.FishData, in the
 * same way as the mail list version. Here the rows are measured between the fifth-last and last
 * children. Until Target has 33 children, the bar keeps a fixed size of 0.045 and its value is not
 * updated.
 */
using UnityEngine;

public class ScrollBar_GARNEREL : MonoBehaviour {
	public UIScrollBar verticalScroll;
	public UIPanel Target;
	public Camera viewCam;

	public float ScreenItemNum;

	private Vector2 CamStartPos;

	private Camera mCam;
	int count;


	void OnEnable()
	{
		mCam = viewCam;
		count=FishsInfo.FishData.Count;

		CamStartPos = mCam.transform.position;//카메라의 시작점을 저장
		CamStartPos.y = mCam.transform.position.y - 2.0f/ count /4f;
		UpdateScrollBar();
	}
	
	void Update()
	{
		UpdateScrollBar();
	}

	void UpdateScrollBar()
	{
		if (verticalScroll == null || Target == null)
			return;
		
		int Children= Target.transform.GetChildCount();
		
		if (Children < 33 )//모든 생선을 열었을 경우 33
		{
			verticalScroll.barSize = 0.045f;
			return;
		}

		
		Transform t1, t2;
		// These two children are four positions apart, so itemHeight spans four gaps rather than
		// one.
		t1 = Target.transform.GetChild(Children - 5);
		t2 = Target.transform.GetChild(Children - 1);

		float itemHeight = Mathf.Abs(t2.position.y - t1.position.y)-0.1f;

		float screenHeight = 4f/ mCam.rect.height;

	
		float height = itemHeight * Children - itemHeight * ScreenItemNum;//바를 내릴수 있는 정도, 가장 마지막 버튼의 높이
		float distance;
		
		
		if (CamStartPos.y > 0)
		{
			distance = mCam.transform.position.y - CamStartPos.y;//리스트에서 카메라가 이동한 거리
		}
		else
		{
			distance = mCam.transform.position.y + CamStartPos.y;//리스트에서 카메라가 이동한 거리
		}
		
		// 바 사이즈 조절
		verticalScroll.barSize = 1.0f / (itemHeight * count);
		
		
		if (distance > 0)
		{
			distance = 0;
		}
		// Travel of -1 over a height of 4.5 gives 1 / 4.5 × 2.25 = 0.5.
		verticalScroll.scrollValue = Mathf.Abs(distance) / height * 2.25f;

		if (Children < ScreenItemNum)
		{
			verticalScroll.gameObject.SetActiveRecursively(false);
		}
	}
}
