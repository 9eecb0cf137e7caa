/*
 * Switches between tab pages by sliding the new page in from one screen width to the side and the
 * old one out the other way. InitTabObject must run first to record each page's resting position.
 * ShowTab starts both slides, enables a cover collider for the duration, and then re-enables input
 * and notifies the new page. The direction comes from the index order: a higher index enters from
 * the right.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TabAnimation : BaseBehaviour {
	#region Field
	[SerializeField] private List<GameObject> m_tabObjects = new List<GameObject>();
	private List<Vector3> m_originalPosition = new List<Vector3>(); 
	/// <summary>
	/// -1 means no page shown yet, so the first ShowTab shows its page in place without a slide.
	/// </summary>
	private int m_currIndex = -1;
	private float m_width;
	private BoxCollider m_cover;
	#endregion
	#region Attribute
	[SerializeField] private float m_duration = 0.5f;
	#endregion
	#region Event Handler
	
	private void Awake() {
		// Width between the UI corner anchors, used as the slide distance and to size the cover.
		m_width = uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x;
		m_cover = gameObject.AddComponent<BoxCollider>();
		gameObject.AddComponent<UIEventListener>();
		// Box collider wider than the screen and set in front at z -50. It is enabled only during
		// a switch.
		m_cover.size = new Vector3(m_width + 100f, 700f, 0);
		m_cover.center = new Vector3(0, 0, -50);
		m_cover.enabled = false;
	}
	#endregion
	#region Main Method
	
	public void InitTabObject(params GameObject[] tabObjects) {
		m_tabObjects.Clear();
		m_originalPosition.Clear();
		foreach(GameObject go in tabObjects) {
			m_tabObjects.Add(go);
			// Resting positions are stored by the same index as the pages, in argument order.
			m_originalPosition.Add(go.transform.localPosition);
			go.SetActive(false);
		}
	}
	
	public void ShowTab(GameObject tabObject) {
		// An unknown object gives IndexOf -1, which the index overload ignores.
		ShowTab(m_tabObjects.IndexOf(tabObject));
	}
	
	public void ShowTab(int index) {
		if(index < 0) {
			return;
		}
		if(index == m_currIndex) {
			return;
		}
		
		ToggleTabButtons(false);
		
		m_tabObjects[index].SetActive(true);
		
		float duration = SetNewTween(index);
		SetOldTween(index);
		
		m_currIndex = index;
		
		// With no slide the duration is 0, so the cover comes off and OnTabAnimationEnd is sent
		// straight away.
		SetTimeout(duration, () => {
			ToggleTabButtons(true);
			m_tabObjects[index].SendMessage("OnTabAnimationEnd", SendMessageOptions.DontRequireReceiver);
		});
	}
	
	private void ToggleTabButtons(bool isEnable) {
		if(m_cover != null) {
			m_cover.enabled = !isEnable;
		}
	}
	
	private float SetNewTween(int index) {
		TweenPosition tween = null;
		Vector3 from = m_originalPosition[index];
		Vector3 to = m_originalPosition[index];
		float duration = m_duration;
		
		if(m_currIndex != -1) {
			if(index > m_currIndex) {
				// For example, with a width of 1280, moving from page 0 to 2 starts page 2 at its
				// rest x + 1280 and slides it back to rest.
				from = from + new Vector3(m_width, 0, 0);
			} else {
				from = from - new Vector3(m_width, 0, 0);
			}
		} else {
			return 0f;
		}
		
		m_tabObjects[index].transform.localPosition = from;
		
		tween = TweenPosition.Begin(m_tabObjects[index], duration, to);
		tween.method = UITweener.Method.EaseInOut;
		tween.ignoreTimeScale = true;
		
		return duration;
	}
	
	private void SetOldTween(int index) {
		if(m_currIndex < 0) {
			return;
		}
		
		TweenPosition tween = null;
		Vector3 from = m_originalPosition[m_currIndex];
		Vector3 to = m_originalPosition[m_currIndex];
		float duration = m_duration;
		
		if(index > m_currIndex) {
			// The old page leaves the opposite way to the new page's entry, so both move in the
			// same direction.
			to = to - new Vector3(m_width, 0, 0);
		} else {
			to = to + new Vector3(m_width, 0, 0);
		}
		
		tween = TweenPosition.Begin(m_tabObjects[m_currIndex], duration, to);
		tween.method = UITweener.Method.EaseInOut;
		// The old page is deactivated only when its slide ends, so it stays visible while it
		// slides out.
		HideTabObject(m_currIndex, duration);
	}
	
	private void HideTabObject(int index, float duration) {
		SetTimeout(duration, () => {
			m_tabObjects[index].SetActive(false);
		});
	}
	#endregion
}
