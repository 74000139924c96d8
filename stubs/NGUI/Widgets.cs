// Small replacements for the NGUI widgets the game calls: labels, sprites, input, tables,
// draggable cameras, anchors, panels, scroll bars, sprite animations, scale tweens and button messages.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

/// <summary>A text field; what is typed shows in its label.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	public string text { get { return label.text; } set { label.text = value; } }
}

/// <summary>Lays its active children out in rows (and columns) of one cell each, in child order.</summary>
public class UITable : MonoBehaviour
{
	public int columns = 1;
	public Vector2 cellSize = new Vector2(1f, 1f);
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3((i % columns) * cellSize.x, -(i / columns) * cellSize.y, child.localPosition.z);
			i++;
		}
	}
}

/// <summary>Moves its camera by drags and scrolls, along the axes of scale.</summary>
public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = new Vector2(0f, 1f);
	public bool pressed;

	public void Press(bool isPressed) { pressed = isPressed; }

	public void Drag(Vector2 delta)
	{
		Camera cam = GetComponent<Camera>();
		float unit = cam == null ? 0.01f : 2f * cam.orthographicSize / Screen.height;
		transform.position = transform.position + new Vector3(delta.x * scale.x * unit, delta.y * scale.y * unit, 0f);
	}

	public void Scroll(float delta) { Drag(new Vector2(0f, delta)); }
}

/// <summary>Passes presses and drags on its object to a draggable camera.</summary>
public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
	void OnPress(bool isPressed) { if (draggableCamera != null) draggableCamera.Press(isPressed); }
	void OnDrag(Vector2 delta) { if (draggableCamera != null) draggableCamera.Drag(-delta); }
}

public class UIAnchor : MonoBehaviour { }

public class UIPanel : MonoBehaviour { }

public class UIScrollBar : MonoBehaviour
{
	public float barSize = 1f;
	public float scrollValue;
}

public class UISpriteAnimation : MonoBehaviour { }

/// <summary>Scales its object from "from" to "to" over duration, after delay, then turns itself off.</summary>
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	public float delay;
	float elapsed;

	void OnEnable() { elapsed = 0f; }

	public void ResetToBeginning() { elapsed = 0f; transform.localScale = from; }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = duration <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
		transform.localScale = Vector3.Lerp(from, to, t);
		if (t >= 1f) enabled = false;
	}
}

/// <summary>A tap sends functionName to target with this button's object.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	void OnClick() { if (target != null) target.SendMessage(functionName, gameObject); }
}
