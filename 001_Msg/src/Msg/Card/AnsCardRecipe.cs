/*
 * Maps one JSON object onto a fixed set of public fields and back: a status code and text, two
 * integers, a card and two nested maps. The static Parse methods build a cleared instance and pass
 * it to Load. The string overload of Load parses the text with Newtonsoft and then falls through
 * to the JObject overload, which copies each known property into its field. Store goes the other
 * way through ToJObject, and CopyFrom moves field values between instances. The nested card and
 * maps handle their own JSON through their own Parse, Load and Store calls.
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
	public class AnsCardRecipe : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsCardRecipe";
		public int msgCode;
		public string msgStr;
		public string is_success;
		public int c_gold;
		public int d_gold;
		public global::Data.Card cData;
		public global::Data.AchieveDataMap aDataMap;
		public global::Data.Mail2Map mDataMap;

		public AnsCardRecipe()
		{
			Clear();
		}

		public AnsCardRecipe(int msgCode, string msgStr, string is_success, int c_gold, int d_gold, global::Data.Card cData, global::Data.AchieveDataMap aDataMap, global::Data.Mail2Map mDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.is_success = is_success;
			this.c_gold = c_gold;
			this.d_gold = d_gold;
			this.cData = cData;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Each static getter returns the field, or the type's default (0 or null) when the
		/// instance itself is null. Callers can therefore read a possibly missing message without
		/// their own null check.
		/// </summary>
		public static int Get_msgCode(AnsCardRecipe value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsCardRecipe value) { return (value == null) ? null : value.msgStr; }
		public static string Get_is_success(AnsCardRecipe value) { return (value == null) ? null : value.is_success; }
		public static int Get_c_gold(AnsCardRecipe value) { return (value == null) ? 0 : value.c_gold; }
		public static int Get_d_gold(AnsCardRecipe value) { return (value == null) ? 0 : value.d_gold; }
		public static global::Data.Card Get_cData(AnsCardRecipe value) { return (value == null) ? null : value.cData; }
		public static global::Data.AchieveDataMap Get_aDataMap(AnsCardRecipe value) { return (value == null) ? null : value.aDataMap; }
		public static global::Data.Mail2Map Get_mDataMap(AnsCardRecipe value) { return (value == null) ? null : value.mDataMap; }

		/// <summary>
		/// Empty text or the literal "null" gives null. Any other text yields an instance even when
		/// parsing fails; in that case msgCode holds the error code that Load sets.
		/// </summary>
		public static AnsCardRecipe Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) return null;

			AnsCardRecipe resultCast = new AnsCardRecipe();
			resultCast.Load(jsonText);
			
			return resultCast;
		}

		public static AnsCardRecipe Parse(JObject json)
		{
			if (json == null) return null;
			
			AnsCardRecipe resultCast = new AnsCardRecipe();
			resultCast.Load(json);
			
			return resultCast;
		}

		/// <summary>
		/// Resets every field to its default. The parameterless constructor calls this, so Load
		/// only overwrites what the JSON actually supplies.
		/// </summary>
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			is_success = null;
			c_gold = 0;
			d_gold = 0;
			cData = null;
			aDataMap = null;
			mDataMap = null;
		}

		/// <summary>
		/// Malformed text does not throw. The catch records -7296 in msgCode and a formatted
		/// message in msgStr and leaves json null, so the following Load(null) returns false. Those
		/// two fields stay set on the instance afterwards.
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
				Debug.LogWarning("AnsCardRecipe.Load : Cannot load JObject(null)!");
				return false;
			}
	        
			// Walks the properties in document order. Keys with no matching case are skipped, and
			// fields whose key is absent keep their current values.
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
 						case "c_gold" :
							c_gold = JsonClassUtil.ToInteger(jv);
							break;
 						case "d_gold" :
							d_gold = JsonClassUtil.ToInteger(jv);
							break;
 						case "cData" :
							// The as-cast hands null to Data.Card.Parse when the value is not a
							// JSON object, such as a JSON null or an array.
							cData = Data.Card.Parse(jv as JObject);
							break;
 						case "aDataMap" :
                            // The map is created on first use and then loaded in place, so a map
                            // already on this instance is reused rather than replaced. A value
                            // that is neither an object nor an array leaves the map as it was
                            // created.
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
					}
				}
			}
			
			return true;
		}
		
		public string Store() { return Store(Formatting.None); }
		public string Store(Formatting formatting)
		{
			string result = null;
			
			// Returns null instead of text whenever ToJObject returns null.
			JObject json = ToJObject();
			if (json != null)
				result = json.ToString(formatting);
				
			return result;
		}
		
		/// <summary>
		/// Any exception while building discards the partial object and returns null, including one
		/// raised by calling Store on a null nested field.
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
				json.Add("c_gold", c_gold);
				json.Add("d_gold", d_gold);
				json.Add("cData", cData.Store());
				json.Add("aDataMap", aDataMap.Store());
				json.Add("mDataMap", mDataMap.Store());
			}
			catch 
			{
				return null;
			}
			
			return json;
		}
		
		/// <summary>
		/// Returns false for null or for any other type, leaving this instance untouched.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsCardRecipe) return CopyFrom((AnsCardRecipe)value);
			return false;
		}
		
		public bool CopyFrom(AnsCardRecipe value)
		{
			if (value == null) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			is_success = value.is_success;
			c_gold = value.c_gold;
			d_gold = value.d_gold;
			// A nested object whose runtime type implements IJsonClass is filled in place from
			// value's counterpart. Otherwise, including when this field is null, it takes value's
			// reference, and both instances then share one object.
			if (cData is IJsonClass) 
			{
                if (cData == null)
	            {
		            cData = new global::Data.Card();
	            }
                
				((IJsonClass)cData).CopyFrom(value.cData);
			}
			else cData = value.cData;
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
			
			return true;
		}
		
		private static Dictionary<string, int> fieldIndexMap;

	}
}
