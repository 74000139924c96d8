using UnityEngine;

/// <summary>
/// The round's sound effects (on "EffectSound"): Sounds[n] played when effects are on.
/// </summary>
public class EffectSound : MonoBehaviour
{
	private static EffectSound _instance = null;

	public static EffectSound Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(EffectSound)) as EffectSound;
			return _instance;
		}
	}

	public AudioClip[] Sounds = new AudioClip[8];

	public void Music_play(int num)
	{
		if (GameData_GARNEREL.Instance.EFFECT)
		{
			audio.clip = Sounds[num];
			audio.loop = true;
			audio.Play();
		}
	}

	public void music_play_on_Shot(int num)
	{
		if (GameData_GARNEREL.Instance.EFFECT)
		{
			audio.clip = Sounds[num];
			audio.loop = false;
			audio.Play();
		}
	}
}
