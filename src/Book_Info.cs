/*
 * Holds eight static lists of book entries that any code can reach without an instance. Each entry
 * pairs a fish Idx with its Catch count, and BookData1 is the list read by the first book list and
 * its rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Book_Info : MonoBehaviour {
	
	public static List<Book> BookData1 = new List<Book>();
	public static List<Book> BookData2 = new List<Book>();
	public static List<Book> BookData3 = new List<Book>();
	public static List<Book> BookData4 = new List<Book>();
	public static List<Book> BookData5 = new List<Book>();
	public static List<Book> BookData6 = new List<Book>();
	public static List<Book> BookData7 = new List<Book>();
	public static List<Book> BookData8 = new List<Book>();
	
	[Serializable]
	public class Book
	{
		public int Idx;
		/// <summary>
		/// A Catch above zero is what makes a book row show the fish as caught.
		/// </summary>
		public int Catch;
	}
}
