/*
 * Sets up one fish book cell, whose object name is its index. Start links drags to the
 * BookListCamera2 camera, points the cell's button at the NewBook object and picks the fish icon.
 * It shows the selection box only on cell 0. Update hides the cell when it is more than one unit
 * above or below the camera.
 */
using UnityEngine;

public class NewBookListItem_Set : MonoBehaviour {
    public GameObject ListCamera;
    public GameObject body1;
    public UISprite FishIMG;
    public UILabel body3;
    public UISprite SelectBox;
	// Use this for initialization
	void Start () {
        ListCamera = GameObject.Find("BookListCamera2");

        UIDraggableCamera a = ListCamera.GetComponent<UIDraggableCamera>();
        GetComponent<UIDragCamera>().draggableCamera = a;
        GameObject o = GameObject.Find("NewBook");
        this.transform.GetComponent<ButtonManager_GARNEREL>().target = o;

        // Only an index inside BookData1 with a catch above zero shows that fish's icon from
        // FishData. Indexes past the end, and uncaught fish, get the fixed 40000 icon.
        if (Book_Info.BookData1.Count - 1 >= System.Int32.Parse(transform.name))
        {
            if (Book_Info.BookData1[System.Int32.Parse(transform.name)].Catch >0)
            {
                FishIMG.spriteName = FishsInfo.FishData[System.Int32.Parse(transform.name)].ui;
                body3.alpha = 0.0f;
            }
            else
            {
                FishIMG.spriteName = "pf_ui_icon_fish_40000";
                body3.alpha = 0.0f;
            }
            
        }
        else
        {
            FishIMG.spriteName = "pf_ui_icon_fish_40000";
            body3.alpha = 0.0f;
        }
        if(System.Int32.Parse(transform.name) != 0)
        {
            SelectBox.alpha =0;
        }
        else
        {
            SelectBox.alpha = 1;
        }
        
        // The text is set even though every branch above hides this label.
        body3.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 98004).Title;
	}
	
	// Update is called once per frame
	void Update () {
    
        if (ListCamera.transform.position.y > this.transform.position.y +1)
        {
            body1.SetActive(false);
            FishIMG.alpha = 0.0f;
        }
        else if (ListCamera.transform.position.y < this.transform.position.y -1)
        {
            body1.SetActive(false);
            FishIMG.alpha = 0.0f;
        }
        else
        {
            body1.SetActive(true);
            FishIMG.alpha = 1.0f;
        }
	}
}
