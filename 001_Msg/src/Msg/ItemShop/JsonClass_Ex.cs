/*
 * Defines eight serializable message classes, each holding a few public int, string or enum fields
 * and converting them to and from JSON through Newtonsoft's JObject. Each class follows the same
 * cycle. Parse or Load reads JSON text or a JObject, matches property names against the fields and
 * fills them. ToJObject and Store write the fields back out under the same names, and CopyFrom
 * copies field by field between two instances of one class. The static Get_ helpers read a field
 * from a possibly null instance and give zero or null instead of throwing. Only the two classes
 * with msgCode and msgStr turn a JSON syntax error into an error code.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.ItemShop
{
	#region Message

	[Serializable]
	public class AnsSellItem : NullCheck, IJsonClass
	{
		/// <summary>
		/// Returned by GetClassName and used as the prefix of the warning that Load logs when it is
		/// handed a null JObject.
		/// </summary>
		public const string ClassName = "AnsSellItem";
		
		/// <summary>
		/// msgCode and msgStr are overwritten with an error code and text when Load(string) meets
		/// malformed JSON. After loading, a nonzero msgCode can therefore come from the parse as
		/// well as from the received properties.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public int c_cnt;
		public int d_gold;
		public int c_gold;

		/// <summary>
		/// Starts from the cleared state: zero for every int and null for msgStr. These are the
		/// same values the Get_ helpers return for a null instance.
		/// </summary>
		public AnsSellItem()
		{
			Clear();
		}

		/// <summary>
		/// Assigns all five fields directly, so Clear is not needed here: no field is left unset.
		/// </summary>
		public AnsSellItem(int msgCode, string msgStr, int c_cnt, int d_gold, int c_gold)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.c_cnt = c_cnt;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// These readers tolerate a null instance and return 0 or null for it. A caller can pass
		/// the result of Parse straight in without a null check; for example, Get_msgCode(null) is
		/// 0, the same as for a cleared instance.
		/// </summary>
		public static int Get_msgCode(AnsSellItem value) { return (null == value) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsSellItem value) { return (null == value) ? null : value.msgStr; }
		public static int Get_c_cnt(AnsSellItem value) { return (null == value) ? 0 : value.c_cnt; }
		public static int Get_d_gold(AnsSellItem value) { return (null == value) ? 0 : value.d_gold; }
		public static int Get_c_gold(AnsSellItem value) { return (null == value) ? 0 : value.c_gold; }

		/// <summary>
		/// Returns null only for null, empty or the literal text "null". Any other input yields an
		/// instance even when Load fails, so a malformed text gives an object whose msgCode is
		/// -7296, not a null.
		/// </summary>
		public static AnsSellItem Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new AnsSellItem();
			value.Load(jsonText);
			return value;
		}

		/// <summary>
		/// A null JObject gives null. Otherwise Load fills a fresh instance, and fields absent from
		/// the object stay at their cleared values.
		/// </summary>
		public static AnsSellItem Parse(JObject json)
		{
			if (null == json) return null;
			var value = new AnsSellItem();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.msgCode = 0;
			this.msgStr = null;
			this.c_cnt = 0;
			this.d_gold = 0;
			this.c_gold = 0;
		}

		/// <summary>
		/// Returns false for null, empty or "null" text without touching the fields. When
		/// JObject.Parse throws, the error code and its formatted message are written first.
		/// Load(null) then logs a second warning and returns false, so the caller sees false while
		/// the instance still carries the error code.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// This code is passed as the single format argument of the COMMON_ERROR_MSG script
				// entry, and it stays in msgCode for callers to test.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { this.msgCode });
				Debug.LogWarning(ex.ToString());
			}
			// json is still null here if parsing threw, and the null branch of Load(JObject) then
			// supplies the false result.
			return Load(json);
		}

		/// <summary>
		/// Overwrites only the fields whose property names appear. It does not call Clear, so a
		/// reused instance keeps earlier values for missing keys. Unknown properties are skipped,
		/// and the result is true even when no name matched. Example: {"c_cnt":3,"extra":1} on a
		/// fresh instance gives c_cnt 3 and leaves msgCode 0, msgStr null and both gold fields 0.
		/// </summary>
		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					// Names must match exactly, including case, because a switch on a string
					// compares ordinally.
					switch (name)
					{
						case "msgCode": this.msgCode = JsonClassUtil.ToInteger(jToken); break;
						case "msgStr": this.msgStr = JsonClassUtil.ToString(jToken); break;
						case "c_cnt": this.c_cnt = JsonClassUtil.ToInteger(jToken); break;
						case "d_gold": this.d_gold = JsonClassUtil.ToInteger(jToken); break;
						case "c_gold": this.c_gold = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Compact output, with no indentation or line breaks.
		/// </summary>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Returns null only when ToJObject returns null. Otherwise it returns the text of all five
		/// properties in the order they are added.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		/// <summary>
		/// Uses the same property names that Load matches, so text from Store can be fed back to
		/// Parse.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				json.Add("c_cnt", this.c_cnt);
				json.Add("d_gold", this.d_gold);
				json.Add("c_gold", this.c_gold);
			}
			catch
			{
				// Any exception from the adds is swallowed and reported as a null result rather
				// than a partially filled object.
				return null;
			}
			return json;
		}

		/// <summary>
		/// A null argument or an object of another type gives false and leaves the fields
		/// unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsSellItem) return CopyFrom((AnsSellItem)value);
			return false;
		}

		/// <summary>
		/// Copies every field; msgStr afterwards refers to the same string instance as the source.
		/// </summary>
		public bool CopyFrom(AnsSellItem value)
		{
			if (null == value) return false;
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.c_cnt = value.c_cnt;
			this.d_gold = value.d_gold;
			this.c_gold = value.c_gold;
			return true;
		}

		#endregion
	}

	[Serializable]
	public class AnsUseItem : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsUseItem";
		
		/// <summary>
		/// Same names and types as the first three fields of AnsSellItem, so Load and Store handle
		/// them the same way.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public int c_cnt;

		public AnsUseItem()
		{
			Clear();
		}

		public AnsUseItem(int msgCode, string msgStr, int c_cnt)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.c_cnt = c_cnt;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_msgCode(AnsUseItem value) { return (null == value) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsUseItem value) { return (null == value) ? null : value.msgStr; }
		public static int Get_c_cnt(AnsUseItem value) { return (null == value) ? 0 : value.c_cnt; }

		/// <summary>
		/// As with AnsSellItem, only null, empty or "null" text gives null. Malformed text yields
		/// an instance carrying the -7296 error code.
		/// </summary>
		public static AnsUseItem Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new AnsUseItem();
			value.Load(jsonText);
			return value;
		}

		public static AnsUseItem Parse(JObject json)
		{
			if (null == json) return null;
			var value = new AnsUseItem();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.msgCode = 0;
			this.msgStr = null;
			this.c_cnt = 0;
		}

		/// <summary>
		/// Mirrors AnsSellItem.Load(string): a parse exception sets msgCode to -7296 and msgStr to
		/// the formatted COMMON_ERROR_MSG before the reload of null returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { this.msgCode });
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Only msgCode, msgStr and c_cnt are recognized. Any gold properties present in the JSON
		/// are ignored by this class.
		/// </summary>
		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					switch (name)
					{
						case "msgCode": this.msgCode = JsonClassUtil.ToInteger(jToken); break;
						case "msgStr": this.msgStr = JsonClassUtil.ToString(jToken); break;
						case "c_cnt": this.c_cnt = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				// Three properties are written, so Store on this class never emits d_gold or
				// c_gold.
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				json.Add("c_cnt", this.c_cnt);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is AnsUseItem) return CopyFrom((AnsUseItem)value);
			return false;
		}

		/// <summary>
		/// Copies all three fields, and msgStr shares the source's string instance.
		/// </summary>
		public bool CopyFrom(AnsUseItem value)
		{
			if (null == value) return false;
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.c_cnt = value.c_cnt;
			return true;
		}

		#endregion
	}

	[Serializable]
	public class ReqBattleContinue : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqBattleContinue";
		
		/// <summary>
		/// The single integer field, read and written under the JSON name usn.
		/// </summary>
		public int usn;

		public ReqBattleContinue()
		{
			Clear();
		}

		/// <summary>
		/// Sets the only field, so nothing is left for Clear to reset.
		/// </summary>
		public ReqBattleContinue(int usn)
		{
			this.usn = usn;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_usn(ReqBattleContinue value) { return (null == value) ? 0 : value.usn; }

		/// <summary>
		/// Malformed text still gives a non-null instance with usn 0. That result cannot be told
		/// apart from a message that really carried usn 0.
		/// </summary>
		public static ReqBattleContinue Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new ReqBattleContinue();
			value.Load(jsonText);
			return value;
		}

		public static ReqBattleContinue Parse(JObject json)
		{
			if (null == json) return null;
			var value = new ReqBattleContinue();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.usn = 0;
		}

		/// <summary>
		/// Unlike the two classes with msgCode, a parse failure here only logs the exception. usn
		/// keeps whatever value it had, and Load(null) supplies the false result.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// An empty object {} returns true and leaves usn unchanged.
		/// </summary>
		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					switch (name)
					{
						case "usn": this.usn = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		/// <summary>
		/// Produces {"usn":n}; a null return from here makes Store return null too.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				json.Add("usn", this.usn);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqBattleContinue) return CopyFrom((ReqBattleContinue)value);
			return false;
		}

		/// <summary>
		/// Returns false only for a null argument; otherwise usn is copied and the result is true.
		/// </summary>
		public bool CopyFrom(ReqBattleContinue value)
		{
			if (null == value) return false;
			this.usn = value.usn;
			return true;
		}

		#endregion
	}

	[Serializable]
	public class ReqBuyEventCard : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqBuyEventCard";
		
		/// <summary>
		/// The only field, read and written under the JSON name iesisn.
		/// </summary>
		public int iesisn;

		public ReqBuyEventCard()
		{
			Clear();
		}

		public ReqBuyEventCard(int iesisn)
		{
			this.iesisn = iesisn;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_iesisn(ReqBuyEventCard value) { return (null == value) ? 0 : value.iesisn; }

		/// <summary>
		/// Returns an instance for any non-empty text other than "null". A failed load leaves
		/// iesisn at 0.
		/// </summary>
		public static ReqBuyEventCard Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new ReqBuyEventCard();
			value.Load(jsonText);
			return value;
		}

		public static ReqBuyEventCard Parse(JObject json)
		{
			if (null == json) return null;
			var value = new ReqBuyEventCard();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.iesisn = 0;
		}

		/// <summary>
		/// A parse exception is logged and the fields stay as they were, because this class has no
		/// error code to set.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// A missing iesisn property leaves the field unchanged, and the method still reports true.
		/// </summary>
		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					switch (name)
					{
						case "iesisn": this.iesisn = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				json.Add("iesisn", this.iesisn);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqBuyEventCard) return CopyFrom((ReqBuyEventCard)value);
			return false;
		}

		public bool CopyFrom(ReqBuyEventCard value)
		{
			if (null == value) return false;
			this.iesisn = value.iesisn;
			return true;
		}

		#endregion
	}

	[Serializable]
	public class ReqBuyEventGacha : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqBuyEventGacha";
		
		/// <summary>
		/// Holds the same single field name and JSON key as ReqBuyEventCard, with identical load
		/// and store behavior.
		/// </summary>
		public int iesisn;

		public ReqBuyEventGacha()
		{
			Clear();
		}

		public ReqBuyEventGacha(int iesisn)
		{
			this.iesisn = iesisn;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_iesisn(ReqBuyEventGacha value) { return (null == value) ? 0 : value.iesisn; }

		public static ReqBuyEventGacha Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new ReqBuyEventGacha();
			value.Load(jsonText);
			return value;
		}

		public static ReqBuyEventGacha Parse(JObject json)
		{
			if (null == json) return null;
			var value = new ReqBuyEventGacha();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.iesisn = 0;
		}

		/// <summary>
		/// Parse errors are only logged; the false result comes from the null reload below.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					switch (name)
					{
						case "iesisn": this.iesisn = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				// The key written here is the one Load matches, so Store output reloads into
				// iesisn.
				json.Add("iesisn", this.iesisn);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqBuyEventGacha) return CopyFrom((ReqBuyEventGacha)value);
			return false;
		}

		public bool CopyFrom(ReqBuyEventGacha value)
		{
			if (null == value) return false;
			this.iesisn = value.iesisn;
			return true;
		}

		#endregion
	}

	[Serializable]
	public class ReqBuyEventItem : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqBuyEventItem";
		
		/// <summary>
		/// Same single iesisn field and key as the other two iesisn classes; only ClassName and the
		/// type differ.
		/// </summary>
		public int iesisn;

		public ReqBuyEventItem()
		{
			Clear();
		}

		public ReqBuyEventItem(int iesisn)
		{
			this.iesisn = iesisn;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_iesisn(ReqBuyEventItem value) { return (null == value) ? 0 : value.iesisn; }

		public static ReqBuyEventItem Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new ReqBuyEventItem();
			value.Load(jsonText);
			return value;
		}

		public static ReqBuyEventItem Parse(JObject json)
		{
			if (null == json) return null;
			var value = new ReqBuyEventItem();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.iesisn = 0;
		}

		/// <summary>
		/// On malformed text the warning carries the exception, followed by a second warning naming
		/// this class.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					switch (name)
					{
						case "iesisn": this.iesisn = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				json.Add("iesisn", this.iesisn);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// The type check rejects the other iesisn classes too, even though their fields match.
			if (value is ReqBuyEventItem) return CopyFrom((ReqBuyEventItem)value);
			return false;
		}

		public bool CopyFrom(ReqBuyEventItem value)
		{
			if (null == value) return false;
			this.iesisn = value.iesisn;
			return true;
		}

		#endregion
	}

	[Serializable]
	public class ReqBuyItem : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqBuyItem";
		
		/// <summary>
		/// issn and cnt are plain ints, while imsn is an enum carried in JSON as its integer value.
		/// </summary>
		public int issn;
		public Enum.MoneyType imsn;
		public int cnt;

		public ReqBuyItem()
		{
			Clear();
		}

		/// <summary>
		/// Assigns all three fields, including the enum, without range checks.
		/// </summary>
		public ReqBuyItem(int issn, Enum.MoneyType imsn, int cnt)
		{
			this.issn = issn;
			this.imsn = imsn;
			this.cnt = cnt;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_issn(ReqBuyItem value) { return (null == value) ? 0 : value.issn; }
		/// <summary>
		/// For a null instance this returns the enum value whose underlying number is 0, whether or
		/// not MoneyType names such a member.
		/// </summary>
		public static Enum.MoneyType Get_imsn(ReqBuyItem value) { return (null == value) ? (Enum.MoneyType)0 : value.imsn; }
		public static int Get_cnt(ReqBuyItem value) { return (null == value) ? 0 : value.cnt; }

		public static ReqBuyItem Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new ReqBuyItem();
			value.Load(jsonText);
			return value;
		}

		public static ReqBuyItem Parse(JObject json)
		{
			if (null == json) return null;
			var value = new ReqBuyItem();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.issn = 0;
			// The literal 0 converts implicitly to any enum type, so imsn resets to the underlying
			// value 0.
			this.imsn = 0;
			this.cnt = 0;
		}

		/// <summary>
		/// A parse failure is only logged. All three fields keep their previous values, and the
		/// result is false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					switch (name)
					{
						case "issn": this.issn = JsonClassUtil.ToInteger(jToken); break;
						// Casting an integer to an enum performs no range check, so a number that
						// MoneyType does not define is stored as it is.
						case "imsn": this.imsn = (Enum.MoneyType)JsonClassUtil.ToInteger(jToken); break;
						case "cnt": this.cnt = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				json.Add("issn", this.issn);
				// Written as its underlying int so that the JSON holds a number, which is the form
				// Load reads back through ToInteger.
				json.Add("imsn", (int)this.imsn);
				json.Add("cnt", this.cnt);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqBuyItem) return CopyFrom((ReqBuyItem)value);
			return false;
		}

		public bool CopyFrom(ReqBuyItem value)
		{
			// Copies all three fields, including the enum value as it stands.
			if (null == value) return false;
			this.issn = value.issn;
			this.imsn = value.imsn;
			this.cnt = value.cnt;
			return true;
		}

		#endregion
	}

	[Serializable]
	public class ReqBuyItemByMedal : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqBuyItemByMedal";
		
		/// <summary>
		/// The only field, read and written under the JSON name imssn.
		/// </summary>
		public int imssn;

		public ReqBuyItemByMedal()
		{
			Clear();
		}

		public ReqBuyItemByMedal(int imssn)
		{
			this.imssn = imssn;
		}

		#region IJson Class
		
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_imssn(ReqBuyItemByMedal value) { return (null == value) ? 0 : value.imssn; }

		/// <summary>
		/// An instance is returned for any text other than null, empty or "null", even when loading
		/// it fails.
		/// </summary>
		public static ReqBuyItemByMedal Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new ReqBuyItemByMedal();
			value.Load(jsonText);
			return value;
		}

		public static ReqBuyItemByMedal Parse(JObject json)
		{
			if (null == json) return null;
			var value = new ReqBuyItemByMedal();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.imssn = 0;
		}

		/// <summary>
		/// Logs a parse exception without changing imssn, then returns false via the null branch of
		/// Load(JObject).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach(var child in json.Children())
			{
				if (child is JProperty)
				{
					var jProperty = child as JProperty;
					var name = jProperty.Name;
					var jToken = jProperty.Value;

					switch (name)
					{
						// Only the exact key imssn is matched; any other property name, including
						// a different case, is ignored.
						case "imssn": this.imssn = JsonClassUtil.ToInteger(jToken); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;

			var jsonObject = ToJObject();
			if (null != jsonObject)
			{
				jsonText = jsonObject.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
				// Produces {"imssn":n}, which Parse turns back into an instance holding the same
				// key.
				json.Add("imssn", this.imssn);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqBuyItemByMedal) return CopyFrom((ReqBuyItemByMedal)value);
			return false;
		}

		/// <summary>
		/// A null argument gives false; otherwise imssn is copied and the result is true.
		/// </summary>
		public bool CopyFrom(ReqBuyItemByMedal value)
		{
			if (null == value) return false;
			this.imssn = value.imssn;
			return true;
		}

		#endregion
	}
	#endregion
}
