/*
 * Wraps Dictionary so that reading a missing or null key returns default instead of throwing, and
 * null-key writes are silently dropped. Members use new, so callers holding a plain Dictionary
 * reference get the throwing behavior.
 */
using System;
using System.Collections.Generic;

public class SafeDictionary<TKey, TValue> :
	Dictionary<TKey, TValue>
{
	public SafeDictionary()
	{

	}

	#region Public Method

	public new virtual TValue this[TKey key]
	{
		get
		{
			if (key == null || ContainsKey(key) == false)
			{
				return default(TValue);
			}

			return base[key];
		}
		set
		{
			if (key == null)
			{
				return;
			}

			if (ContainsKey(key))
			{
				base[key] = value;
			}
			else
			{
				Add(key, value);
			}
		}
	}//this

	public new void Add(TKey key, TValue value)
	{
		if (key == null)
		{
			return;
		}//if

		// A duplicate non-null key still throws ArgumentException, as it does in Dictionary.
		base.Add(key, value);
	}//Add

	public new bool ContainsKey(TKey key)
	{
		if (key == null)
		{
			return false;
		}

		return base.ContainsKey(key);
	}

	#endregion Public Method

	public TValue[] ToValueArray()
	{
		var valueArr = new TValue[Count];
		// Returns a snapshot array in the dictionary's enumeration order.
		Values.CopyTo(valueArr, 0);

		return valueArr;
	}//ToValueArray
}
