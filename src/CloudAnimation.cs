/*
 * Drifts a cloud leftward at a random speed that a coroutine re-rolls after each random wait, and
 * wraps it from below x -3 back to x 3.
 */
using UnityEngine;
using System.Collections;

public class CloudAnimation : MonoBehaviour 
{
	private float fMoveSpeed;
	private float fWaitTime;
	
	void Start () 
	{
		StartCoroutine( UpTypeProcess() );
		
		//Set MoveSpped Random
		fWaitTime = Random.Range(10, 100);
		RandomMove();
	}
	
	IEnumerator UpTypeProcess()
	{
		while( true )
		{
			yield return new WaitForSeconds( fWaitTime );
			
			//Random
			RandomMove();
			
			//Wait Time Change
			fWaitTime = Random.Range(10, 100);
		}
	}
	
	void RandomMove()
	{
		float fNum = Random.Range(0, 30);
		// Integer Random.Range excludes its top, so fNum is 0 to 29 and speed 0 to 0.29 units per
		// second; 0 holds the cloud still until the next roll.
		fMoveSpeed = 1.0f * (fNum / 100);
	}

	void Update () 
	{
		float fDelta = TimeManager.Instance.deltaTime;
		
		//구름 이동 -> 화면 밖으로 이동시 화면의 다른 공간에서 부터 나오기 
		transform.position = new Vector3( transform.position.x - fMoveSpeed * fDelta,
										  transform.position.y, transform.position.z);
		
		if( transform.position.x < -3.0f )
		{
			transform.position = new Vector3( 3.0f, transform.position.y, transform.position.z );
		}
		
	}
}
