/*
 * Builds nested dictionaries addressed by two or three keys on top of SafeDictionary. Reading an
 * unknown key creates and stores an empty inner table, so lookups never return null. A null key
 * instead gets a private throwaway table. CastValues flattens every leaf value, and Remove walks
 * the keys without creating tables.
 */
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Two-level table: each outer key maps to an inner SafeDictionary, so dict[a][b] reads or writes
/// one value.
/// </summary>
public class MultiKeyDictionary<TKey1, TKey2, TValue> :
	SafeDictionary<TKey1, SafeDictionary<TKey2, TValue>>
{
	public MultiKeyDictionary()
	{

	}

	#region Public Method

	public override SafeDictionary<TKey2, TValue> this[TKey1 key]
	{
		get
		{
			// A null outer key gets a shared scratch table that is emptied on every such access,
			// so anything written through it is lost and never stored.
			if (key == null)
			{
				m_forNullKey.Clear();
				return m_forNullKey;
			}

			SafeDictionary<TKey2, TValue> table;
			TryGetValue(key, out table);

			// A missing outer key creates and stores an empty inner table, so merely reading
			// dict[a] adds key a and raises Count.
			if (table == null)
			{
				table = new SafeDictionary<TKey2, TValue>();
				this[key] = table;
			}
			return table;
		}
	}//this

	/// <summary>
	/// Hides SafeDictionary.ToValueArray: through this type it returns leaf values, but through a
	/// SafeDictionary reference it returns the inner tables.
	/// </summary>
	public TValue[] ToValueArray()
	{
		return CastValues().ToArray();
	}

	public IEnumerable<TValue> CastValues()
	{
		IEnumerable<TValue> result = null;
		foreach (var table in Values)
		{
			if (result == null)
			{
				result = table.Values;
			}
			else
			{
				// Union drops duplicates, but only once a second table exists: inner table {1,1}
				// alone gives [1,1], and adding a table {2} gives [1,2].
				result = result.Union(table.Values);
			}
		}

		if (result == null)
		{
			var emptyTable = new SafeDictionary<TKey2, TValue>();
			result = emptyTable.Values;
		}

		return result;
	}//CastValues

	public virtual bool Remove(TKey1 key1, TKey2 key2)
	{
		// Checking ContainsKey first keeps the auto-creating indexer from adding a table for a
		// missing key; an inner table emptied by Remove stays in place.
		if (ContainsKey(key1) == false)
		{
			return false;
		}//if

		var table = this[key1];
		if (table.ContainsKey(key2) == false)
		{
			return false ;
		}//if

		return table.Remove(key2);
	}//Remove

	/// <summary>
	/// Builds one name[k1][k2] = value line per entry and logs them all as a single message.
	/// </summary>
	public void DebugLog(string name)
	{
		var log = new System.Text.StringBuilder();

		foreach (var itr in this)
		{
			var key1 = itr.Key;
			var table = itr.Value;
			{
				foreach (var itr2 in table)
				{
					var key2 = itr2.Key;
					var value = itr2.Value;
					log.AppendFormat("{0}[{1}][{2}] = {3}", name, key1, key2, value).AppendLine();
				}
			}
		}

		UnityEngine.Debug.Log(log.ToString());
	}//DebugLog

	#endregion Public Method

	//#### 멤버 변수 ####

	//null키의 경우에도 함수 호출 시 Null exception이 발생하지 않도록 함
	private SafeDictionary<TKey2, TValue> m_forNullKey =
		new SafeDictionary<TKey2, TValue>();
}

/// <summary>
/// Three-key form nests the two-key dictionary under a first key and repeats its null-key,
/// auto-create and Remove rules one level up.
/// </summary>
public class MultiKeyDictionary<TKey1, TKey2, TKey3, TValue> :
	SafeDictionary<TKey1, MultiKeyDictionary<TKey2, TKey3, TValue>>
{
	public MultiKeyDictionary()
	{

	}

	#region Public Method

	public override MultiKeyDictionary<TKey2, TKey3, TValue> this[TKey1 key]
	{
		get
		{
			if (key == null)
			{
				m_forNullKey.Clear();
				return m_forNullKey;
			}

			var value = default(MultiKeyDictionary<TKey2, TKey3, TValue>);
			TryGetValue(key, out value);

			if (value == null)
			{
				value = new MultiKeyDictionary<TKey2, TKey3, TValue>();
				this[key] = value;
			}
			return value;
		}
	}//this

	public TValue[] ToValueArray()
	{
		return CastValues().ToArray();
	}

	/// <summary>
	/// Gathers leaf values through each inner CastValues, with the same Union de-duplication.
	/// </summary>
	public IEnumerable<TValue> CastValues()
	{
		IEnumerable<TValue> result = null;
		foreach (var value in Values)
		{
			if (result == null)
			{
				result = value.CastValues();
			}
			else
			{
				result = result.Union(value.CastValues());
			}
		}

		if (result == null)
		{
			var emptyTable = new MultiKeyDictionary<TKey2, TKey3, TValue>();
			result = emptyTable.CastValues();
		}

		return result;
	}//CastValues

	public virtual bool Remove(TKey1 key1, TKey2 key2, TKey3 key3)
	{
		if (ContainsKey(key1) == false)
		{
			return false;
		}//if

		var value = this[key1];
		if (value.ContainsKey(key2) == false)
		{
			return false ;
		}//if

		// The inner Remove checks key2 again and then key3, so a missing key3 returns false and
		// changes nothing.
		return value.Remove(key2, key3);
	}//Remove

	public void DebugLog(string name)
	{
		var log = new System.Text.StringBuilder();

		foreach (var itr in this)
		{
			var key1 = itr.Key;
			var value = itr.Value;
			{
				foreach (var itr2 in value)
				{
					var key2 = itr2.Key;
					var value2 = itr2.Value;
					{
						foreach (var itr3 in value2)
						{
							var key3 = itr3.Key;
							var value3 = itr3.Value;

							log.AppendFormat("{0}[{1}][{2}][{3}] = {4}", name, key1, key2, key3, value3).AppendLine();
						}
					}
				}
			}
		}

		UnityEngine.Debug.Log(log.ToString());
	}//DebugLog

	#endregion Public Method

	//#### 멤버 변수 ####

	//null키의 경우에도 함수 호출 시 Null exception이 발생하지 않도록 함
	private MultiKeyDictionary<TKey2, TKey3, TValue> m_forNullKey =
		new MultiKeyDictionary<TKey2, TKey3, TValue>();
}
