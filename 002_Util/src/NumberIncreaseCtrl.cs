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
	bool m_destroyOnFinish;
	bool m_playing = false;

	/// <summary>
	/// Counts label from start to end over duration seconds, reusing the counter already on the
	/// label, so a new count replaces one still running. With useScript the number is shown
	/// through the script scriptKey, e.g. "COMMON_UNIT_RANK".
	/// </summary>
	public static NumberIncreaseCtrl GO(UILabel label, int start, int end, float duration, bool useComma = true, GameObject parent = null, bool useScript = false, string scriptKey = null)
	{
		NumberIncreaseCtrl ctrl = GetOrAddComponent<NumberIncreaseCtrl>(label.gameObject);

		ctrl.m_scriptKey = useScript ? scriptKey : null;
		ctrl.Go(start, end, duration, useComma, string.Empty, string.Empty, parent);
		return ctrl;
	}

	/// <summary>
	/// Starts the count. The text is prefix + number + suffix, the number with digit grouping when
	/// useComma is set (12345 shows as 12,345). With destroyOnFinish this counter removes itself when
	/// the count ends. parent (the screen that starts the count) is not used: nothing in the game
	/// waits for the end of a count.
	/// </summary>
	public void Go(int start, int end, float duration, bool useComma, string prefix, string suffix, GameObject parent, bool destroyOnFinish = false)
	{
		m_label = GetComponent<UILabel>();
		m_from = start;
		m_to = end;
		m_duration = duration;
		m_elapsed = 0f;
		m_useComma = useComma;
		m_prefix = prefix;
		m_suffix = suffix;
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
