/*
 * A static list of coin-shop entries shared by the shop screens, each giving a cash price and coin
 * amount, looked up by position or by Idx.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinShopInfo : MonoBehaviour {
	
	public static List<CoinShop> CoinShopData = new List<CoinShop>();
	
	public class CoinShop
	{
		public string Idx;
		public string Name;
		public int Cash;
		public int Coin;
		public string Des;
		public string Show;
	}
}
