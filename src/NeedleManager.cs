using UnityEngine;

/// <summary>
/// The needle (on "Needle"): it sinks while diving, follows VecNeedleTop left and right, and rises
/// while reeling up. NeedleObject is the hook that touches the fish.
/// </summary>
public class NeedleManager : MonoBehaviour
{
	private static NeedleManager _instance = null;

	public static NeedleManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(NeedleManager)) as NeedleManager;
			return _instance;
		}
	}

	public GameObject Needle;
	public GameObject NeedleObject;
	public Vector3 VecNeedleTop;
	public float MovePosX;

	public float DownSpeed = 1.5f;
	public float UpSpeed = 2f;
	Vector3 StartPos;

	void Awake()
	{
		Needle = gameObject;
		StartPos = transform.position;
		VecNeedleTop = StartPos;
	}

	void Update()
	{
		if (InGameInfo.Instance.bPause)
			return;

		if (InGameManager.Instance.FishingDownState())
		{
			float speed = DownSpeed;
			if (InGameInfo.Instance.bDrill || InGameInfo.Instance.bSuperDrill)
				speed = DownSpeed * 3f;
			if (InGameManager.Instance.bDrillStop)
				speed = 0f;
			transform.position = new Vector3(VecNeedleTop.x, transform.position.y - speed * Time.deltaTime, transform.position.z);
		}
		else if (InGameManager.Instance.FishingUpState())
		{
			float speed = UpSpeed;
			if (InGameManager.Instance.bUpSpeed)
				speed = UpSpeed * 2f;
			transform.position = new Vector3(VecNeedleTop.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
		}
		VecNeedleTop = new Vector3(VecNeedleTop.x, transform.position.y, transform.position.z);
	}

	/// <summary>
	/// Back to the start of the round.
	/// </summary>
	public void ResetNeedle()
	{
		transform.position = StartPos;
		VecNeedleTop = StartPos;
		MovePosX = 0f;
	}
}
