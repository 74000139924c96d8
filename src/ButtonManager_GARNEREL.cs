using UnityEngine;

/// <summary>
/// A button: a tap sends ButtonClick with this object's name to target.
/// </summary>
public class ButtonManager_GARNEREL : MonoBehaviour
{
	public GameObject target;

	void OnClick()
	{
		if (target != null)
		{
			target.SendMessage("ButtonClick", gameObject.name);
		}
	}
}
