/*
 * Holds loading-screen tips as string id, title and sprite name records in one static list, looked
 * up by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingInfo : MonoBehaviour
{

	public class Loading
	{
		public string Id = null;
		public string Title = null;
		public string Img = null;
	}


	public static List<Loading> LoadingData = new List<Loading>();
}
