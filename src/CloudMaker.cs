using UnityEngine;

public class CloudMaker : MonoBehaviour {

	public GameObject Cloud;

	private float delayTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {



		// The random speed is computed but not used.
		float randomSpeed = Random.Range(-1.0f, 1.0f);

		delayTime += Time.deltaTime;

		// Adds one cloud under the maker about every second; the timer resets to zero instead of
		// subtracting, so leftover time is lost.
		if(delayTime >1)
		{
			delayTime =0;

		NGUITools.AddChild(gameObject, Cloud);
		}
	}
}
