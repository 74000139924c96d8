/*
 * Fills one book row from the BookData1 entry at the index parsed from the object's name, then
 * shows or hides the row's bodies as the list camera moves. A caught fish shows its sprite, name,
 * catch count and coin value, all read from the FishsInfo entry whose idx string matches. An
 * uncaught fish shows a placeholder sprite and its name, with string-table entry 98003 in both the
 * count and the coin labels. Each frame, Update switches the three body objects together according
 * to the row's vertical distance from the camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class BookListItem_Set : MonoBehaviour {

	public UILabel FishNameLabel;
	public UILabel FishCatchCountTitleLabel;
	public UILabel FishCoastLabel;
	public UILabel FishCatchCountLabel;
	public UILabel NonFishLabel;
	public UISprite BackGround1;
	public UISprite BackGround2;
	public UISprite BackGround3;
	List<Book_Info.Book> UseList;
	
	public UISprite FishIMG;
	
	public GameObject body1;
	public GameObject body2;
	public GameObject body3;
	
	public GameObject ListCamera;
	
	
	void Start () 
	{
		ListCamera = GameObject.Find("BookListCamera1");
		UIDraggableCamera dragCam = ListCamera.GetComponent<UIDraggableCamera>();
		GetComponent<UIDragCamera>().draggableCamera = dragCam;
		
		UseList = Book_Info.BookData1;
		
		
		// The object name must parse to a valid BookData1 index. The FishData lookups compare idx
		// against Idx.ToString(), so an Idx of 101 matches "101".
		if(UseList[int.Parse(transform.name)].Catch > 0)
		{
			NonFishLabel.alpha = 0;
			FishIMG.spriteName = FishsInfo.FishData.Find(item => item.idx == UseList[int.Parse(transform.name)].Idx.ToString()).ui;
			FishNameLabel.text = FishsInfo.FishData.Find(item=>item.idx == UseList[int.Parse(transform.name)].Idx.ToString()).name;
			FishCatchCountLabel.text = UseList[int.Parse(transform.name)].Catch.ToString();
			FishCoastLabel.text = FishsInfo.FishData.Find(item=>item.idx == UseList[int.Parse(transform.name)].Idx.ToString()).final_coin.ToString();
		}
		else
		{
			NonFishLabel.alpha = 1;
			FishIMG.spriteName = "pf_ui_icon_fish_40000";
			FishNameLabel.text = FishsInfo.FishData.Find(item=>item.idx == UseList[int.Parse(transform.name)].Idx.ToString()).name;
			FishCatchCountLabel.text  = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 98003).Title;
			FishCoastLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 98003).Title;
		}
		FishCatchCountTitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item=>item.id == 98002).Title;
	}
	
	void Update () 
	{
		// The bodies stay visible only while the camera's y is within one unit of the row's y,
		// bounds included. A row at -3 shows for camera y from -4 to -2.
		if(ListCamera.transform.position.y > transform.position.y + 1.0f)
		{
			body1.SetActive(false);
			body2.SetActive(false);
			body3.SetActive(false);
		}
		else if(ListCamera.transform.position.y < transform.position.y - 1.0f)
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
}
