/*
 * Initializes GameData_GARNEREL once at start, then loads scene Main_GARNEREL after about one
 * second of frames.
 */
using UnityEngine;

public class initialization : MonoBehaviour 
{
	float DelayTime = 0.0f;
	
	void Start()
	{
		#region 데이터 초기화

		GameData_GARNEREL.Instance.initializationData();		
		
		#endregion
	}
	
	void Update()
	{
		DelayTime += Time.deltaTime;
		
		if(DelayTime >= 1.0f)
		{
			DelayTime = 0f;
			Application.LoadLevel("Main_GARNEREL");
		}
	}
}
