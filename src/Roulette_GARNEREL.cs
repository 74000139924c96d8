using UnityEngine;

/// <summary>
/// The roulette after a fever round: it spins when it opens, draws an entry of
/// RouletteTableInfo weighted by its Rating, and shows the coins it gives in _sum_coin and in its
/// popup; its button adds them to the round's coins and goes on to the coin sum.
/// </summary>
public class Roulette_GARNEREL : MonoBehaviour
{
	public UILabel _sum_coin;
	public GameObject ResultPopup;
	public GameObject CoinSumPopup;
	public GameObject Wheel;
	public float SpinTime = 2f;

	int reward;
	float spinEnd;
	bool bSpin;

	void OnEnable()
	{
		ResultPopup.SetActive(false);
		_sum_coin.text = "0";
		GameData_GARNEREL.Instance.roulletType = Draw();
		reward = (int)RouletteTableInfo.RouletteTableData[GameData_GARNEREL.Instance.roulletType].Reward;
		spinEnd = Time.fixedTime + SpinTime;
		bSpin = true;
	}

	/// <summary>
	/// An entry's chance is its Rating over the sum of the Ratings.
	/// </summary>
	static int Draw()
	{
		float total = 0f;
		foreach (RouletteTableInfo.RouletteTable entry in RouletteTableInfo.RouletteTableData)
			total += entry.Rating;
		float r = Random.Range(0f, total);
		for (int i = 0; i < RouletteTableInfo.RouletteTableData.Count; i++)
		{
			r -= RouletteTableInfo.RouletteTableData[i].Rating;
			if (r < 0f)
				return i;
		}
		return RouletteTableInfo.RouletteTableData.Count - 1;
	}

	void Update()
	{
		if (!bSpin)
			return;
		Wheel.transform.Rotate(0f, 0f, 720f * Time.deltaTime);
		if (Time.fixedTime >= spinEnd)
		{
			bSpin = false;
			_sum_coin.text = reward.ToString();
			ResultPopup.SetActive(true);
		}
	}

	void ButtonClick(string name)
	{
		if (name == "RouletteOkButton" && !bSpin)
		{
			GameData_GARNEREL.Instance.Get_Coin += reward;
			gameObject.SetActive(false);
			CoinSumPopup.SetActive(true);
		}
	}
}
