/*
 * Holds one record of four integers keyed by igbtsn and converts it to and from Newtonsoft JSON,
 * while InfoGuildBattleTicketMap stores many such records by that single key. Text goes through
 * JObject parsing into Load(JObject), which assigns only the property names it recognises and
 * leaves other fields as they were. The map's Load methods turn each array element or property
 * value into a record with Parse(JObject). Store runs the reverse path, calling ToJObject per
 * record inside ToJArray and producing the array shape Load(JArray) reads back. CopyFrom merges
 * field by field or entry by entry.
 */
using Newtonsoft.Json.Linq;
using System;

using UnityEngine;

namespace Info
{
	/// <summary>
	/// Zero is both the cleared value of every field and what the static Get_ helpers return for a
	/// null record.
	/// </summary>
	[System.Serializable]
	public class InfoGuildBattleTicket : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildBattleTicket";

		public int igbtsn;             // 기본 키
		/// <summary>
		/// gticket_chargecnt_min and gticket_chargecnt_max are plain data here. Nothing in this
		/// class compares them or checks that min does not exceed max.
		/// </summary>
		public int gticket_chargecnt_min;
		public int gticket_chargecnt_max;
		public int d_cash;


		/// <summary>
		/// Load only writes the properties it finds, so starting from Clear means missing JSON
		/// properties read as zero.
		/// </summary>
		public InfoGuildBattleTicket()
		{
			Clear();
		}

		/// <summary>
		/// All four arguments are int, so argument order is the only thing that keeps them from
		/// being mixed up.
		/// </summary>
		public InfoGuildBattleTicket(int igbtsn, int gticket_chargecnt_min, int gticket_chargecnt_max, int d_cash)
		{
			this.igbtsn = igbtsn;
			this.gticket_chargecnt_min = gticket_chargecnt_min;
			this.gticket_chargecnt_max = gticket_chargecnt_max;
			this.d_cash = d_cash;
		}

		////////////////////////////////////////////////////////////////////////////////////
		//名称
		////////////////////////////////////////////////////////////////////////////////////
		#region member method

		public string GetClassName()
		{
			return InfoGuildBattleTicket.ClassName;
		}

		/// <summary>
		/// For example, Get_d_cash(null) returns 0 instead of throwing.
		/// </summary>
		public static int Get_igbtsn(InfoGuildBattleTicket value) { return value != null ? value.igbtsn : 0; }
		public static int Get_gticket_chargecnt_min(InfoGuildBattleTicket value) { return value != null ? value.gticket_chargecnt_min : 0; }
		public static int Get_gticket_chargecnt_max(InfoGuildBattleTicket value) { return value != null ? value.gticket_chargecnt_max : 0; }
		public static int Get_d_cash(InfoGuildBattleTicket value) { return value != null ? value.d_cash : 0; }

		////////////////////////////////////////////////////////////////////////////////////
		//载入 储存
		////////////////////////////////////////////////////////////////////////////////////

