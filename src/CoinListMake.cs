/*
 * Creates a row, named by its index, for every coin-shop entry except the last. Shortly after, it
 * repositions the table and switches off the parent anchor that Start switched on.
 */
using UnityEngine;

public class CoinListMake : MonoBehaviour 
{
	public GameObject ListItem;
	
	void Start () 
	{
		// Count-1 leaves out the last entry, so six entries give rows 0 to 4.
		for(int i = 0; i < CoinShopInfo.CoinShopData.Count-1; i++)
		{
			GameObject temp = NGUITools.AddChild(gameObject, ListItem);
			temp.name = i.ToString();
		}
		Invoke("FirstRepos",0.005f);
		
		transform.parent.parent.gameObject.GetComponent<UIAnchor>().enabled = true;
		Invoke("AnOff",0.005f);
	}
	
	void FirstRepos()
	{
		transform.GetComponent<UITable>().repositionNow = true;
	}
	
	
	private void AnOff()
	{
		this.transform.parent.parent.gameObject.GetComponent<UIAnchor>().enabled = false;
		GetComponent<UITable>().repositionNow = true;
	}
}
