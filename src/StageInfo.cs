using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stage missions, one a stage: stage N reads MissionData[N-1].
/// </summary>
public class StageInfo : MonoBehaviour
{
	public static List<Mission> MissionData = new List<Mission>();

	/// <summary>
	/// type 1 catches, 5 drill kills and 6 shot kills of the target fish (each target at least once); level names the level table.
	/// </summary>
	public class Mission
	{
		public string level = " ";
		public string name = " ";
		public string descript = " ";
		public int type = 0;
		public string[] target = new string[0];
	}
}
