/*
 * Carries a reply made of a result code and message, character, slot and card objects, gold, cash
 * and stamina figures, and two maps, and moves it between JSON text, Newtonsoft JObject trees and
 * plain fields. Parse creates a fresh instance and hands the text or object to Load. Load walks
 * the object's properties by name and fills the matching fields. It parses the nested character,
 * slot and card objects through their own Parse methods and loads the two maps in place. ToJObject
 * and Store serialize the fields back out, and CopyFrom overwrites this instance from another
 * reply. The static Get_ helpers read a field from a reply that may be null and yield 0 or null
 * instead of throwing.
 */
using Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Character
{
	/// <summary>
	/// 응답 데이타
	/// </summary>
	[System.Serializable]
	public class AnsBuyCharacter : NullCheck, IJsonClass
	{
		#region 클래스 이름 및 버젼

		/// <summary>
		/// GetClassName returns this value, and the Load warning spells the same name out
		/// literally, so a rename must change both.
		/// </summary>
		public const string ClassName = "AnsBuyCharacter";

		#endregion

		#region 멤버 변수
	    
		/// <summary>
		/// msgCode holds the code read from JSON, or -7296 when Load(string) could not parse its
		/// text; msgStr holds the text that goes with it.
		/// </summary>
		public int msgCode;
		public string msgStr;
		/// <summary>
		/// These three stay null until Load meets their key. A key whose value is not a JSON object
		/// hands null to the nested Parse.
		/// </summary>
		public Data.Character chData;
		public Data.CharCardSlot chSlotData;
		public Data.Card cData;
		/// <summary>
		/// 변경된 골드
		/// </summary>
		public int d_gold;
		/// <summary>
		/// 변경후 골드
		/// </summary>
		public int c_gold;
		/// <summary>
		/// 변경된 캐쉬
		/// </summary>
		public int d_cash;
		/// <summary>
		/// 변경후 캐쉬
		/// </summary>
		public int c_cash;
		/// <summary>
		/// 변경된 최대 스테미나
		/// </summary>
		public int d_stamina_max;
		/// <summary>
		/// 변경후 최대 스테미나
		/// </summary>
		public int c_stamina_max;
		/// <summary>
		/// 변경후 스테미나
		/// </summary>
		public int c_stamina;
		/// <summary>
		/// Load creates each map the first time its key appears. ToJObject writes both maps as JSON
		/// arrays.
		/// </summary>
		public AchieveDataMap aDataMap;
		public Mail2Map mDataMap;

		#endregion

		#region 생성자 & 초기화

		/// <summary>
		/// Clear leaves every field at 0 or null, so any key the JSON lacks keeps that default
		/// after Parse.
		/// </summary>
		public AnsBuyCharacter()
		{
			Clear();
		}

		/// <summary>
		/// Assigns every field directly and does not need Clear. References are stored as given, so
		/// the nested objects and maps stay shared with the caller.
		/// </summary>
		public AnsBuyCharacter(int msgCode, string msgStr, Data.Character chData, Data.CharCardSlot chSlotData, Data.Card cData, int d_gold, int c_gold, int d_cash, int c_cash, int d_stamina_max, int c_stamina_max, int c_stamina, AchieveDataMap aDataMap, Mail2Map mDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.chData = chData;
			this.chSlotData = chSlotData;
			this.cData = cData;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
			this.d_stamina_max = d_stamina_max;
			this.c_stamina_max = c_stamina_max;
			this.c_stamina = c_stamina;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		#endregion

		#region 멤버 변수 참조용 함수

		/// <summary>
		/// Each Get_ helper returns the field, or 0 for numbers and null for references when the
		/// reply is null. A missing reply therefore reads as code 0.
		/// </summary>
		public static int Get_msgCode(AnsBuyCharacter value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsBuyCharacter value)
		{
			return (value != null) ? value.msgStr : null;
		}

		public static Data.Character Get_chData(AnsBuyCharacter value)
		{
			return (value != null) ? value.chData : null;
		}

		public static Data.CharCardSlot Get_chSlotData(AnsBuyCharacter value)
		{
			return (value != null) ? value.chSlotData : null;
		}

		public static Data.Card Get_cData(AnsBuyCharacter value)
		{
			return (value != null) ? value.cData : null;
		}

		public static int Get_d_gold(AnsBuyCharacter value)
		{
			return (value != null) ? value.d_gold : 0;
		}

		public static int Get_c_gold(AnsBuyCharacter value)
		{
			return (value != null) ? value.c_gold : 0;
		}

		public static int Get_d_cash(AnsBuyCharacter value)
		{
			return (value != null) ? value.d_cash : 0;
		}

		public static int Get_c_cash(AnsBuyCharacter value)
		{
			return (value != null) ? value.c_cash : 0;
		}

		public static int Get_d_stamina_max(AnsBuyCharacter value)
		{
			return (value != null) ? value.d_stamina_max : 0;
		}

		public static int Get_c_stamina_max(AnsBuyCharacter value)
		{
			return (value != null) ? value.c_stamina_max : 0;
		}

		public static int Get_c_stamina(AnsBuyCharacter value)
		{
			return (value != null) ? value.c_stamina : 0;
		}

		public static AchieveDataMap Get_aDataMap(AnsBuyCharacter value)
		{
			return (value != null) ? value.aDataMap : null;
		}

		public static Mail2Map Get_mDataMap(AnsBuyCharacter value)
		{
			return (value != null) ? value.mDataMap : null;
		}

		#endregion
	    
		#region 읽기 & 쓰기 & 복사

		/// <summary>
		/// Empty text, null or the literal "null" give null. Any other text gives an instance even
		/// when parsing fails, and then its msgCode is -7296. Callers must check msgCode rather
		/// than rely on a null result.
		/// </summary>
		public static AnsBuyCharacter Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			var jclass = new AnsBuyCharacter();
			jclass.Load(jsonText);
			return jclass;
		}

		/// <summary>
		/// A null object gives null. Otherwise the new instance is filled only from the keys the
		/// object carries.
		/// </summary>
		public static AnsBuyCharacter Parse(JObject json)
		{
			if (json == null)
				return null;

			var jclass = new AnsBuyCharacter();
			jclass.Load(json);
			return jclass;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			chData = null;
			chSlotData = null;
			cData = null;
			d_gold = 0;
			c_gold = 0;
			d_cash = 0;
			c_cash = 0;
			d_stamina_max = 0;
			c_stamina_max = 0;
			c_stamina = 0;
			aDataMap = null;
			mDataMap = null;
		}

		/// <summary>
		/// Text such as "{bad" makes JObject.Parse throw. The catch records an error, and control
		/// then falls through to Load(null), which returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				// These are set before the fall-through so that a caller holding the instance
				// still sees an error code, even though Load returns false. The message comes from
				// JsonClassUtil.FormatScript with the COMMON_ERROR_MSG key and this code.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			// After a parse failure json is still null here, so this logs a second warning and
			// returns false.
			return Load(json);
		}

		/// <summary>
		/// Load does not clear first, so keys absent from the JSON keep their current values and
		/// reusing an instance mixes old and new data. It returns true for any non-null object,
		/// even one with no known keys.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsBuyCharacter.Load : Cannot load JObject(null)!");
				return false;
			}

            // { "msgCode":1, "msgStr":"메세지코드(1) 에 대한 설명", "chData":{캐릭터별 데이터 구조}, "chSlotData":{캐릭터 슬롯별 데이터 구조}, "cData":{카드한장 데이터 구조}, "d_gold":변경된량, "c_gold":변경후액수, "c_stamina":변경후액수, ... }

            foreach (var token in json.Children())
            {
                // Unknown property names match no case below and are skipped, so extra keys in the
                // reply do no harm.
                if (!(token is JProperty)) continue;

                var pair = token as JProperty;
                var name = pair.Name;
                var value = pair.Value;
                switch (name)
                {
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(value);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(value);
                        break;
                    case "chData":
                        // value as JObject turns an array, number or JSON null into null before
                        // Data.Character.Parse sees it. The same holds for the slot and card
                        // cases.
                        chData = Data.Character.Parse(value as JObject);
                        break;
                    case "chSlotData":
                        chSlotData = Data.CharCardSlot.Parse(value as JObject);
                        break;
                    case "cData":
                        cData = Data.Card.Parse(value as JObject);
                        break;
                    case "d_gold":
                        d_gold = JsonClassUtil.ToInteger(value);
                        break;
                    case "c_gold":
                        c_gold = JsonClassUtil.ToInteger(value);
                        break;
                    case "d_cash":
                        d_cash = JsonClassUtil.ToInteger(value);
                        break;
                    case "c_cash":
                        c_cash = JsonClassUtil.ToInteger(value);
                        break;
                    case "d_stamina_max":
                        d_stamina_max = JsonClassUtil.ToInteger(value);
                        break;
                    case "c_stamina_max":
                        c_stamina_max = JsonClassUtil.ToInteger(value);
                        break;
                    case "c_stamina":
                        c_stamina = JsonClassUtil.ToInteger(value);
                        break;
                    case "aDataMap":
                        // A map left from earlier use is kept and loaded into rather than
                        // replaced.
                        if (aDataMap == null)
                            aDataMap = new AchieveDataMap();

                        // When the value is neither an object nor an array, for example JSON null,
                        // the map has already been created and is left as created.
                        if (value is JObject)
                            aDataMap.Load(value as JObject);
                        else if (value is JArray)
                            aDataMap.Load(value as JArray);
                        break;
                    case "mDataMap":
                        // The mail map follows the same rules: it is created on first sight, then
                        // loaded from an object or an array.
                        if (mDataMap == null)
                            mDataMap = new Mail2Map();

                        if (value is JObject)
                            mDataMap.Load(value as JObject);
                        else if (value is JArray)
                            mDataMap.Load(value as JArray);
                        break;
                }
            }
		    
		    return true;
		}

		/// <summary>
		/// Formatting.None produces compact single-line JSON.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// Returns null when ToJObject fails, so the result must be checked before use.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var json = ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
	    
		/// <summary>
		/// Any exception while building, including one from a nested ToJObject or ToJArray call,
		/// discards the partial object and returns null.
		/// </summary>
		public JObject ToJObject()
		{
			// Null nested fields are written as JSON null rather than left out, so every
			// successful result carries all fourteen keys.
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("chData", (chData != null) ? chData.ToJObject() : null);
				json.Add("chSlotData", (chSlotData != null) ? chSlotData.ToJObject() : null);
				json.Add("cData", (cData != null) ? cData.ToJObject() : null);
				json.Add("d_gold", d_gold);
				json.Add("c_gold", c_gold);
				json.Add("d_cash", d_cash);
				json.Add("c_cash", c_cash);
				json.Add("d_stamina_max", d_stamina_max);
				json.Add("c_stamina_max", c_stamina_max);
				json.Add("c_stamina", c_stamina);
				// Maps are written as arrays, one of the two shapes Load accepts.
				json.Add("aDataMap", (aDataMap != null) ? aDataMap.ToJArray() : null);
				json.Add("mDataMap", (mDataMap != null) ? mDataMap.ToJArray() : null);
			}
			catch
			{
				return null;
			}
			return json;
		}

		/// <summary>
		/// A null argument or any other type returns false and leaves this instance unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsBuyCharacter)
				return CopyFrom((AnsBuyCharacter)value);
			return false;
		}
	
		/// <summary>
		/// A null source returns false before any field is touched.
		/// </summary>
		public bool CopyFrom(AnsBuyCharacter value)
		{
			if (value == null)
				return false;

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// The same rule applies to each nested field. If the current value is non-null and
			// implements IJsonClass, the source's contents are copied into it. If it is null, or
			// its type is not an IJsonClass, the source reference is assigned, and both replies
			// then share one object.
			if (chData is IJsonClass)
			{
				if (chData == null)
					chData = new Data.Character();
				((IJsonClass)chData).CopyFrom(value.chData);
			}
			else
				chData = value.chData;
			if (chSlotData is IJsonClass)
			{
				if (chSlotData == null)
					chSlotData = new Data.CharCardSlot();
				((IJsonClass)chSlotData).CopyFrom(value.chSlotData);
			}
			else
				chSlotData = value.chSlotData;
			if (cData is IJsonClass)
			{
				if (cData == null)
					cData = new Data.Card();
				((IJsonClass)cData).CopyFrom(value.cData);
			}
			else
				cData = value.cData;
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			d_stamina_max = value.d_stamina_max;
			c_stamina_max = value.c_stamina_max;
			c_stamina = value.c_stamina;
			// Both maps follow the same copy-or-share rule as the nested objects above.
			if (aDataMap is IJsonClass)
			{
				if (aDataMap == null)
					aDataMap = new AchieveDataMap();
				((IJsonClass)aDataMap).CopyFrom(value.aDataMap);
			}
			else
				aDataMap = value.aDataMap;
			if (mDataMap is IJsonClass)
			{
				if (mDataMap == null)
					mDataMap = new Mail2Map();
				((IJsonClass)mDataMap).CopyFrom(value.mDataMap);
			}
			else
				mDataMap = value.mDataMap;
			// Returns true once every field is handled. The results of the nested CopyFrom calls
			// are not checked.
			return true;
		}

		#endregion
	}

}
