/*
 * Holds a result code and message plus four pairs of fields with _1 and _2 suffixes: one pair of
 * strings and three pairs of ints. Parse or Load turns text into a JObject and reads each known
 * property into its field. ToJObject and Store write the fields back under the same names.
 * CopyFrom copies all ten fields from another instance.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

using Msg;
using Data;
using Data.Arena;

namespace Msg.User
{
	[Serializable]
	#region AnsVid
	public class AnsVid : NullCheck, IJsonClass
	{
		#region public constant

		public const string ClassName = "AnsVid";

		#endregion public constant

		#region public properts

		public int msgCode;
		public string msgStr;						/// msgCode 에 해당하는 문자형...
		/// <summary>
		/// Each _1 and _2 field is read, written and copied on its own; no method relates one
		/// member of a pair to the other.
		/// </summary>
		public string nick_1;
		public string nick_2;
		public int gold_1;
		public int gold_2;
		public int cash_1;
		public int cash_2;
		public int fp_1;
		public int fp_2;

		#endregion public properts
		
		#region static properts

		#endregion static properts
		
		#region static methods

		/// <summary>
		/// The Get_ helpers accept a null instance and return 0 or null, the same values Clear
		/// sets.
		/// </summary>
		public static int Get_msgCode(AnsVid value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsVid value)
		{
			return value != null ? value.msgStr : null;
		}

		public static string Get_nick_1(AnsVid value)
		{
			return value != null ? value.nick_1 : null;
		}

		public static string Get_nick_2(AnsVid value)
		{
			return value != null ? value.nick_2 : null;
		}

		public static int Get_gold_1(AnsVid value)
		{
			return value != null ? value.gold_1 : 0;
		}

		public static int Get_gold_2(AnsVid value)
		{
			return value != null ? value.gold_2 : 0;
		}

		public static int Get_cash_1(AnsVid value)
		{
			return value != null ? value.cash_1 : 0;
		}

		public static int Get_cash_2(AnsVid value)
		{
			return value != null ? value.cash_2 : 0;
		}

		public static int Get_fp_1(AnsVid value)
		{
			return value != null ? value.fp_1 : 0;
		}

		public static int Get_fp_2(AnsVid value)
		{
			return value != null ? value.fp_2 : 0;
		}

		/// <summary>
		/// JSON 문자열로부터 개체를 생성.
		/// </summary>
		public static AnsVid Parse(string jsonText)
		{
			// Empty or "null" text yields null. Other text always yields an instance, even when
			// Load fails on malformed JSON; in that case msgCode holds the failure code.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			AnsVid result = new AnsVid();
			result.Load(jsonText);
			return result;
		}

		/// <summary>
		/// JSON 객체로부터 개체를 생성.
		/// </summary>
		public static AnsVid Parse(JObject json)
		{
			if (json == null)
				return null;

			AnsVid result = new AnsVid();
			result.Load(json);
			return result;
		}

		#endregion static methods
		
		#region public methods
		
		/// <summary>
		/// 생성자.
		/// </summary>
		public AnsVid()
		{
			Clear();
		}

		/// <summary>
		/// 초기화 생성자.
		/// </summary>
		public AnsVid(int msgCode, string msgStr, string nick_1, string nick_2, int gold_1, int gold_2, int cash_1, int cash_2, int fp_1, int fp_2)
		{
			// Assigns all ten fields directly, without calling Clear.
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.nick_1 = nick_1;
			this.nick_2 = nick_2;
			this.gold_1 = gold_1;
			this.gold_2 = gold_2;
			this.cash_1 = cash_1;
			this.cash_2 = cash_2;
			this.fp_1 = fp_1;
			this.fp_2 = fp_2;
		}
		
		/// <summary>
		/// 클래스명을 반환.
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// 데이터 초기화.
		/// </summary>
		public void Clear()
		{
			// Matches what the Get_ helpers return for a null instance, so a cleared object and a
			// missing one read the same.
			msgCode = 0;
			msgStr = null;
			nick_1 = null;
			nick_2 = null;
			gold_1 = 0;
			gold_2 = 0;
			cash_1 = 0;
			cash_2 = 0;
			fp_1 = 0;
			fp_2 = 0;
		}
		
		/// <summary>
		/// JSON 문자열로부터 데이터를 읽어온다.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			
			JObject json = null;
			// A parse exception leaves json null. The failure is recorded in msgCode and msgStr
			// and logged, and Load(json) then returns false without reading anything.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(ex.ToString());
			}
			
			return Load(json);
		}
		
		/// <summary>
		/// JSON 문자열로부터 데이터를 읽어온다.
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				Debug.LogWarning("AnsVid.Load : Cannot load JObject(null)!");
				return false;
			}
				
			
			// Only the ten known names are read and others are skipped. A missing property leaves
			// its field unchanged, so a reply containing just gold_1 updates gold_1 alone.
			foreach (JToken token in json.Children())
			{
				if (token is JProperty)
				{
					JProperty jproperty = token as JProperty;
					string name = jproperty.Name;
					JToken value = jproperty.Value;
					
					
					switch(name)
					{
					case "msgCode":
						{
							msgCode = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "msgStr":
						{
							msgStr = JsonClassUtil.ToString(value);
						}
						break;
						
					case "nick_1":
						{
							nick_1 = JsonClassUtil.ToString(value);
						}
						break;
						
					case "nick_2":
						{
							nick_2 = JsonClassUtil.ToString(value);
						}
						break;
						
					case "gold_1":
						{
							gold_1 = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "gold_2":
						{
							gold_2 = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "cash_1":
						{
							cash_1 = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "cash_2":
						{
							cash_2 = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "fp_1":
						{
							fp_1 = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "fp_2":
						{
							fp_2 = JsonClassUtil.ToInteger(value);
						}
						break;
						
					}
				}
			}
			return true;
		}



		/// <summary>
		/// 데이터를 JSON 문자열로 변환.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// 데이터를 JSON 문자열로 변환.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			
			JObject json = ToJObject();
			if (json != null)
			{
				JsonConverter[] converters = {};
				jsonText = json.ToString(formatting, converters);
			}
			return jsonText;
		}
		
		/// <summary>
		/// JSON 객체로 변환.
		/// </summary>
		public JObject ToJObject()
		{
			// Any exception while building returns null, which Store passes on as null text.
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("nick_1", nick_1);
				json.Add("nick_2", nick_2);
				json.Add("gold_1", gold_1);
				json.Add("gold_2", gold_2);
				json.Add("cash_1", cash_1);
				json.Add("cash_2", cash_2);
				json.Add("fp_1", fp_1);
				json.Add("fp_2", fp_2);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// 다른 개체로부터 데이터 복사.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsVid)
				return CopyFrom((AnsVid) value);
			return false;
		}
		
		public bool CopyFrom(AnsVid value)
		{
			// A null source returns false. Otherwise all ten fields are overwritten, with strings
			// shared by reference.
			if (value == null)
				return false;
			
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			nick_1 = value.nick_1;
			nick_2 = value.nick_2;
			gold_1 = value.gold_1;
			gold_2 = value.gold_2;
			cash_1 = value.cash_1;
			cash_2 = value.cash_2;
			fp_1 = value.fp_1;
			fp_2 = value.fp_2;
			return true;
		}
		
	
		#endregion public methods
		
		#region private methods
		
		
		#endregion private methods
	}
	#endregion AnsVid
}
