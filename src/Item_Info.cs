/*
 * Defines shop item records and keeps them in one static list shared by all code.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_Info : MonoBehaviour
{

	public class Item
	{
		public int Idx = 0;
		public string Name = " ";
		public int Pay = 0;
		public string Ui = " ";
		public string Descript = " ";
	}


	public static List<Item> ItemData = new List<Item>();
}
