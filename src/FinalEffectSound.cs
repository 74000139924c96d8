/*
 * Plays the attached audio a quarter second after enabling, if effects are on.
 */
using UnityEngine;

public class FinalEffectSound : MonoBehaviour
{
	
	void OnEnable ()
	{
		if (GameData_GARNEREL.Instance.EFFECT)
		{
			Invoke("EffectSound", 0.25f);
		}
	}

	void EffectSound ()
	{
		audio.Play();
	}

}
