/*
 * Moves this object with the dive while the game is unpaused: up during bFishingDown and down
 * during bFishingUp. It moves at InGameManager.SeaSetSpeed units a second while a drill runs and
 * at a third of that otherwise, and stays put when paused or in neither state.
 */
using UnityEngine;

public class SeaSetMove : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame

    void Update()
    {
        if (!InGameInfo.Instance.bPause)
        {
            // With a SeaSetSpeed of 9 it moves 9 units a second during a drill and 3 otherwise.
            // bFishingDown is checked first.
            if (InGameInfo.Instance.bDrill || InGameInfo.Instance.bSuperDrill)
            {
                if(InGameManager.Instance.bFishingDown)
                     transform.Translate(Vector3.up * InGameManager.Instance.SeaSetSpeed * Time.deltaTime);
                else if (InGameManager.Instance.bFishingUp)
                    transform.Translate(Vector3.down * InGameManager.Instance.SeaSetSpeed * Time.deltaTime);
            }
            else{
                if(InGameManager.Instance.bFishingDown)
                    transform.Translate(Vector3.up*(InGameManager.Instance.SeaSetSpeed/3f) * Time.deltaTime);
                else if(InGameManager.Instance.bFishingUp)
                    transform.Translate(Vector3.down * (InGameManager.Instance.SeaSetSpeed / 3f) * Time.deltaTime);
            }
        }
    }
}
