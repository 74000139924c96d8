/*
 * Plays one gunshot clip and then destroys its own object. Awake loads five clips, and Start
 * chooses one by the equipped gun's Type.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundBox : MonoBehaviour {

	AudioClip[] ShotMusic = new AudioClip[5];

	void Awake()
	{
        ShotMusic[0] = (AudioClip)Resources.Load("Sound/gun_Handgun");
		ShotMusic[1] = (AudioClip)Resources.Load("Sound/gun_shotgun");
		ShotMusic[2] = (AudioClip)Resources.Load("Sound/gun_Launcher");
		ShotMusic[3] = (AudioClip)Resources.Load("Sound/gun_bazooka");
		ShotMusic[4] = (AudioClip)Resources.Load("Sound/gun_machinegun");




	}
	void Start () {
	    // Type is 1-based, so Type 1 uses clip 0; a Type outside 1–5 indexes past the array.
	    audio.clip = ShotMusic[Gun_Info.GunData[GameData_GARNEREL.Instance.GunNum].Type-1];
		Debug.Log(GameData_GARNEREL.Instance.EFFECT);
		if(GameData_GARNEREL.Instance.EFFECT)
			audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
	    // If effects are off nothing plays, so the object is destroyed on its first Update.
	    if(!audio.isPlaying){
			Destroy(gameObject);
		}
	}
}
