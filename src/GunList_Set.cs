/*
 * Builds the gun list at start by cloning ListItem once per GunData entry, then naming each clone
 * and its GunButton child with the two-digit index the items read back.
 */
using UnityEngine;

public class GunList_Set : MonoBehaviour {
	public GameObject ListItem = null;

	void Start(){
		for(int i =0; i<Gun_Info.GunData.Count; i ++){ //this gun list
			GameObject newGunListitem = NGUITools.AddChild(gameObject,ListItem); //게임 오브젝트에 itemList를 추가한다
			// Indexes below 10 get a leading zero, e.g. 3 becomes "03Gun", so every name starts
			// with two digits.
			if(i < 10){
				newGunListitem.name = "0" + i.ToString() + "Gun";
				GameObject.Find(newGunListitem.transform.name + "/GunButton").name = "0" + i.ToString() + "GunButton";
			}else{ 
				newGunListitem.name = i.ToString() + "Gun";
				GameObject.Find(newGunListitem.transform.name + "/GunButton").name = i.ToString() + "GunButton";
			}
		}
		// Asks the UITable to reposition shortly after all children have been added.
		Invoke("FirstRepos", 0.005f);
	}

	void FirstRepos(){
		transform.GetComponent<UITable>().repositionNow = true;
	}

}
