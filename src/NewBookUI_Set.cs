/*
 * OnEnable resets the selection to cell 0 and shows that fish. ButtonClick takes a cell's index
 * from the clicked name, moves the selection box there and fills the icon, name, coin and catch
 * labels. SelectNum remembers the lit cell so the next click or resetItem can hide its box.
 */
using UnityEngine;

public class NewBookUI_Set : MonoBehaviour {
    public UILabel TitleLabel;
    public UISprite FishIMG;
    public UILabel FishName;
    public UILabel Coast;
    public UILabel Count;
    public UILabel CoastTitleLabel;
    public UILabel CountTitleLabel;
    int SelectNum;
    int ClickNum;
    void OnEnable()
    {
        TitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91005).Title;
        SelectNum = 0;
        ClickNum = 0;
        // Cell 0 uses the fixed 40001 icon once caught, not FishData[0].ui as clicks do.
        if (Book_Info.BookData1[0].Catch !=0)
        {
            FishIMG.spriteName = "pf_ui_icon_fish_40001";
        }
        else
        {
            FishIMG.spriteName = "pf_ui_icon_fish_40000";
        }

        FishName.text = FishsInfo.FishData[0].name;
        Coast.text = FishsInfo.FishData[0].final_coin.ToString();
        Count.text = Book_Info.BookData1[0].Catch.ToString();
        CoastTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 95002).Title;
        CountTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 98002).Title;


    }
    void ButtonClick(string name)
    {
        ClickNum = System.Int32.Parse(name);
        // Cells are looked up by path, so both the old cell and the clicked cell must exist and be
        // active under BookTable1.
        GameObject o = GameObject.Find("NewBookAnchor/BookList_New/BookTable1/" + SelectNum + "/SelectBox");
        o.GetComponent<UISprite>().alpha = 0;

        o = GameObject.Find("NewBookAnchor/BookList_New/BookTable1/" + ClickNum + "/SelectBox");
        o.GetComponent<UISprite>().alpha = 1;

        // An index past the end of BookData1 shows the 98005 string as the name and zeros for coin
        // and count.
        if (Book_Info.BookData1.Count - 1 >= ClickNum)
        {
            if (Book_Info.BookData1[ClickNum].Catch > 0)
            {
                FishIMG.spriteName = FishsInfo.FishData[ClickNum].ui;
            }
            else
            {
                FishIMG.spriteName = "pf_ui_icon_fish_40000";
            }

            FishName.text = FishsInfo.FishData[ClickNum].name;
            Coast.text = FishsInfo.FishData[ClickNum].final_coin.ToString();
            Count.text = Book_Info.BookData1[ClickNum].Catch.ToString();
        }
        else
        {
            FishIMG.spriteName = "pf_ui_icon_fish_40000";
            FishName.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 98005).Title;
            Coast.text = "0";
            Count.text = "0";
        }
        // Saved last, after the labels, so it names the cell whose box is now lit.
        SelectNum = ClickNum;


    }
    /// <summary>
    /// Hides the box on SelectNum and shows the one on cell 0, which is then the selection.
    /// </summary>
    void resetItem()
    {
        GameObject o = GameObject.Find("NewBookAnchor/BookList_New/BookTable1/" + SelectNum + "/SelectBox");
        o.GetComponent<UISprite>().alpha = 0;

        o = GameObject.Find("NewBookAnchor/BookList_New/BookTable1/" + 0 + "/SelectBox");
        o.GetComponent<UISprite>().alpha = 1;
        SelectNum = 0;

    }
}
