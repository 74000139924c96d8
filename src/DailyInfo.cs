using UnityEngine;
using System.Collections.Generic;

public class DailyInfo : MonoBehaviour
{
	public static List<Daily> DailyData = new List<Daily>();

	/// <summary>
	/// One attendance day; idx is the day number as text.
	/// </summary>
	public class Daily
	{
		public string idx = " ";
		public int coin = 0;
		public string name = " ";
		public string descript = " ";
		public string item = " ";
	}
}
