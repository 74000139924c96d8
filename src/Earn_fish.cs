using UnityEngine;

public class Earn_fish : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// The sound plays once at start and only when effects are enabled.
		if(GameData_GARNEREL.Instance.EFFECT == true)
		{
			audio.Play();
		}
	}
	

}
