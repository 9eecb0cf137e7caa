/*
 * Carries a result code, a message string, a nested post map and a total count, and converts them
 * between JSON text, a Newtonsoft JObject and this object's fields. Text enters through Parse or
 * Load(string), which parses it and hands the JObject to Load(JObject). That method walks the
 * properties and fills only the fields it recognises. ToJObject and Store run the reverse path,
 * writing the fields back under the same names and serialising the nested map through its own
 * Store. Fields persist between calls, so each Load overlays values onto whatever Clear, a
 * constructor or an earlier load left.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class AnsWriteBoardGuild : NullCheck, IJsonClass
	{
		//------------------------------------------------------------------------------------------
		// 멤버 변수
		public int msgCode;
		public string msgStr;
		/// <summary>
		/// Filled in place: Load reuses an existing map and creates a new one only when this field
		/// is null.
		/// </summary>
		public Data.GuildPostMap gbDataMap;
		public int total_cnt;

		// 상수
		public const string ClassName = "AnsWriteBoardGuild";

		//------------------------------------------------------------------------------------------
		// 생성 & 파괴
		public AnsWriteBoardGuild()
		{
			Clear();
		}

		/// <summary>
		/// Assigns every field directly without calling Clear, and keeps the given map by
		/// reference.
		/// </summary>
		public AnsWriteBoardGuild(int msgCode, string msgStr, Data.GuildPostMap gbDataMap, int total_cnt)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.gbDataMap = gbDataMap;
			this.total_cnt = total_cnt;
		}

		// 멤버 참조
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// The static getters accept a null instance and return the default (0 or null) instead of
		/// throwing.
		/// </summary>
		public static int Get_msgCode(AnsWriteBoardGuild value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsWriteBoardGuild value)
		{
			return (value != null) ? value.msgStr : null;
		}

		public static Data.GuildPostMap Get_gbDataMap(AnsWriteBoardGuild value)
		{
			return (value != null) ? value.gbDataMap : null;
		}

		public static int Get_total_cnt(AnsWriteBoardGuild value)
		{
			return (value != null) ? value.total_cnt : 0;
		}

		// 파싱
		public static AnsWriteBoardGuild Parse(string jsonText)
		{
			// Only empty text and the literal "null" give null; any other text returns an instance
			// even when Load fails, so malformed text yields an object carrying the error code set
			// in Load(string).
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			AnsWriteBoardGuild retError = new AnsWriteBoardGuild();
			retError.Load(jsonText);
			return retError;
		}

		public static AnsWriteBoardGuild Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			AnsWriteBoardGuild retError = new AnsWriteBoardGuild();
			retError.Load(json);
			return retError;
		}

		// 초기화
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
			gbDataMap = default(Data.GuildPostMap);
			total_cnt = default(int);
		}

		// 문자열로부터 로딩
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// A parse failure stores an error code and a formatted message in this instance;
				// json stays null, so the Load call below logs a warning and returns false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		// JObject로부터 로딩
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("AnsWriteBoardGuild.Load : Cannot load JObject(null)!");
				return false;
			}

			// Properties are read in document order; names not listed are skipped, and fields
			// absent from the JSON keep their current values.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					var jp = token as JProperty;
					string name = jp.Name;
					JToken jv = jp.Value;
					switch (name)
					{
						case "msgCode":
						{
							msgCode = JsonClassUtil.ToInteger(jv);
						}
						break;
						case "msgStr":
						{
							msgStr = JsonClassUtil.ToString(jv);
						}
						break;
						case "gbDataMap":
						{
							if (gbDataMap == null)
							{
								gbDataMap = new Data.GuildPostMap();
							}
							// A map written as an object or an array is loaded into the map; any
							// other value leaves the new or existing map as it was.
							if (jv is JObject)
							{
								gbDataMap.Load(jv as JObject);
							}
							else if (jv is JArray)
							{
								gbDataMap.Load(jv as JArray);
							}
						}
						break;
						case "total_cnt":
						{
							total_cnt = JsonClassUtil.ToInteger(jv);
						}
						break;
						default:
						{
						}
						break;
					}
				}
			}

			return true;
		}

		// 문자열로 변환
		public string Store()
		{
			// Produces compact output with no indentation.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		// 문자열로 변환
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string retStr = null;
			JObject json = ToJObject();
			if (json != null)
			{
				retStr = json.ToString(formatting);
			}
			return retStr;
		}

		// JObject로 변환
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				// When gbDataMap is null the field is left out, so loading it back keeps the map null.
				if (gbDataMap != null)
				{
					json.Add("gbDataMap", gbDataMap.Store());
				}
				json.Add("total_cnt", total_cnt);
			}
			catch
			{
				// Any exception while building the object makes the whole result null, which Store
				// turns into a null string.
				return null;
			}

			return json;
		}

		// 객체 복사
		public bool CopyFrom(System.Object value)
		{
			// Null and objects of any other type return false and change nothing.
			if(value is AnsWriteBoardGuild)
			{
				return CopyFrom((AnsWriteBoardGuild)value);
			}
			return false;
		}

		// 객체 복사
		public bool CopyFrom(AnsWriteBoardGuild value)
		{
			if (value == null)
			{
				return false;
			}

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// When the local map is null the is-test fails and the else branch shares value's map
			// reference; a non-null local map that implements IJsonClass instead receives a copy
			// of value's map.
			if(gbDataMap is IJsonClass)
			{
				if(gbDataMap == null)
				{
					gbDataMap = new Data.GuildPostMap();
				}
				(gbDataMap as IJsonClass).CopyFrom(value.gbDataMap);
			}
			else
			{
				gbDataMap = value.gbDataMap;
			}
			total_cnt = value.total_cnt;

			return true;
		}
	}
}
