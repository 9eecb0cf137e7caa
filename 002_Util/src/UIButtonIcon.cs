using UnityEngine;

/// <summary>
/// Simple class that tints the icon sprite depending on whether the button is enabled.
/// </summary>

public class UIButtonIcon : MonoBehaviour
{
	public UISprite spriteImage;
	public Color enableColor = new Color (1f, 1f, 1f, 1f);
	public Color disableColor = new Color (1f, 1f, 1f, 0.3f);

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Runs only when this message is sent to the object; when spriteImage is unset the call does
	/// nothing.
	/// </summary>
	private void OnBtnEnabled (bool bEnable)
	{
		if (spriteImage != null)
		{
			if (bEnable)
			{
				spriteImage.color = enableColor;
			}
			else
			{
				spriteImage.color = disableColor;
			}
		}
	}
}
