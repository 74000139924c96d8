/*
 * Builds mail rows in batches under a UITable. MailOpen makes the first 10, and Update adds the
 * next 5 each time the list camera scrolls below a threshold that drops by 1.1 after every batch.
 */
using UnityEngine;

public class MailList_Set : MonoBehaviour {
    public GameObject ListItem;
    int ListCount;
    int MakeStart;
    int MakeEnd=10;
    float MakeDirection = -1.0f;
    bool makeChecker = true;
    public GameObject ListCamera;
	
    public void MailOpen()
    {
        // Every open starts again from index 0 with a first batch of 10, and batches are made
        // again as the camera scrolls from the top.
        MakeStart = 0;
        MakeEnd = 10;
        MakeDirection = -1.0f;
        makeChecker = true;
        MakeList();
        transform.parent.parent.GetComponent<UIAnchor>().enabled = true;
        // AnOff turns the anchor off again after 0.005 seconds and repositions the table.
        Invoke("AnOff", 0.005f);
    }
	// Update is called once per frame
	void Update () {
        if(makeChecker)
        {
            if (ListCamera.transform.position.y<MakeDirection)
            {
                MakeList();
                MakeDirection -= 1.1f;
            }
        }

	}
    void MakeList()
    {
        // Once a batch would pass the mail count, the remaining rows are made and batching stops.
        // With 12 mails, rows 0 to 9 come first, then rows 10 and 11 end it.
        if (MakeEnd>MailInfo.MailData.Count)
        {
            for (int i = MakeStart; i < MailInfo.MailData.Count; i++)
            {
                GameObject o = NGUITools.AddChild(transform.gameObject, ListItem);
                o.name = i.ToString();
                makeChecker = false;
            }
        }
        else
        {
            for (int i = MakeStart; i < MakeEnd; i++)
            {
                GameObject o = NGUITools.AddChild(transform.gameObject, ListItem);
                o.name = i.ToString();
            }

            MakeStart = MakeEnd;
            MakeEnd += 5;
        }

        this.GetComponent<UITable>().repositionNow = true;

    }
    void AnOff()
    {
        transform.parent.parent.GetComponent<UIAnchor>().enabled = false;
        this.GetComponent<UITable>().repositionNow = true;

    }
}
