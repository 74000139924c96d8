using UnityEngine;

/// <summary>
/// The game-ready popup ("NewGameReady"): the selected stage, the rod and the character. Its rod
/// button buys the next rod level, and its start button opens RodPush.
/// </summary>
public class GameReadyUI_Set : MonoBehaviour
{
	public UILabel StageLabel;
	public UILabel RodLevelLabel;
	public UILabel RodInfoLabel;
	public UILabel RodPayLabel;
	public UILabel CharacterNameLabel;
	public Transform CharacterPos;
	public GameObject RodPushPopup;

	GameObject Character;

	void OnEnable()
	{
		GameData_GARNEREL data = GameData_GARNEREL.Instance;
		StageLabel.text = string.Format(StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91001).Title, data.playStage);
		RodParse();
		CharacterNameLabel.text = Character_Info.CharacterData[data.MyCharacterNum].Name;
		if (Character == null)
		{
			Character = (GameObject)Instantiate(Resources.Load("Prefab/Player/" + Character_Info.CharacterData[data.MyCharacterNum].Ui), CharacterPos.position, CharacterPos.rotation);
			Character.transform.parent = CharacterPos;
		}
	}

	/// <summary>
	/// The rod's level and what the next level costs.
	/// </summary>
	void RodParse()
	{
		Rod_Info.Rod rod = Rod_Info.RodData[GameData_GARNEREL.Instance.myRodLevel - 1];
		RodLevelLabel.text = "Lv." + rod.Level;
		RodInfoLabel.text = rod.Descript;
		RodPayLabel.text = GameData_GARNEREL.Instance.myRodLevel < Rod_Info.RodData.Count ? rod.Pay.ToString() : "MAX";
	}

	void ButtonClick(string name)
	{
		if (name == "RodButton")
		{
			if (GameData_GARNEREL.Instance.myRodLevel < Rod_Info.RodData.Count)
			{
				GameData_GARNEREL.Instance.buyType = 0;
				Net.Buy_Item(0, 0);
			}
		}
		else if (name == "StartButton")
		{
			RodPushPopup.SetActive(true);
		}
		else if (name == "ReadyBackButton")
		{
			UIManager_GARNEREL.Instance.MenuStack.Pop();
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The rod goes up one level for the price of the level it had.
	/// </summary>
	void RodLevelUp()
	{
		GameData_GARNEREL data = GameData_GARNEREL.Instance;
		data.Coin -= Rod_Info.RodData[data.myRodLevel - 1].Pay;
		data.myRodLevel += 1;
		data.SaveGameData();
		RodParse();
		if (UIManager_GARNEREL.Instance != null)
			UIManager_GARNEREL.Instance.CoinLabelReMech();
	}

	void CharacterDesroy()
	{
		if (Character != null)
			Destroy(Character);
		Character = null;
	}
}
