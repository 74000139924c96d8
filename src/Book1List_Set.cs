/*
 * Builds the first book list in batches. Start creates the first ten items, and each later batch
 * adds five more when the list camera scrolls down past a threshold, until BookData1 runs out.
 * Each item is named by its index so that its own script can find its entry. The parent's anchor
 * is switched on at start and switched off again shortly after, when the table repositions.
 */
using UnityEngine;

public class Book1List_Set : MonoBehaviour {
	public GameObject ListItem;
	/// <summary>
	/// MakeStart and MakeEnd form the half-open index window [MakeStart, MakeEnd) for the next
	/// batch, so the first batch is 0 to 9.
	/// </summary>
	private int MakeEnd = 10;
	private int ListCount;
	private int MakeStart = 0;
	public GameObject ListCamera;
	/// <summary>
	/// Camera y that triggers the next batch. It drops by 1.1 after each batch, so batches come at
	/// -1.0, -2.1, -3.2 and so on.
	/// </summary>
	private float MakeDirection = -1.0f;
	private bool makeChecker = true;
	
	void Start () 
	{
		MakeList();
		transform.parent.parent.gameObject.GetComponent<UIAnchor>().enabled = true;
		Invoke("AnOff",0.005f);
	}
	
	
	void Update () 
	{
		if(makeChecker)
		{
			if(ListCamera.transform.position.y < MakeDirection)
			{
				MakeList();
				MakeDirection -= 1.1f;
			}
		}
	}
	
	private void MakeList()
	{
		// Once the window runs past the data, only the remaining indices are created. For example,
		// with 12 entries the second call makes items 10 and 11 and clears makeChecker, which
		// stops further batches.
		if(MakeEnd > Book_Info.BookData1.Count)
		{
			for(int i = MakeStart; i < Book_Info.BookData1.Count; i++)
			{
				GameObject temp = NGUITools.AddChild(gameObject, ListItem);
				temp.name = i.ToString();
				makeChecker = false;
			}
		}
		else
		{
			for(int i = MakeStart; i < MakeEnd; i++)
			{
				GameObject temp = NGUITools.AddChild(gameObject, ListItem);
				temp.name = i.ToString();
			}
			MakeStart = MakeEnd;
			MakeEnd += 5;
		}
		gameObject.GetComponent<UITable>().repositionNow = true;
	}
	
	private void AnOff()
	{
		this.transform.parent.parent.gameObject.GetComponent<UIAnchor>().enabled = false;
		GetComponent<UITable>().repositionNow = true;
	}
}
