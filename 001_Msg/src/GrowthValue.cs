/*
 * Holds a per-level list of ints that loads from and stores to comma-separated text. Reads past
 * the end give 0, indexed writes grow the array, and GetAt clamps 1-based levels to the ends.
 * Unity serializes the single array field, and Store and Load(string) round-trip the same text
 * format.
 */
using UnityEngine;

using System.Linq;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public struct GrowthValue :
	System.Collections.IEnumerable
{
	public int this[int index]
	{
		get
		{
			if (m_values == null)
			{
				return 0;
			}//if

			// ElementAtOrDefault gives 0 for any index outside the array, negative ones included.
			return m_values.ElementAtOrDefault(index);
		}
		set
		{
			// A write grows the array to exactly index+1 and copies the old prefix; for example,
			// {4,5} with this[4]=9 becomes {4,5,0,0,9}.
			var requireLength = index + 1;

			if (m_values == null)
			{
				m_values = new int[requireLength];
			}
			else if (m_values.Length < requireLength)
			{
				var oldValues = m_values;
				var prevLength = oldValues.Length;

				m_values = new int[requireLength];
				System.Array.Copy(oldValues, m_values, prevLength);
			}

			m_values[index] = value;
		}//set
	}//this

	public IEnumerator GetEnumerator()
	{
		foreach (var val in m_values)
		{
			yield return val;
		}
	}

	#region Public Method

	public void Set(params int[] values)
	{
		// Set replaces the contents with exactly values.Length entries, shrinking or growing the
		// array as needed.
		if (m_values == null)
		{
			m_values = new int[values.Length];
		}
		else
		{
			System.Array.Resize(ref m_values, values.Length);
		}

		for (var i = values.Length-1; 0 <= i; --i)
		{
			m_values[i] = values[i];
		}
	}

	public int GetAt(int level)
	{
		if (m_values == null || m_values.Length == 0)
		{
			return 0;
		}

		// Levels are 1-based and clamped: with {10,20,30}, GetAt(1) is 10, GetAt(0) is 10 and
		// GetAt(9) is 30.
		var index = Mathf.Clamp(level - 1, 0, m_values.Length - 1);
		return m_values[index];
	}//GetAt

	public bool Load(string source)
	{
		if (string.IsNullOrEmpty(source))
		{
			return false;
		}//if

		var params_tmp = source.Split(',');
		var paramCount = params_tmp.Length;

		m_values = new int[paramCount];
		for (var i = 0; i < paramCount; ++i)
		{
			var val = params_tmp[i];
			int integer;
			// An entry that fails to parse stays 0 but keeps its slot, so "5, x,7" loads as
			// {5,0,7}.
			if (int.TryParse(val.Trim(), out integer))
			{
				m_values[i] = integer;
			}
		}
		return true;
	}//Load

	public bool Load(GrowthValue source)
	{
		var sourceValues = source.m_values;
		if (sourceValues == null)
		{
			return false;
		}

		// Walking from the last index grows the array once, on the first write; entries past the
		// source's length are kept, not cut.
		for (var i = sourceValues.Length - 1; 0 <= i; --i)
		{
			this[i] = sourceValues[i];
		}
		return true;
	}//Load

	public string Store()
	{
		return m_values == null ? string.Empty : string.Join(",",  m_values.Select(i => i.ToString()).ToArray());
	}//Store

	public override string ToString()
	{
		return Store();
	}

	#endregion Public Method

	/// <summary>
	/// Struct copies share this array reference, so indexer writes that don't grow the array show
	/// in every copy.
	/// </summary>
	[UnityEngine.SerializeField] private int[] m_values;
}
