/*
 * Fills in one day cell of the attendance grid when it starts. It reads a two-digit day number
 * from characters 3–4 of the object's name and shows that number with the day's coin reward. Days
 * before the current attendance day get a visible mark, and the current day's mark also plays a
 * scale animation.
 */
using UnityEngine;

public class AttendItem_Set : MonoBehaviour {
	GameObject AttendMark;

	GameObject DayLabel;
	GameObject DayCoinLabel;

	// Use this for initialization
	void Start () {
		AttendMark = transform.FindChild("AttendMarkSprite").gameObject;

		DayLabel = transform.FindChild("DayLabel").gameObject;

		DayCoinLabel = transform.FindChild("DayCoinLabel").gameObject;

		// The name must have at least five characters, with digits at positions 3 and 4. For a
		// name like "Day07" the label shows "7", because int.Parse drops the leading zero.
		DayLabel.GetComponent<UILabel>().text = int.Parse(transform.name.Substring(3,2)).ToString();

		int dayNum = int.Parse(transform.name.Substring(3,2));

		// The lookup compares idx as a string against the unpadded number, so day 7 matches an idx
		// of "7" and not "07".
		DayCoinLabel.GetComponent<UILabel>().text = DailyInfo.DailyData.Find((DailyInfo.Daily item) => { return item.idx == dayNum.ToString(); }).coin.ToString();

		DayCoinLabel.GetComponent<UILabel>().text += "Coin";

		// Days before DayLink show the mark at full alpha. The day equal to DayLink also plays the
		// scale tween for 0.5 s after a 0.2 s delay. Later days keep whatever alpha the mark has
		// in the scene.
		if(int.Parse(transform.name.Substring(3,2)) < UIManager_GARNEREL.Instance.DayLink){
			AttendMark.GetComponent<UISprite>().alpha = 1f;
		}else if(int.Parse(transform.name.Substring(3,2)) == UIManager_GARNEREL.Instance.DayLink){
			AttendMark.GetComponent<TweenScale>().duration = 0.5f;
			AttendMark.GetComponent<TweenScale>().delay = 0.2f;
			AttendMark.GetComponent<TweenScale>().enabled = true;
			AttendMark.GetComponent<UISprite>().alpha = 1f;
		}
	}
}
