/*
 * Drives a full-screen transition overlay: an input cover collider, black and white fades, a cloud
 * animation, card and equipment preview panels, and a notice label. Awake deactivates every child
 * and disables the cover, so each effect starts hidden. Each Play method activates its object and
 * starts it. For the reverse direction, most of them switch the object off again once the given
 * duration has passed, using SetTimeout. The card preview hides itself at the end of its own
 * coroutine instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CoverUI : BaseBehaviour
{
	#region Serialize fields
	[SerializeField]
	private BoxCollider m_cover;
	
	[SerializeField]
	private GameObject m_fadeBlack;
	
	[SerializeField]
	private GameObject m_fadeWhite;
	
	[SerializeField]
	private GameObject m_cloudAni;

	[SerializeField]
	private CoverUI_PreviewCard m_previewCard;
	
	[SerializeField]
	private CoverUI_PreviewEquip m_previewEquip;
	
	[SerializeField]
	private TweenAlpha m_noticeTween = null;
	
	[SerializeField]
	private UILabel m_noticeLabel = null;
	#endregion

	void Awake()
	{
		//Set all child object to deactive.
		foreach(Transform child in transform)
		{
			SetActive(child, false);
		}

		// The cover collider starts disabled and is switched only by TurnOnCover and TurnOffCover.
		TurnOffCover();
	}
	
	public void TurnOnCover()
	{
		m_cover.enabled = true;
	}
	
	public void TurnOffCover()
	{
		m_cover.enabled = false;
	}
	
	public void PlayFadeBlack(float duration, bool forward)
	{
		if (!m_fadeBlack) return;
		
		SetActive(m_fadeBlack, true);
		
		foreach (TweenAlpha tw in m_fadeBlack.GetComponentsInChildren<TweenAlpha>(true))
		{
			tw.duration = duration;
			tw.Play(forward);
		}
		
		if (!forward)
		{
			// Deactivation waits for the full duration so the reverse tween can finish before the
			// object disappears.
			SetTimeout<GameObject, bool>(duration, SetActive, m_fadeBlack, false);
		}
	}

	//If forward, change to white
	//else, change to default.
	public void PlayFadeWhite(float duration, bool forward)
	{
		if (!m_fadeWhite) return;
		
		SetActive(m_fadeWhite, true);
		
		foreach (TweenAlpha tw in m_fadeWhite.GetComponentsInChildren<TweenAlpha>(true))
		{
			tw.duration = duration;
			tw.Play(forward);
		}
		
		if (!forward)
		{
			SetTimeout<GameObject, bool>(duration, SetActive, m_fadeWhite, false);
		}
	}
	
	public void PlayCloud(float duration, bool forward)
	{
		m_cloudAni.SetActive(true);
		if (forward)
		{
			// Forward plays the clip from its start, then freezes it by setting its speed to 0
			// after the duration. Reverse sets the speed back to 1 so the clip runs on to its end,
			// then hides the object.
			m_cloudAni.animation.Rewind();
			m_cloudAni.animation.Play();
			SetTimeout(duration, () => m_cloudAni.animation["change_scene_ani"].speed = 0f);
		}
		else
		{
			m_cloudAni.animation["change_scene_ani"].speed = 1f;
			SetTimeout(duration, () => m_cloudAni.SetActive(false));
		}
	}
	
	public List<string> PlayPreviewCard(float duration, bool forward)
	{
		// The flag mirrors the direction: true while the preview is shown, false when it is being
		// dismissed.
		GameManager.hideLoadingUI = forward;
		
		List<string> textureNameList = new List<string>();
		
		if (forward)
		{
			SetActive(m_previewCard, true);
			textureNameList = m_previewCard.Play(duration, forward);
		}
		else
		{
			textureNameList = m_previewCard.Play(duration, forward);
		}

		return textureNameList;
	}
	
	public void SetPreviewCard(int loadCnt)
	{
		// Setup and progress calls are forwarded only while the preview is active. That is from a
		// forward Play until the reverse coroutine deactivates the preview.
		if (m_previewCard.gameObject.activeSelf)
		{
			m_previewCard.SetupLoadingLength(loadCnt);
		}
	}
	
	public void ProgressPreviewCard()
	{
		if (m_previewCard.gameObject.activeSelf)
		{
			m_previewCard.Progress();
		}
	}
	
	public void PlayPreviewEquip(float duration, bool forward)
	{
		if (forward)
		{
			SetActive(m_previewEquip, true);
		}
		else
		{
			// In reverse, the panel plays its closing animation first and is deactivated only
			// after the duration.
			SetTimeout(duration,  () => SetActive(m_previewEquip, false));
		}
		
		m_previewEquip.Play(duration, forward);
	}

	public void ShowNotice(string notice)
    {
		m_noticeLabel.text = notice;
		m_noticeTween.Reset();
		m_noticeTween.Play(true);
		m_noticeTween.gameObject.SetActive(true);
    }
}
