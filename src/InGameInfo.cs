using UnityEngine;

/// <summary>
/// The round's shared state. The static fields carry the lobby's choices into the round; the
/// instance lives on "InGameManager" and starts afresh with each round's scene.
/// </summary>
public class InGameInfo : MonoBehaviour
{
	/// <summary>
	/// Items of the round: 0 shrimp, 1 super1, 2 drill, 3 shield, 4 super2, 5 super3.
	/// </summary>
	public static bool[] itemChecker = new bool[6];
	public static int GunEquipNumber;
	public static int MyRodLevel = 1;
	public static float GunDamage = 1;
	/// <summary>
	/// Fever starts only with the needle deeper than this.
	/// </summary>
	public static float fFeverHeight = 2f;
	/// <summary>
	/// The fever fish appear this far above the camera.
	/// </summary>
	public static float fFeverFishHeight = 1f;

	private static InGameInfo _instance = null;

	public static InGameInfo Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(InGameInfo)) as InGameInfo;
			return _instance;
		}
	}

	public bool bPause;
	public bool bDrill;
	public bool bSuperDrill;
	public int nDrill;
	public int nShield;
	public int nGetCoin;
	public int nShotCombo;
	public bool bComboStart;
	public bool bFeverStart;
	public bool bFeverStartResult;
	public float fFeverTime = 10f;
	public float fFeverWaitTime;
	/// <summary>
	/// Rows of the stage's level table.
	/// </summary>
	public int Deep;
}
