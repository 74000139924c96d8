/*
 * Creates one row per character entry, names it with a two-digit index followed by "Character",
 * renames its child button to match, and asks the table to reposition shortly after.
 */
using UnityEngine;

public class CharacterList_Set : MonoBehaviour 
{
	public GameObject ListItem;
	void Start () 
	{
		for(int i = 0; i <  Character_Info.CharacterData.Count; i++)
		{
			GameObject temp = NGUITools.AddChild(gameObject, ListItem);
			// Zero padding keeps the index two characters long, because rows read it back with
			// Substring(0,2). For example, 7 becomes "07Character".
			if(i < 10)
			{
				temp.name = "0" + i.ToString() + "Character";
				GameObject.Find(temp.transform.name + "/CharacterButton").name = "0" + i.ToString() + "CharacterButton";
			}
			else
			{
				temp.name = i.ToString() + "Character";
				GameObject.Find(temp.transform.name + "/CharacterButton").name = i.ToString() + "CharacterButton";
			}
		}
		
		Invoke("FirstRepos",0.005f);
	}
	
	void FirstRepos()
	{
		transform.GetComponent<UITable>().repositionNow = true;
	}
	
	void Update () 
	{
	
	}
}
