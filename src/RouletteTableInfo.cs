using UnityEngine;
using System.Collections.Generic;

public class RouletteTableInfo : MonoBehaviour
{
	public static List<RouletteTable> RouletteTableData = new List<RouletteTable>();

	/// <summary>
	/// One roulette entry: Rating is its weight in the draw, Reward the coins it gives.
	/// </summary>
	public class RouletteTable
	{
		public string Idx = " ";
		public float Rating = 0;
		public float Reward = 0;
		public string Descript = " ";
	}
}
