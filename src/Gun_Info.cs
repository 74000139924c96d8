/*
 * Holds the gun catalogue in a static list shared by all code; list items use an entry's position
 * in GunData as its gun number.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gun_Info : MonoBehaviour {
	
	public class Gun
	{
		public int id = 0;
		public int Type = 0;
		public int Damage = 0;
		public int Fire = 0;
		public int Pay = 0;
		public int BuyType = 0; //1 == free 2 == buy
		public string Name = " ";
		public string Effect = " ";		
		public string Ui = " ";
		public string Descript = " ";

	}
	
	
	public static List<Gun> GunData = new List<Gun>();

	
}
