/*
 * Fills the book table with 196 cells named 0 to 195. Start makes the first 32, and Update adds 8
 * more each time the camera drops below a threshold that starts at -0.25 and falls by 0.1.
 */
using UnityEngine;

public class NewBookListMake : MonoBehaviour {
    public GameObject ListItem;
    int ListCount;
    int MakeStart;
    int MakeEnd = 32;
    float MakeDirection = -.25f;
    bool makeChecker = true;
    public GameObject ListCamera;
	// Use this for initialization
	void Start () {
        MakeList();
        transform.parent.parent.GetComponent<UIAnchor>().enabled = true;
        Invoke("AnOff", 0.005f);
    }
	
	// Update is called once per frame
	void Update () {
        if(makeChecker)
        {
            if (ListCamera.transform.position.y<MakeDirection)
            {
                MakeList();
                MakeDirection -= 0.1f;
            }
        }

	}
    void MakeList()
    {
        // The batch ends go 32, 40, and so on up to 192, then 200. The batch at 192 makes cells
        // 184 to 191. Then 200 passes 196, so cells 192 to 195 are made and batching stops.
        if (MakeEnd>196)
        {
            for (int i = MakeStart; i < 196; i++)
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
            MakeEnd += 8;
        }

        this.GetComponent<UITable>().repositionNow = true;

    }
    void AnOff()
    {
        transform.parent.parent.GetComponent<UIAnchor>().enabled = false;
        this.GetComponent<UITable>().repositionNow = true;

    }
}
