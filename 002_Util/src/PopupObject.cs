/*
 * Base for popups: holds per-popup settings (open and close effects, barrier, close-key use, show
 * and close callbacks) and a static counter that gives each popup a rising priority. ShowPopup
 * defers PopupManager.OpenPopup by one frame, or by a given count, through SetTimeoutFrame.
 * Closing by button or by shortcut key goes through DestroyPopup.
 */
using System;
using UnityEngine;

public class PopupObject : BaseBehaviour
{
	[HideInInspector]
	public bool useCloseKey;

	[HideInInspector]
	public PopupManager.Popup popup;

	private static int s_priotiry;

	[HideInInspector]
	public PopupManager.OnShow onShow;

	[HideInInspector]
	public PopupManager.OnClose onClose;

	[HideInInspector]
	public PopupManager.OpenEffect openEffect = PopupManager.OpenEffect.BigPopIn;

	[HideInInspector]
	public PopupManager.CloseEffect closeEffect = PopupManager.CloseEffect.BigPopOut;

	[HideInInspector]
	public int priority;

	[HideInInspector]
	public bool needBarrier = true;

	public void SetPriority()
	{
		// This is a post-increment, so the first call yields 0, the next yields 1, and so on.
		this.priority = PopupObject.s_priotiry++;
	}

	public void BringToFront()
	{
		this.priority = PopupObject.s_priotiry++;
	}

	protected virtual void OnClickClose(GameObject go)
	{
		popupManager.DestroyPopup(this);
	}

	protected void ShowPopup()
	{
		base.SetTimeoutFrame(1, new Action<PopupObject>(popupManager.OpenPopup), this);
	}

	protected void ShowPopup(int frameCnt)
	{
		base.SetTimeoutFrame(frameCnt, new Action<PopupObject>(popupManager.OpenPopup), this);
	}

	public virtual void CloseByShortcutKey()
	{
		if (this.useCloseKey)
		{
			popupManager.DestroyPopup(this);
		}
	}
}
