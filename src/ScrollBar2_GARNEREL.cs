/*
 * Keeps an NGUI scroll bar in step with a camera that scrolls the mail list. On enable it records
 * a start height 2 / mail count / 4 below the camera. Every frame it measures the row height from
 * Target's last two children, sets the bar size, and turns the camera's downward travel into a
 * scroll value.
 */
using UnityEngine;

public class ScrollBar2_GARNEREL : MonoBehaviour
{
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
		count=MailInfo.MailData.Count;

        CamStartPos = mCam.transform.position;//카메라의 시작점을 저장
        // With 8 mails the offset is 2 / 8 / 4 = 0.0625. A count of 0 makes this a float division
        // by zero.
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

        int Children = Target.transform.GetChildCount();

        // With fewer than two rows no row height can be measured, so the bar is set to fill the
        // track.
        if (Children < 2 )
        {
            verticalScroll.barSize = 1;
            return;
        }

        Transform t1, t2;
        t1 = Target.transform.GetChild(Children - 2);
        t2 = Target.transform.GetChild(Children - 1);

        float itemHeight = Mathf.Abs(t2.position.y - t1.position.y)-0.1f;//마지막 두 셀간의 차이는 셀의 높이
        float screenHeight = 1 / mCam.rect.height;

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
        verticalScroll.barSize = 1.0f / (itemHeight * Children);


        // Travel above the start counts as zero, so the value starts at 0 and grows as the camera
        // moves down. Travel of -1.5 over a height of 3 gives 0.5.
        if (distance > 0)
        {
            distance = 0;
        }
        verticalScroll.scrollValue = Mathf.Abs(distance) / height * 1f;


        // Deactivates the bar and its children once all rows fit on screen; nothing in this class
        // activates it again.
        if (Children < ScreenItemNum)
        {
            verticalScroll.gameObject.SetActiveRecursively(false);
        }
    }
}
