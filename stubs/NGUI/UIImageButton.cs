// Stand-in for NGUI's UIImageButton: a button whose target sprite shows normalSprite, hoverSprite,
// pressedSprite or disabledSprite for its state; it is enabled while its collider is.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	// Enabled while its collider is, as UIButton.
	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col == null) return;
			col.enabled = value;
			UpdateImage();
		}
	}

	void OnEnable() { UpdateImage(); }

	void OnHover(bool isOver)
	{
		if (isEnabled && target != null) target.spriteName = isOver ? hoverSprite : normalSprite;
	}

	void OnPress(bool pressed)
	{
		if (pressed && isEnabled && target != null) target.spriteName = pressedSprite;
		else UpdateImage();
	}

	void UpdateImage()
	{
		if (target != null) target.spriteName = isEnabled ? normalSprite : disabledSprite;
	}
}
