/*
 * Renders one entry of the gun list: OnEnable links the entry to the list's drag camera and to the
 * _UIManager button target, then setting fills it from Gun_Info.GunData after the parent list has
 * renamed it.
 */
using UnityEngine;
public class GunListItem_Set : MonoBehaviour {
	public UILabel Coast = null;
	public UISprite CoastIMG = null;
	public UILabel GunNameLabel = null;
	public UISprite CoastBackGround = null;
	public UISprite GunIMG = null;
	public UISprite GunButtonBackGround = null;
	public UISprite EQSprite = null;
	public GameObject BlackSprite = null;

	void OnEnable(){
		GameObject UIRoot = GameObject.Find("GunListCamera");
		UIDraggableCamera CameraDrag = UIRoot.GetComponent<UIDraggableCamera>();
		GetComponentInChildren<UIDragCamera>().draggableCamera = CameraDrag;

		GameObject _UIManager = GameObject.Find("_UIManager");
		gameObject.GetComponentInChildren<ButtonManager_GARNEREL>().target = _UIManager; //연결시킬 타겟 지정

		// Delayed so it runs after GunList_Set has assigned the name, since setting reads the gun
		// index from that name.
		Invoke("setting",0.005f);
	}

	void setting(){
		// The first two characters of the object name are the GunData index, e.g. "07Gun" gives 7,
		// which depends on the zero padding GunList_Set adds.
		GunNameLabel.text = Gun_Info.GunData[int.Parse(transform.name.Substring(0,2))].Name; //이름 변경
		GunIMG.spriteName = Gun_Info.GunData[int.Parse(transform.name.Substring(0,2))].Ui;
		if(int.Parse(transform.name.Substring(0,2)) == GameData_GARNEREL.Instance.GunNum){
			GunButtonBackGround.spriteName = "GunItemBackGround2";
		}else{
			GunButtonBackGround.spriteName = "GunItemBackGround1";
		}
		if(Gun_Info.GunData[int.Parse(transform.name.Substring(0,2))].BuyType == 2){
			BlackSprite.SetActive(false);
			Coast.text = string.Empty;
			CoastIMG.alpha = 0;
			EQSprite.alpha = 1;
		}else if(Gun_Info.GunData[int.Parse(transform.name.Substring(0,2))].BuyType == 1){
			BlackSprite.SetActive(false);
			Coast.text = StringInfo_GARNEREL.StringInfoData.Find (item => item.id == 93028).Title;
			CoastIMG.alpha = 0;
			EQSprite.alpha = 0;
		}else{
			Coast.text = Gun_Info.GunData[int.Parse(transform.name.Substring(0,2))].Pay.ToString();
			EQSprite.alpha = 0;
		}

	}//setting



}
