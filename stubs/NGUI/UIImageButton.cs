// Stand-in for NGUI's UIImageButton: a button whose target sprite shows normalSprite, hoverSprite,
// pressedSprite or disabledSprite for its state; disabling it also disables its collider.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	bool mEnabled = true;

	public bool isEnabled
	{
		get { return mEnabled; }
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			mEnabled = value;
			UpdateImage();
		}
	}

	void OnEnable() { UpdateImage(); }

	void OnHover(bool isOver)
	{
		if (mEnabled && target != null) target.spriteName = isOver ? hoverSprite : normalSprite;
	}

	void OnPress(bool pressed)
	{
		if (pressed && mEnabled && target != null) target.spriteName = pressedSprite;
		else UpdateImage();
	}

	void UpdateImage()
	{
		if (target != null) target.spriteName = mEnabled ? normalSprite : disabledSprite;
	}
}
