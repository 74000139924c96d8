/*
 * Fills one mail row. The row's object name arrives as an index into MailInfo.MailData, and
 * Itemset reads that entry into the labels, then renames the object to the entry's Idx.
 * ButtonClick later sends that Idx as the receive request. Update hides the row's bodies when the
 * row is more than one unit above or below the list camera.
 */
using UnityEngine;

public class MailItem_Set : MonoBehaviour {
    public UILabel TitleLabel;
    public UILabel CoinLabel;
    public UILabel TimeLabel;
    public UILabel ButtonLabel;
    public GameObject body1;
    public GameObject body2;
    public GameObject body3;
    public GameObject ListCamera;
	// Use this for initialization
	void Start () {
        ListCamera = GameObject.Find("MailListCamera");

        UIDraggableCamera a = ListCamera.GetComponent<UIDraggableCamera>();
        // Lets drags on the row scroll the shared mail list camera.
        GetComponent<UIDragCamera>().draggableCamera = a;
        GameObject o = transform.FindChild("MailYesButton").gameObject;
        o.GetComponent<ButtonManager_GARNEREL>().target = transform.gameObject;

        Invoke("Itemset", 0.001f);
	}
    void Itemset()
    {
        TitleLabel.text = MailInfo.MailData[System.Int32.Parse(transform.name)].Des;
        CoinLabel.text = MailInfo.MailData[System.Int32.Parse(transform.name)].Coin.ToString();
        // _Time is in seconds. For example, 90000 gives 90000/3600 = 25 hours, shown as 1Day
        // 1Hour.
        TimeLabel.text = ((MailInfo.MailData[System.Int32.Parse(transform.name)]._Time) / 3600 / 24)+"Day "+ ((MailInfo.MailData[System.Int32.Parse(transform.name)]._Time) / 3600%24 )+"Hour";
        // This must stay the last read of the index, because after it the name holds the Idx and
        // no longer parses as an index.
        transform.name = MailInfo.MailData[System.Int32.Parse(transform.name)].Idx;
        ButtonLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 90223).Title;

    }
	// Update is called once per frame
	void Update () {
        if (MailInfo.MailData.Count < 5)
        {
            // Only disabled here, never re-enabled, while fewer than five mails exist.
            this.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
        }
        if (ListCamera.transform.position.y > this.transform.position.y + 1)
        {
            body1.SetActive(false);
            body2.SetActive(false);
            body3.SetActive(false);
        }
        else if (ListCamera.transform.position.y < this.transform.position.y - 1)
        {
            body1.SetActive(false);
            body2.SetActive(false);
            body3.SetActive(false);
        }
        else
        {
            body1.SetActive(true);
            body2.SetActive(true);
            body3.SetActive(true);
        }

	}
    void ButtonClick(string name)
    {
        if(name == "MailYesButton")
        {
            // The name holds Idx, set in Itemset.
            Net.Send_MailReceive(this.transform.name);
        }
    }
}
