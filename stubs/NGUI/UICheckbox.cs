// Stand-in for NGUI's UICheckbox: a toggle that a click checks or unchecks, calling onStateChange and sending
// the new state to its eventReceiver's functionName.
// Checkboxes sharing a radioButtonRoot form a radio group: checking one unchecks the others, and a checked
// one is not unchecked by itself unless optionCanBeNone is set.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(UICheckbox checkbox, bool state);

	public bool instantTween = false;
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public bool optionCanBeNone = false;
	public OnStateChange onStateChange;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	bool mChecked = true;
	bool mStarted = false;

	public bool isChecked
	{
		get { return mChecked; }
		set { if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value); }
	}

	void Start()
	{
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			mChecked = state;
			startsChecked = state;
			return;
		}
		if (mChecked == state) return;

		if (radioButtonRoot != null && state)
		{
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
			{
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
			}
		}
		mChecked = state;
		if (onStateChange != null) onStateChange(this, state);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}
