using UnityEngine;
using System.Collections.Generic;

public class GiftInfo : MonoBehaviour
{
	public static List<Gift> GiftData = new List<Gift>();

	/// <summary>
	/// A mail's gift; Code matches the mail's item code as text.
	/// </summary>
	public class Gift
	{
		public string Idx = " ";
		public string Code = " ";
		public string CodeName = " ";
		public string CodeNameExplain = " ";
	}
}
