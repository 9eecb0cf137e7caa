/*
 * Carries a message of flat values only: a status code and text, eight integers and one string,
 * and converts it to and from JSON through Newtonsoft. Parse builds a cleared instance and fills
 * it through Load, which reads each recognized property into the field of the same name. ToJObject
 * writes the same keys back out, and Store renders that object as text. With no nested objects,
 * CopyFrom is a plain assignment of every field.
 */
namespace Msg.Card
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;
	using Msg;
	using Data;
	
	[System.Serializable]
	public class AnsExtendMaxCard : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsExtendMaxCard";
		public int msgCode;
		public string msgStr;
		public int d_cnt;
		public int c_cnt;
		public int d_cash;
		public int c_cash;
		public int d_gold;
		public int c_gold;
		public string AchievementID;
		public int AchievementType;
		public int AchievementVal;

		public AnsExtendMaxCard()
		{
			Clear();
		}

		public AnsExtendMaxCard(int msgCode, string msgStr, int d_cnt, int c_cnt, int d_cash, int c_cash, int d_gold, int c_gold, string AchievementID, int AchievementType, int AchievementVal)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cnt = d_cnt;
			this.c_cnt = c_cnt;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.AchievementID = AchievementID;
			this.AchievementType = AchievementType;
			this.AchievementVal = AchievementVal;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Getters return 0 or null for a null instance and the stored field otherwise.
		/// </summary>
		public static int Get_msgCode(AnsExtendMaxCard value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsExtendMaxCard value) { return (value == null) ? null : value.msgStr; }
		public static int Get_d_cnt(AnsExtendMaxCard value) { return (value == null) ? 0 : value.d_cnt; }
		public static int Get_c_cnt(AnsExtendMaxCard value) { return (value == null) ? 0 : value.c_cnt; }
		public static int Get_d_cash(AnsExtendMaxCard value) { return (value == null) ? 0 : value.d_cash; }
		public static int Get_c_cash(AnsExtendMaxCard value) { return (value == null) ? 0 : value.c_cash; }
		public static int Get_d_gold(AnsExtendMaxCard value) { return (value == null) ? 0 : value.d_gold; }
		public static int Get_c_gold(AnsExtendMaxCard value) { return (value == null) ? 0 : value.c_gold; }
		public static string Get_AchievementID(AnsExtendMaxCard value) { return (value == null) ? null : value.AchievementID; }
		public static int Get_AchievementType(AnsExtendMaxCard value) { return (value == null) ? 0 : value.AchievementType; }
		public static int Get_AchievementVal(AnsExtendMaxCard value) { return (value == null) ? 0 : value.AchievementVal; }

		/// <summary>
		/// Returns null only for empty text or the literal "null". For example,
		/// Parse("{\"c_cnt\":5}") yields c_cnt 5 with every other field still at its cleared
		/// default.
		/// </summary>
		public static AnsExtendMaxCard Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) return null;

			AnsExtendMaxCard resultCast = new AnsExtendMaxCard();
			resultCast.Load(jsonText);
			
			return resultCast;
		}

		public static AnsExtendMaxCard Parse(JObject json)
		{
			if (json == null) return null;
			
			AnsExtendMaxCard resultCast = new AnsExtendMaxCard();
			resultCast.Load(json);
			
			return resultCast;
		}

		/// <summary>
		/// Gives each integer 0 and each string null, the state a fresh instance starts from before
		/// Load.
		/// </summary>
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			d_cnt = 0;
			c_cnt = 0;
			d_cash = 0;
			c_cash = 0;
			d_gold = 0;
			c_gold = 0;
			AchievementID = null;
			AchievementType = 0;
			AchievementVal = 0;
		}

		/// <summary>
		/// Returns false both for empty input and for text that fails to parse. In the failure case
		/// the instance also gains msgCode -7296 and the matching formatted msgStr before
		/// Load(null) rejects the missing object.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) return false;

			JObject json = null;
			try 
			{
				json = JObject.Parse(jsonText);
			} 
			catch (Exception e) 
			{
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);

				Debug.LogWarning(e.ToString());
			}
			
			return Load(json);
		}
		
		public bool Load(JObject json)
		{
			if (json == null) 
			{
				Debug.LogWarning("AnsExtendMaxCard.Load : Cannot load JObject(null)!");
				return false;
			}
	        
			// Iterates the object's direct children. Property names must match exactly, including
			// case, so "achievementID" would not set AchievementID.
			for (JToken jt = json.First; jt != null; jt = jt.Next) 
			{
				if (jt is JProperty) 
				{
					JProperty jp = jt as JProperty;
					string key = jp.Name;
					JToken jv = jp.Value;

					switch (key) 
					{
 						case "msgCode" :
							msgCode = JsonClassUtil.ToInteger(jv);
							break;
 						case "msgStr" :
							msgStr = JsonClassUtil.ToString(jv);
							break;
 						case "d_cnt" :
							d_cnt = JsonClassUtil.ToInteger(jv);
							break;
 						case "c_cnt" :
							c_cnt = JsonClassUtil.ToInteger(jv);
							break;
 						case "d_cash" :
							d_cash = JsonClassUtil.ToInteger(jv);
							break;
 						case "c_cash" :
							c_cash = JsonClassUtil.ToInteger(jv);
							break;
 						case "d_gold" :
							d_gold = JsonClassUtil.ToInteger(jv);
							break;
 						case "c_gold" :
							c_gold = JsonClassUtil.ToInteger(jv);
							break;
 						case "AchievementID" :
							AchievementID = JsonClassUtil.ToString(jv);
							break;
 						case "AchievementType" :
							AchievementType = JsonClassUtil.ToInteger(jv);
							break;
 						case "AchievementVal" :
							AchievementVal = JsonClassUtil.ToInteger(jv);
							break;
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Produces compact JSON by default; the overload lets a caller ask for indented output.
		/// </summary>
		public string Store() { return Store(Formatting.None); }
		public string Store(Formatting formatting)
		{
			string result = null;
			
			JObject json = ToJObject();
			if (json != null)
				result = json.ToString(formatting);
				
			return result;
		}
		
		/// <summary>
		/// Only scalar values are added here, so this is unlikely to reach its catch in practice.
		/// If it does, the caller gets null, and Store turns that into a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try 
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("d_cnt", d_cnt);
				json.Add("c_cnt", c_cnt);
				json.Add("d_cash", d_cash);
				json.Add("c_cash", c_cash);
				json.Add("d_gold", d_gold);
				json.Add("c_gold", c_gold);
				json.Add("AchievementID", AchievementID);
				json.Add("AchievementType", AchievementType);
				json.Add("AchievementVal", AchievementVal);
			}
			catch 
			{
				return null;
			}
			
			return json;
		}
		
		/// <summary>
		/// A value that is null or of another type returns false without touching any field.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsExtendMaxCard) return CopyFrom((AnsExtendMaxCard)value);
			return false;
		}
		
		/// <summary>
		/// Each field is assigned directly, so afterwards both instances hold the same strings and
		/// equal integers.
		/// </summary>
		public bool CopyFrom(AnsExtendMaxCard value)
		{
			if (value == null) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cnt = value.d_cnt;
			c_cnt = value.c_cnt;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			AchievementID = value.AchievementID;
			AchievementType = value.AchievementType;
			AchievementVal = value.AchievementVal;
			
			return true;
		}
		
		private static Dictionary<string, int> fieldIndexMap;

	}
}
