/*
 * Defines rod records with stats, price and display text, kept in one static list shared by all
 * code.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rod_Info : MonoBehaviour {
	
	public class Rod
	{
		public int Idx = 0;
		public int Level = 0;
		public int Depth = 0;
		public int Range = 0;
		public int Pay = 0;
		public string Needle = " ";
		public string Ui = " ";
		public string Descript = " ";
		public string Descript2 = " ";
	}
	
	
	public static List<Rod> RodData = new List<Rod>();
	
	
	
}
