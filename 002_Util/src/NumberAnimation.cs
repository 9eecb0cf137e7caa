/*
 * Shows a signed change such as +1,234 as a row of single-character labels that animate over a
 * hidden source label, then restores the source label. Awake creates a sibling panel at the
 * label's position and records the label's alignment and spacing. Play builds one label per
 * character in SetNumber, then plays a green rise-in for gains or a red sink-out for losses. Each
 * character destroys itself on a timer, and Update makes the source label visible again when
 * m_timeLeft runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumberAnimation : BaseBehaviour {
	#region Field
	[SerializeField] private List<string> m_numbers = new List<string>();
	[SerializeField] private UILabel m_label;
	[SerializeField] private GameObject m_parent;
	[SerializeField] private GameObject[] m_numberLabels; 
	private float m_timeLeft;
	[SerializeField] private int m_val;
	private float m_distance;
	/// <summary>
	/// Alignment of the source label: 1 for right, 0 for centre, -1 for left pivots. SetNumber uses
	/// it to shift the row so it lines up with the source text.
	/// </summary>
	private int m_offset = 1;
	#endregion
	#region Event Handler
	
	private void Awake() {
		m_label = GetComponent<UILabel>();
		if(m_label == null) {
			return;
		}
		m_parent = new GameObject(gameObject.name + "_Ani");
		m_parent.transform.parent = m_label.transform.parent;
		m_parent.AddComponent<UIPanel>();
		// z of -3 places the animated panel in front of the source label.
		m_parent.transform.localPosition = new Vector3(m_label.transform.localPosition.x, m_label.transform.localPosition.y, -3);
		m_parent.transform.localScale = Vector3.one;
		m_parent.layer = m_label.gameObject.layer;
		
		if(m_label.pivot == UIWidget.Pivot.BottomRight || m_label.pivot == UIWidget.Pivot.Right || m_label.pivot == UIWidget.Pivot.TopRight) {
			m_offset = 1;
		} else if(m_label.pivot == UIWidget.Pivot.Bottom || m_label.pivot == UIWidget.Pivot.Center || m_label.pivot == UIWidget.Pivot.Top) {
			m_offset = 0;
		} else {
			m_offset = -1;
		}
		
		m_distance = m_label.spacing.x;
	}
	
	private void Update() {
		if(m_timeLeft > 0) {
			m_timeLeft -= Time.deltaTime;
			if(m_timeLeft <= 0) {
				// Fires once, when the longest animation has ended, bringing back the label that
				// PlayIncrease or PlayDecrease hid.
				m_label.alpha = 1;
			}
		}
	}
	#endregion
	#region Main Method
	
	public void Play(int val) {
		if(m_label == null) {
			return;
		}
		m_val = val;
		// Zero shows nothing; otherwise the row would hold only a sign.
		if(m_val == 0) {
			return;
		}
		SetNumber();
		StartAnimation();
	}
	#endregion
	#region Minor Method
	
	private void SetNumber() {
		int val = m_val > 0 ? m_val : -m_val;
		m_numbers.Clear();
		int i = 0;
		// Digits are collected lowest first, with a comma before every fourth, seventh and later
		// digit. For -1234 the list is 4, 3, 2, comma, 1, minus.
		while(val > 0) {
			if(i > 0 && i % 3 == 0) {
				m_numbers.Add(",");
			}
			m_numbers.Add((val % 10).ToString());
			val = Mathf.FloorToInt(val / 10);
			i++;
		}
		m_numbers.Add(m_val > 0 ? "+" : "-");
		if(m_numberLabels != null && m_numberLabels.Length > 0) {
			// Destroys the labels from a previous Play before building new ones.
			foreach(GameObject go in m_numberLabels) {
				Destroy(go);
			}
		}
		m_numberLabels = new GameObject[m_numbers.Count];
		float offset = 0;
		for(int j = 0; j < m_numbers.Count; j++) {
			m_numberLabels[j] = new GameObject();
			m_numberLabels[j].transform.parent = m_parent.transform;
			m_numberLabels[j].transform.localScale = m_label.transform.localScale;
			// Each character is named by the power of ten of its list position, which counts the
			// comma as a position.
			m_numberLabels[j].name = ((int)Mathf.Pow(10, j)).ToString();
			m_numberLabels[j].layer = m_parent.layer;
			UILabel label = m_numberLabels[j].AddComponent<UILabel>();
			label.font = m_label.font;
			// Every character is right-pivoted, at the same vertical pivot as the source, so that
			// each one can be placed by its right edge.
			if(m_label.pivot == UIWidget.Pivot.Bottom || m_label.pivot == UIWidget.Pivot.BottomLeft || m_label.pivot == UIWidget.Pivot.BottomRight) {
				label.pivot = UIWidget.Pivot.BottomRight;
			} else if(m_label.pivot == UIWidget.Pivot.Center || m_label.pivot == UIWidget.Pivot.Left || m_label.pivot == UIWidget.Pivot.Right) {
				label.pivot = UIWidget.Pivot.Right;
			} else {
				label.pivot = UIWidget.Pivot.TopRight;
			}
			label.text = m_numbers[j];
			
			if(j > 0) {
				// The first list entry sits at x 0 and each later one is placed left by the widths
				// already used plus m_distance, so the row grows right to left and reads normally.
				// offset ends as the full row width.
				m_numberLabels[j].transform.localPosition = new Vector3(-offset, m_numberLabels[j - 1].transform.localPosition.y, -2);
				offset += m_numberLabels[j].GetComponent<UILabel>().relativeSize.x * m_numberLabels[j].transform.localScale.x + m_distance;
			} else {
				m_numberLabels[j].transform.localPosition = Vector3.zero;
				offset += m_numberLabels[j].GetComponent<UILabel>().relativeSize.x * m_numberLabels[j].transform.localScale.x + m_distance;
			}
			m_numberLabels[j].SetActive(false);
			
		}
		// The row's right edge is at the panel origin. A left-aligned source therefore moves the
		// panel right by the full width, and a centred source moves it by half.
		if(m_offset == -1) {
			m_parent.transform.localPosition = new Vector3(m_label.transform.localPosition.x + offset, m_label.transform.localPosition.y, -3);
		} else if(m_offset == 0) {
			m_parent.transform.localPosition = new Vector3(m_label.transform.localPosition.x + offset / 2, m_label.transform.localPosition.y, -3);
		} else {
			m_parent.transform.localPosition = new Vector3(m_label.transform.localPosition.x, m_label.transform.localPosition.y, -3);
		}
	}
	
	private void StartAnimation() {
		if(m_val > 0) {
			PlayIncrease();
		} else {
			PlayDecrease();
		}
	}
	
	private void PlayIncrease() {
		float duration = 0.5f;
		float interval = 0.1f;
		float fadeChain = 0.2f;
		float stay = 0.3f;
		
		m_label.alpha = 0;
		
		int i = 0;
		foreach(GameObject go in m_numberLabels) {
			//Add effect
			go.GetComponent<UILabel>().color = Color.green;
			
			//Add appear fade
			TweenAlpha fade = go.AddComponent<TweenAlpha>();
			fade.from = 0;
			fade.to = 1f;
			fade.duration = duration;
			// Characters enter one after another, 0.1 s apart, rising 20 units as they fade in.
			fade.delay = interval * i;
			go.GetComponent<UILabel>().alpha = fade.from;
			
			//Add appear move
			Vector3 pos = go.transform.localPosition;
			TweenPosition move = go.AddComponent<TweenPosition>();
			move.from = pos + new Vector3(0, -20, 0);
			move.to = pos;
			move.duration = duration;
			move.delay = interval * i;
			go.transform.localPosition = move.from;
			
			//Add fade
			TweenAlpha fade2 = go.AddComponent<TweenAlpha>();
			fade2.from = 1f;
			fade2.to = 0;
			fade2.duration = fadeChain;
			// All characters fade out together. For six characters the fade-out starts at 0.6 +
			// 0.5 + 0.3 = 1.4 s and they are destroyed at 1.6 s.
			fade2.delay = interval * m_numberLabels.Length + duration + stay;

			//Destroy
			Destroy(go, interval * m_numberLabels.Length + duration + fadeChain + stay);
			
			//Activate
			go.SetActive(true);
			i++;
		}
		
		// The same total as the destroy time, so the source label returns only after the last
		// character is gone.
		m_timeLeft = interval * m_numberLabels.Length + duration + fadeChain + stay;
	}
	
	private void PlayDecrease() {
		float duration = 0.5f;
		float interval = 0.1f;
		float stay = 0.3f;
		
		m_label.alpha = 0;
		
		int i = 0;
		foreach(GameObject go in m_numberLabels) {
			//Add effect
			go.GetComponent<UILabel>().color = Color.red;
			
			//Add fade
			TweenAlpha fade = go.AddComponent<TweenAlpha>();
			fade.from = 1f;
			fade.to = 0;
			fade.duration = duration;
			// After a 0.3 s hold, each character in turn fades and sinks 20 units, and is
			// destroyed the moment its own fade ends.
			fade.delay = stay + interval * i;
			go.GetComponent<UILabel>().alpha = fade.from;
			
			//Add move
			Vector3 pos = go.transform.localPosition;
			TweenPosition move = go.AddComponent<TweenPosition>();
			move.from = pos;
			move.to = pos + new Vector3(0, -20, 0);
			move.duration = duration;
			move.delay = stay + interval * i;
			go.transform.localPosition = move.from;
			
			//Destroy
			Destroy(go, stay + interval * i + duration);
			
			//Activate
			go.SetActive(true);
			i++;
		}
		
		// Equals the destroy time of the last character: 0.3 + 0.1 × n + 0.5.
		m_timeLeft = stay + interval * m_numberLabels.Length + duration;
	}
	#endregion
}