		/** 文字列(JOSN格式) 变换 **/
		public static InfoGuildBattleTicket Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			// Load's result is dropped, so malformed text still returns an instance with all
			// fields zero.
			InfoGuildBattleTicket ret = new InfoGuildBattleTicket();
			ret.Load(jsonText);
			return ret;
		}

		/** Json变换 **/
		public static InfoGuildBattleTicket Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			InfoGuildBattleTicket ret = new InfoGuildBattleTicket();
			ret.Load(json);
			return ret;
		}

		/** 初始化 **/
		public void Clear()
		{
			this.igbtsn = 0;
			this.gticket_chargecnt_min = 0;
			this.gticket_chargecnt_max = 0;
			this.d_cash = 0;
		}
		#endregion

		////////////////////////////////////////////////////////////////////////////////////
		// IJsonClass成员方法
		////////////////////////////////////////////////////////////////////////////////////
		#region member method

		/// <summary> PK 取得 1 </summary>
		public int GetPK1()
		{
			// There is only one key part, matching the map's single int key.
			return this.igbtsn;
		}

		/// <summary> Json载入 </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;

			// Parse failures are logged and swallowed, so json stays null, and Load(JObject) logs
			// again and returns false.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}

			return this.Load(json);
		}

		/// <summary> Json载入 </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("InfoGuildBattleTicket.Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken item = json.First; item != null; item = item.Next)
			{
				if (item is JProperty)
				{
					JProperty jProperty = item as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;

					// The four known names are matched case-sensitively. Unknown names are
					// ignored, and fields with absent names keep their current value.
					switch (name)
					{
						case "igbtsn": this.igbtsn = JsonClassUtil.ToInteger(value); break;
						case "gticket_chargecnt_min": this.gticket_chargecnt_min = JsonClassUtil.ToInteger(value); break;
						case "gticket_chargecnt_max": this.gticket_chargecnt_max = JsonClassUtil.ToInteger(value); break;
						case "d_cash": this.d_cash = JsonClassUtil.ToInteger(value); break;
					}
				}
			}

			return true;
		}

		/** Json储存 **/
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/** Json储存 **/
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string json = null;

			JObject jObject = this.ToJObject();

			if (jObject != null)
			{
				json = jObject.ToString(formatting);
			}

			return json;
		}

		/** Json变换 **/
		public JObject ToJObject()
		{
			JObject jObject = null;

			try
			{
				jObject = new JObject();

				// These names must match the case labels in Load(JObject) for a stored record to
				// read back intact.
				jObject.Add("igbtsn", this.igbtsn);
				jObject.Add("gticket_chargecnt_min", this.gticket_chargecnt_min);
				jObject.Add("gticket_chargecnt_max", this.gticket_chargecnt_max);
				jObject.Add("d_cash", this.d_cash);
			}
			catch
			{
				return null;
			}

			return jObject;
		}

		/** 复制 **/
		public bool CopyFrom(object value)
		{
			if (value is InfoGuildBattleTicket)
			{
				return this.CopyFrom((InfoGuildBattleTicket)value);
			}

			return false;
		}

		/** 复制 **/
		public bool CopyFrom(InfoGuildBattleTicket value)
		{
			// The key is copied too, so after copying GetPK1 reports the source's igbtsn.
			if (value == null)
			{
				return false;
			}

			this.igbtsn = value.igbtsn;
			this.gticket_chargecnt_min = value.gticket_chargecnt_min;
			this.gticket_chargecnt_max = value.gticket_chargecnt_max;
			this.d_cash = value.d_cash;

			return true;
		}
		#endregion
	}

	/// <summary>
	/// The map is keyed by igbtsn. A record's key always comes from its own field, never from its
	/// position or property name in the JSON.
	/// </summary>
	public class InfoGuildBattleTicketMap : SafeDictionary<int, InfoGuildBattleTicket>, IJsonClassMap, IJsonClassMap<InfoGuildBattleTicket>
	{
		////////////////////////////////////////////////////////////////////////////////////
		//名称
		////////////////////////////////////////////////////////////////////////////////////
		#region member method

		/// <summary> 载入 </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			try
			{
				// Arrays and objects are both accepted. Any other token, or a parse error, returns
				// false with nothing logged.
				JToken json = JToken.Parse(jsonText);

				if (json is JArray)
				{
					return this.Load(json as JArray);
				}
				else if (json is JObject)
				{
					return this.Load(json as JObject);
				}
			}
			catch
			{
			}

			return false;
		}

		/** 载入 **/
		public bool Load(JArray jArray)
		{
			// Records are added to the existing entries because the map is not cleared first. An
			// exception mid-loop leaves the records already stored in place.
			try
			{
				foreach (JToken item in jArray)
				{
					// Non-object elements cast to null and are skipped. The truth test on cmd
					// below comes from the NullCheck base.
					InfoGuildBattleTicket cmd = InfoGuildBattleTicket.Parse(item as JObject);

					if (cmd)
					{
						this[cmd.igbtsn] = cmd;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/** 载入 **/
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jproperty in jObject.Values<JProperty>())
				{
					JToken item = jproperty.Value;
					InfoGuildBattleTicket cmd = InfoGuildBattleTicket.Parse(item as JObject);

					if (cmd)
					{
						this[cmd.igbtsn] = cmd;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/** 复制 **/
		public bool CopyFrom(InfoGuildBattleTicketMap map)
		{
			if (map == null)
			{
				return false;
			}

			// Entries missing here are stored as the source's own instances, shared rather than
			// copied. Existing entries are updated in place, so outside references to them see the
			// new values.
			foreach (InfoGuildBattleTicket item in map.Values)
			{
				if (item == null)
				{
					continue;
				}

				InfoGuildBattleTicket value = this[item.igbtsn];

				if (value == null)
				{
					this[item.igbtsn] = item;
				}
				else
				{
					value.CopyFrom(item);
				}
			}

			return true;
		}

		/** Json储存 **/
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/** Json储存 **/
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string json = null;

			JArray jArray = this.ToJArray();

			if (jArray != null)
			{
				json = jArray.ToString(formatting);
			}

			return json;
		}

		/** Json变换 **/
		public JArray ToJArray()
		{
			// This returns an empty array for an empty map, which Store renders as [].
			JArray jArray = new JArray();

			foreach (InfoGuildBattleTicket item in this.ToValueArray())
			{
				// Elements are added as JSON objects, which Load(JArray) reads back on reload.
				jArray.Add(item.ToJObject());
			}

			return jArray;
		}

		/** 字符串变换 **/
		public override string ToString()
		{
			// For example, five entries format as InfoGuildBattleTicket[5].
			return string.Format("{0}[{1}]", "InfoGuildBattleTicket", this.Count);
		}

		InfoGuildBattleTicket[] IJsonClassMap<InfoGuildBattleTicket>.ToValueArray()
		{
			return this.ToValueArray();
		}
		#endregion
	}
}
