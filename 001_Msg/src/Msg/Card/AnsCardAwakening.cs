/*
 * Holds the answer to a hero awakening request: an error code and message, the resulting card,
 * achievement and mail changes, gems spent, and a material string, all carried as JSON. Parse
 * creates a cleared instance and Load fills it property by property, handing the card to
 * Data.Card.Parse and the two maps to their own Load methods; ToJObject writes them back through
 * ToJObject and ToJArray. When the incoming text is not valid JSON, Load(string) stores a fixed
 * error code and a message formatted from COMMON_ERROR_MSG, so callers reading msgCode still see a
 * failure.
 */
using System;
using System.Collections.Generic;



using Data;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Msg.Card
{
	#region Request 요청

	#endregion


	#region Answer 응답

	// 영웅 각성 요청에 대한 응답입니다.
	[Serializable]
	public class AnsCardAwakening : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsCardAwakening";

		/// 오류 코드
		public int msgCode;
		/// 오류 메시지
		public string msgStr;
		/// 각성 후 영웅 데이터(각성 실패시에는 각성 전 카드 데이터)
		public Data.Card cData;
		/// 업적 변경 내역
		public Data.AchieveDataMap aDataMap;
		/// 우편 메시지 세트
		public Data.Mail2Map mDataMap;
		/// 사용된 다이아
		public int d_gold;
		/// 사용된 일반 보석
		public int c_gold;
		/// 획득한 재료 정보(uo_id^complete^packagename^filename, ... )[int^int^string^string,int^int^string^string, ... ]
		public string mat_str;

		static Dictionary<string, int> dicField = null;

		public AnsCardAwakening ()
		{
			Clear ();
		}

		public AnsCardAwakening ( int msgCode, string msgStr, Data.Card cData, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, int d_gold, int c_gold, string mat_str)
		{

			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.cData = cData;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.mat_str = mat_str;
		}

		public string GetClassName ()
		{
			return ClassName;
		}

		/// <summary>
		/// A null answer yields 0, so a missing answer and a code of 0 look the same to callers.
		/// </summary>
		public static int Get_msgCode ( AnsCardAwakening value)
		{
			return value != null ? value.msgCode : 0;
		}
	
		public static string Get_msgStr ( AnsCardAwakening value)
		{
			return value != null ? value.msgStr : null;
		}
	
		public static Data.Card Get_cData ( AnsCardAwakening value)
		{
			return value != null ? value.cData : null;
		}
	
		public static Data.AchieveDataMap Get_aDataMap ( AnsCardAwakening value)
		{
			return value != null ? value.aDataMap : null;
		}
	
		public static Data.Mail2Map Get_mDataMap ( AnsCardAwakening value)
		{
			return value != null ? value.mDataMap : null;
		}
	
		public static int Get_d_gold ( AnsCardAwakening value)
		{
			return value != null ? value.d_gold : 0;
		}
	
		public static int Get_c_gold ( AnsCardAwakening value)
		{
			return value != null ? value.c_gold : 0;
		}
	
		public static string Get_mat_str ( AnsCardAwakening value)
		{
			return value != null ? value.mat_str : null;
		}
	
		/// <summary>
		/// Even for malformed JSON an instance is returned, carrying the error code that
		/// Load(string) sets.
		/// </summary>
		static public AnsCardAwakening Parse(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;

			AnsCardAwakening state = new AnsCardAwakening ();
			state.Load (jsonText);
			return state;
		}

		static public AnsCardAwakening Parse(JObject json)
		{
			if (json == null)
				return null;

			AnsCardAwakening data = new AnsCardAwakening ();
			data.Load (json);
			return data;
		}

		public void Clear()
		{		
			msgCode = 0;
			msgStr = null;
			cData = null;
			aDataMap = null;
			mDataMap = null;
			d_gold = 0;
			c_gold = 0;
			mat_str = null;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;

			JObject json = null;
 
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// Set before the JObject load so that, once Load(null) returns false, the instance
				// still reports why.
				msgCode = -7296; //-7296, ErrorCommon(E_to_send_data_to_client_has_failed: 서버에서 클라이언트로 데이터 전송이 실패했습니다.)
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
 
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
           
			return Load(json);
		}
		
		/// <summary>
		/// Does not Clear first: keys absent from the JSON keep current values, and the two maps
		/// are reused rather than replaced.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsCardAwakening.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
			{
				if (jtoken is JProperty)
				{
					JProperty jproperty = jtoken as JProperty;

					switch(jproperty.Name)
					{
					case "msgCode" :
						msgCode = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "msgStr" :
						msgStr = JsonClassUtil.ToString(jproperty.Value);
						break;

					case "cData" :
						// A value that is not a JSON object becomes null through the as cast
						// before it reaches Data.Card.Parse.
						cData = Data.Card.Parse(jproperty.Value as JObject);
						break;

					case "aDataMap" :
						// Reuses an existing map and creates one only if absent. The value may be
						// an object or an array; any other token, such as JSON null, leaves a new
						// map empty or an existing one unchanged.
						if(aDataMap == null)
							aDataMap = new Data.AchieveDataMap ();
						
						if(jproperty.Value is JObject)
							aDataMap.Load((jproperty.Value as JObject));
						else if(jproperty.Value is JArray)
							aDataMap.Load((jproperty.Value as JArray));
						break;

					case "mDataMap" :
						if(mDataMap == null)
							mDataMap = new Data.Mail2Map ();
						
						if(jproperty.Value is JObject)
							mDataMap.Load((jproperty.Value as JObject));
						else if(jproperty.Value is JArray)
							mDataMap.Load((jproperty.Value as JArray));
						break;

					case "d_gold" :
						d_gold = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "c_gold" :
						c_gold = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "mat_str" :
						mat_str = JsonClassUtil.ToString(jproperty.Value);
						break;
					}
			   }
			}       
		
			return true;
		}
		
		public string Store()
		{
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string storeString = null;
          
			JObject jsonNodes = ToJObject();
			if (jsonNodes != null)
			{
				storeString = jsonNodes.ToString(formatting);
			}
			
			return storeString;
		}
		
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode );
				json.Add("msgStr", msgStr );
				// Nested objects are added as nested JSON (a null one as JSON null), which Load reads back.
				json.Add("cData", cData != null ? cData.ToJObject() : null );
				// Maps are always written in array form, one of the two forms Load accepts.
				json.Add("aDataMap", aDataMap != null ? aDataMap.ToJArray() : null );
				json.Add("mDataMap", mDataMap != null ? mDataMap.ToJArray() : null );
				json.Add("d_gold", d_gold );
				json.Add("c_gold", c_gold );
				json.Add("mat_str", mat_str );
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is AnsCardAwakening)
				return CopyFrom ((AnsCardAwakening)value);

			return false;
		}

		/// <summary>
		/// Nested fields are copied in place only when the current field already holds an
		/// IJsonClass instance. When it is null the is test fails and the source reference is
		/// taken, so both answers then share the same Card or map object.
		/// </summary>
		public bool CopyFrom(AnsCardAwakening value)
		{
			if (value == null)
				return false;

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			if (cData is IJsonClass)
			{
				if(cData == null)
					cData = new Data.Card();
				(cData as IJsonClass).CopyFrom(value.cData);
			}
			else
			{
				cData = value.cData;
			}

			if (aDataMap is IJsonClass)
			{
				if(aDataMap == null)
					aDataMap = new Data.AchieveDataMap();
				(aDataMap as IJsonClass).CopyFrom(value.aDataMap);
			}
			else
			{
				aDataMap = value.aDataMap;
			}

			if (mDataMap is IJsonClass)
			{
				if(mDataMap == null)
					mDataMap = new Data.Mail2Map();
				(mDataMap as IJsonClass).CopyFrom(value.mDataMap);
			}
			else
			{
				mDataMap = value.mDataMap;
			}

			// The remaining value fields and the immutable mat_str string are copied directly.
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			mat_str = value.mat_str;

			return true;
		}
	}

	#endregion


}
