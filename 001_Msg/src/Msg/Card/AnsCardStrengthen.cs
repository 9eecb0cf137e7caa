/*
 * Reads and writes a message made of a status code and text, a success string, several integers
 * (c_rank, d_gold, c_gold, c_atk, c_hp, next_success_add_ratio), an is_fullup string and two
 * nested maps. Parse creates a cleared instance and calls Load. Load accepts either text or an
 * already parsed JObject; the text path ends in the JObject path. ToJObject and Store serialize
 * the same fields under the same keys, so a stored instance can be read back through Parse.
 * CopyFrom duplicates another instance field by field.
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
	public class AnsCardStrengthen : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsCardStrengthen";
		public int msgCode;
		public string msgStr;
		public string is_success;
		public int c_rank;
		public int d_gold;
		public int c_gold;
		public int c_atk;
		public int c_hp;
		public global::Data.AchieveDataMap aDataMap;
		public global::Data.Mail2Map mDataMap;
		public int next_success_add_ratio;
		public string is_fullup;

		public AnsCardStrengthen()
		{
			Clear();
		}

		public AnsCardStrengthen(int msgCode, string msgStr, string is_success, int c_rank, int d_gold, 
			int c_gold, int c_atk, int c_hp, global::Data.AchieveDataMap aDataMap, global::Data.Mail2Map mDataMap, int next_success_add_ratio, 
			string is_fullup)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.is_success = is_success;
			this.c_rank = c_rank;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.c_atk = c_atk;
			this.c_hp = c_hp;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
			this.next_success_add_ratio = next_success_add_ratio;
			this.is_fullup = is_fullup;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// The static getters treat a null instance as all defaults: 0 for integers and null for
		/// strings and maps. For example, Get_c_rank(null) returns 0.
		/// </summary>
		public static int Get_msgCode(AnsCardStrengthen value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsCardStrengthen value) { return (value == null) ? null : value.msgStr; }
		public static string Get_is_success(AnsCardStrengthen value) { return (value == null) ? null : value.is_success; }
		public static int Get_c_rank(AnsCardStrengthen value) { return (value == null) ? 0 : value.c_rank; }
		public static int Get_d_gold(AnsCardStrengthen value) { return (value == null) ? 0 : value.d_gold; }
		public static int Get_c_gold(AnsCardStrengthen value) { return (value == null) ? 0 : value.c_gold; }
		public static int Get_c_atk(AnsCardStrengthen value) { return (value == null) ? 0 : value.c_atk; }
		public static int Get_c_hp(AnsCardStrengthen value) { return (value == null) ? 0 : value.c_hp; }
		public static global::Data.AchieveDataMap Get_aDataMap(AnsCardStrengthen value) { return (value == null) ? null : value.aDataMap; }
		public static global::Data.Mail2Map Get_mDataMap(AnsCardStrengthen value) { return (value == null) ? null : value.mDataMap; }
		public static int Get_next_success_add_ratio(AnsCardStrengthen value) { return (value == null) ? 0 : value.next_success_add_ratio; }
		public static string Get_is_fullup(AnsCardStrengthen value) { return (value == null) ? null : value.is_fullup; }

		/// <summary>
		/// Text that is empty or exactly "null" returns null without building anything. All other
		/// text returns a new instance, which may carry the parse error code instead of data.
		/// </summary>
		public static AnsCardStrengthen Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) return null;

			AnsCardStrengthen resultCast = new AnsCardStrengthen();
			resultCast.Load(jsonText);
			
			return resultCast;
		}

		public static AnsCardStrengthen Parse(JObject json)
		{
			if (json == null) return null;
			
			AnsCardStrengthen resultCast = new AnsCardStrengthen();
			resultCast.Load(json);
			
			return resultCast;
		}

		/// <summary>
		/// Sets every field back to 0 or null. Both the constructor and Parse depend on this so
		/// that keys missing from the JSON read as defaults.
		/// </summary>
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			is_success = null;
			c_rank = 0;
			d_gold = 0;
			c_gold = 0;
			c_atk = 0;
			c_hp = 0;
			aDataMap = null;
			mDataMap = null;
			next_success_add_ratio = 0;
			is_fullup = null;
		}

		/// <summary>
		/// On a parse exception the catch sets msgCode to -7296 and msgStr to the formatted common
		/// error text, then logs the exception. The call still goes on to Load(null), which logs
		/// again and returns false.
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
				Debug.LogWarning("AnsCardStrengthen.Load : Cannot load JObject(null)!");
				return false;
			}
	        
			// Only JProperty children are examined, each matched by exact key. For example,
			// {"c_rank":3,"extra":1} sets c_rank to 3 and ignores extra, leaving every other field
			// as it was.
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
 						case "is_success" :
							is_success = JsonClassUtil.ToString(jv);
							break;
 						case "c_rank" :
							c_rank = JsonClassUtil.ToInteger(jv);
							break;
 						case "d_gold" :
							d_gold = JsonClassUtil.ToInteger(jv);
							break;
 						case "c_gold" :
							c_gold = JsonClassUtil.ToInteger(jv);
							break;
 						case "c_atk" :
							c_atk = JsonClassUtil.ToInteger(jv);
							break;
 						case "c_hp" :
							c_hp = JsonClassUtil.ToInteger(jv);
							break;
 						// Both map cases create the map when it is missing and then load it
 						// according to the JSON shape: the object overload for an object and the
 						// array overload for an array. Any other value, such as a JSON null,
 						// leaves a freshly created, unloaded map in place of null.
 						case "aDataMap" :
                            if (aDataMap == null)
	                        {
		                        aDataMap = new global::Data.AchieveDataMap();
	                        }
                            
							if (jv is JObject)
							{
								aDataMap.Load(jv as JObject);
							}
							else if (jv is JArray)
							{
								aDataMap.Load(jv as JArray);
							}
							break;
 						case "mDataMap" :
                            if (mDataMap == null)
	                        {
		                        mDataMap = new global::Data.Mail2Map();
	                        }
                            
							if (jv is JObject)
							{
								mDataMap.Load(jv as JObject);
							}
							else if (jv is JArray)
							{
								mDataMap.Load(jv as JArray);
							}
							break;
 						// These two keys follow the map keys here, but the loop follows the order
 						// of the incoming JSON, so the position of a case has no effect.
 						case "next_success_add_ratio" :
							next_success_add_ratio = JsonClassUtil.ToInteger(jv);
							break;
 						case "is_fullup" :
							is_fullup = JsonClassUtil.ToString(jv);
							break;
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// The parameterless overload writes compact JSON with no indentation.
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
		/// Keys are added in the same order as the fields are declared. If Store on either map
		/// throws, for example because the map is null, the catch returns null for the whole object
		/// and Store then returns null too.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try 
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("is_success", is_success);
				json.Add("c_rank", c_rank);
				json.Add("d_gold", d_gold);
				json.Add("c_gold", c_gold);
				json.Add("c_atk", c_atk);
				json.Add("c_hp", c_hp);
				json.Add("aDataMap", aDataMap.Store());
				json.Add("mDataMap", mDataMap.Store());
				json.Add("next_success_add_ratio", next_success_add_ratio);
				json.Add("is_fullup", is_fullup);
			}
			catch 
			{
				return null;
			}
			
			return json;
		}
		
		/// <summary>
		/// Accepts any object but copies only when it is an AnsCardStrengthen; otherwise it returns
		/// false and changes nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsCardStrengthen) return CopyFrom((AnsCardStrengthen)value);
			return false;
		}
		
		public bool CopyFrom(AnsCardStrengthen value)
		{
			if (value == null) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			is_success = value.is_success;
			c_rank = value.c_rank;
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			c_atk = value.c_atk;
			c_hp = value.c_hp;
			// A map whose runtime type implements IJsonClass copies value's map into itself. A
			// null map instead takes value's reference, so later changes through either instance
			// show in both.
			if (aDataMap is IJsonClass) 
			{
                if (aDataMap == null)
	            {
		            aDataMap = new global::Data.AchieveDataMap();
	            }
                
				((IJsonClass)aDataMap).CopyFrom(value.aDataMap);
			}
			else aDataMap = value.aDataMap;
			if (mDataMap is IJsonClass) 
			{
                if (mDataMap == null)
	            {
		            mDataMap = new global::Data.Mail2Map();
	            }
                
				((IJsonClass)mDataMap).CopyFrom(value.mDataMap);
			}
			else mDataMap = value.mDataMap;
			next_success_add_ratio = value.next_success_add_ratio;
			is_fullup = value.is_fullup;
			
			return true;
		}
		
		private static Dictionary<string, int> fieldIndexMap;

	}
}
