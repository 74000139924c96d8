using UnityEngine;

/// <summary>
/// Game time for the moving scenery and the fish.
/// </summary>
public class TimeManager
{
	private static TimeManager _instance = null;

	public static TimeManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = new TimeManager();
			return _instance;
		}
	}

	public float deltaTime
	{
		get { return Time.deltaTime; }
	}
}
