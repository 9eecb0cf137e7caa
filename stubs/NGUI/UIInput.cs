// Stand-in for NGUI's UIInput: a text field. Keeps its text (at most maxChars characters when maxChars > 0)
// and shows it, or defaultText while empty and not selected, on its label. Typed characters come as the
// OnInput message (UICamera.Notify(go, "OnInput", "text\n")) and, while selected, from Input.inputString:
// backspace deletes, Enter submits, calling onSubmit, sending functionName with the text to eventReceiver and
// OnSubmit to the object; each typed change sends OnInputChanged to the object.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate void OnSubmit(string inputString);

	static UIInput mSelected;

	public UILabel label;
	public int maxChars = 0;
	public string defaultText = "";
	public bool useLabelTextAtStart = false;
	public OnSubmit onSubmit;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = Limit(value);
			UpdateLabel();
		}
	}

	public bool selected
	{
		get { return mSelected == this; }
		set
		{
			if (value && mSelected != this)
			{
				UIInput previous = mSelected;
				mSelected = this;
				if (previous != null) previous.UpdateLabel();
			}
			else if (!value && mSelected == this) mSelected = null;
			UpdateLabel();
		}
	}

	void Start()
	{
		if (useLabelTextAtStart && label != null) mText = Limit(label.text);
		UpdateLabel();
	}

	void OnSelect(bool isSelected) { selected = isSelected; }

	void OnDisable() { if (mSelected == this) mSelected = null; }

	void Update()
	{
		if (mSelected == this) OnInput(Input.inputString);
	}

	/// <summary>
	/// Typed characters: backspace deletes, Enter submits, others are added while there is room.
	/// </summary>
	void OnInput(string typed)
	{
		if (string.IsNullOrEmpty(typed)) return;

		foreach (char c in typed)
		{
			if (c == '\b')
			{
				if (mText.Length > 0) mText = mText.Substring(0, mText.Length - 1);
			}
			else if (c == '\n' || c == '\r')
			{
				Submit();
				continue;
			}
			else if (c >= ' ' && (maxChars <= 0 || mText.Length < maxChars))
			{
				mText += c;
			}
			else continue;
			UpdateLabel();
			SendMessage("OnInputChanged", this, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Submit()
	{
		if (onSubmit != null) onSubmit(mText);
		if (eventReceiver != null) eventReceiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
		SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
	}

	string Limit(string value)
	{
		if (value == null) return "";
		if (maxChars > 0 && value.Length > maxChars) return value.Substring(0, maxChars);
		return value;
	}

	void UpdateLabel()
	{
		if (label == null) return;
		label.text = (string.IsNullOrEmpty(mText) && !selected) ? defaultText : mText;
	}
}
