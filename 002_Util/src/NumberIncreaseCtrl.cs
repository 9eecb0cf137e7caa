using UnityEngine;

/// <summary>
/// Counts the number shown by the label on this object from one value to another over a given
/// time. The end value is always shown exactly when the time is up.
/// </summary>
public class NumberIncreaseCtrl : BaseBehaviour
{
	UILabel m_label;
	int m_from;
	int m_to;
	float m_duration;
	float m_elapsed;
	bool m_useComma;
	string m_prefix;
	string m_suffix;
	string m_scriptKey;
	GameObject m_parent;
	bool m_destroyOnFinish;
	bool m_playing = false;

	/// <summary>
	/// Counts label from start to end over duration seconds, reusing the counter already on the
	/// label, so a new count replaces one still running. With useScript the number is shown
	/// through the script scriptKey, e.g. "COMMON_UNIT_RANK".
	/// </summary>
	public static NumberIncreaseCtrl GO(UILabel label, int start, int end, float duration, bool useComma = true, GameObject parent = null, bool useScript = false, string scriptKey = null)
	{
		NumberIncreaseCtrl ctrl = label.gameObject.GetComponent<NumberIncreaseCtrl>();
		if (ctrl == null) ctrl = label.gameObject.AddComponent<NumberIncreaseCtrl>();

		ctrl.m_scriptKey = useScript ? scriptKey : null;
		ctrl.Go(start, end, duration, useComma, string.Empty, string.Empty, parent);
		return ctrl;
	}

	/// <summary>
	/// Starts the count. The text is prefix + number + suffix, the number with digit grouping when
	/// useComma is set (12345 shows as 12,345). When the count ends, parent (if any) gets the
	/// message OnNumberIncreaseFinish, and with destroyOnFinish this counter removes itself.
	/// </summary>
	public void Go(int start, int end, float duration, bool useComma, string prefix, string suffix, GameObject parent, bool destroyOnFinish = false)
	{
		m_label = GetComponent<UILabel>();
		m_from = start;
		m_to = end;
		m_duration = duration;
		m_elapsed = 0f;
		m_useComma = useComma;
		m_prefix = prefix ?? string.Empty;
		m_suffix = suffix ?? string.Empty;
		m_parent = parent;
		m_destroyOnFinish = destroyOnFinish;
		m_playing = true;

		SetNumber(m_from);
	}

	void Update()
	{
		if (m_playing == false)
		{
			return;
		}

		m_elapsed += Time.deltaTime;
		if (m_elapsed < m_duration)
		{
			SetNumber(Mathf.RoundToInt(Mathf.Lerp(m_from, m_to, m_elapsed / m_duration)));
			return;
		}

		m_playing = false;
		SetNumber(m_to);

		if (m_parent != null)
		{
			m_parent.SendMessage("OnNumberIncreaseFinish", gameObject, SendMessageOptions.DontRequireReceiver);
		}
		if (m_destroyOnFinish)
		{
			Destroy(this);
		}
	}

	void SetNumber(int value)
	{
		string number = m_useComma ? value.ToString("N0") : value.ToString();
		if (string.IsNullOrEmpty(m_scriptKey) == false)
		{
			number = FormatScript(m_scriptKey, number);
		}
		m_label.text = m_prefix + number + m_suffix;
	}
}
