/*
 * Holds one static, shared list of id-keyed text entries that the popups look up with Find.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringInfo_GARNEREL
{
	
	public static List<StringInfo> StringInfoData = new List<StringInfo>();
	
	
	
	
	public class StringInfo
	{
		
		public int id;
        public string Cate = " ";
        public string Title = " ";
        
    }
}
