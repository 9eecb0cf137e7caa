/*
 * Maps a JSON reply onto public fields: a result code and message, paired d_ and c_ gold, cash and
 * fp amounts, a raw id string, a reward item id and count, optional Item and Card objects, and
 * achievement and mail maps. Parse creates a cleared instance and hands the text or JObject to
 * Load, which sets only the fields whose keys appear. Store goes the other way through ToJObject,
 * and CopyFrom moves values from another instance into this one. The static Get_ helpers read one
 * field from a reply that may be null.
 */
namespace Msg.DailyMission { 
	using System;
	using Newtonsoft.Json.Linq;
	using Data;

	[System.Serializable]
	public class AnsDMissionRewardAll : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsDMissionRewardAll";

		/// <summary>
		/// Result code. It is zero after Clear, and Load(string) sets it to -7296 when the text
		/// cannot be parsed as a JSON object.
		/// </summary>
		public int msgCode;
		/// <summary>
		/// Message for msgCode. When parsing fails, Load(string) fills it from the COMMON_ERROR_MSG
		/// script, passing the code as the only argument.
		/// </summary>
		public string msgStr;
		/// <summary>
		/// Each d_ and c_ amount comes from its own JSON key, and this class never combines them.
		/// Each one stays zero on a fresh instance when its key is absent.
		/// </summary>
		public int d_gold;
		public int c_gold;
		public int d_cash;
		public int c_cash;
		public int d_fp;
		public int c_fp;
		/// <summary>
		/// Kept exactly as the string from JSON; nothing here splits or interprets it.
		/// </summary>
		public string receive_idmsn_str;
		/// <summary>
		/// The id and the count both default to zero. The Get_ helpers also return zero for a null
		/// reply, so zero alone cannot tell a missing reply from an empty reward.
		/// </summary>
		public int reward_iisn;
		public int reward_iisn_cnt;
		/// <summary>
		/// These nested objects stay null unless their key is present and Load parses a value for
		/// them.
		/// </summary>
		public Item iData;
		public Card cData1;
		public Card cData2;
		/// <summary>
		/// Unlike the nested objects above, Load creates the maps only when needed and then fills
		/// them in place. Loading again into the same instance therefore reuses the existing map
		/// and calls its Load on it.
		/// </summary>
		public AchieveDataMap aDataMap;
		public Mail2Map mDataMap;

		/// <summary>
		/// Starts from the Clear defaults, so Parse and Load only need to fill the keys that are
		/// present.
		/// </summary>
		public AnsDMissionRewardAll()
		{
			Clear();
		}

		/// <summary>
		/// Assigns every field directly, so the given object and map references are stored as they
		/// are, not copied.
		/// </summary>
		public AnsDMissionRewardAll(int msgCode, string msgStr, int d_gold, int c_gold, int d_cash, int c_cash, int d_fp, int c_fp, string receive_idmsn_str, int reward_iisn, int reward_iisn_cnt, Item iData, Card cData1, Card cData2, AchieveDataMap aDataMap, Mail2Map mDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
			this.d_fp = d_fp;
			this.c_fp = c_fp;
			this.receive_idmsn_str = receive_idmsn_str;
			this.reward_iisn = reward_iisn;
			this.reward_iisn_cnt = reward_iisn_cnt;
			this.iData = iData;
			this.cData1 = cData1;
			this.cData2 = cData2;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		//============================================================
		// <T>세션 체크</T>
		//============================================================
		public static int Get_msgCode(AnsDMissionRewardAll value)
		{
			// Each static Get_ helper lets a caller skip the null check on the reply. A null reply
			// yields 0 for numbers and null for strings, objects and maps.
			return (value != null) ? value.msgCode : 0;
		}

		//============================================================
		// <T>오류 메시지</T>
		//============================================================
		public static string Get_msgStr(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.msgStr : null;
		}

		//============================================================
		// <T>일일 임무를 완료했을 때 획득되는 골드 보상</T>
		//============================================================
		public static int Get_d_gold(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.d_gold : 0;
		}

		//============================================================
		// <T>일포인트로 인한 이벤트 보상 중 골드 보상</T>
		//============================================================
		public static int Get_c_gold(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.c_gold : 0;
		}

		//============================================================
		// <T>일일 임무를 완료했을 때 획득되는 캐쉬 보상</T>
		//============================================================
		public static int Get_d_cash(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.d_cash : 0;
		}

		//============================================================
		// <T>일포인트로 인한 이벤트 보상 중 캐쉬 보상</T>
		//============================================================
		public static int Get_c_cash(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.c_cash : 0;
		}

		//============================================================
		// <T>일일 임무를 완료했을 때 획득되는 친구포인트 보상</T>
		//============================================================
		public static int Get_d_fp(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.d_fp : 0;
		}

		//============================================================
		// <T>일포인트로 인한 이벤트 보상 중 친구포인트 보상</T>
		//============================================================
		public static int Get_c_fp(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.c_fp : 0;
		}

		//============================================================
		// <T>아이템 보상이 설정된 임무들 KEY</T>
		//============================================================
		public static string Get_receive_idmsn_str(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.receive_idmsn_str : null;
		}

		//============================================================
		// <T>임무 보상 획득된 아이템 ISN</T>
		//============================================================
		public static int Get_reward_iisn(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.reward_iisn : 0;
		}

		//============================================================
		// <T>임무 보상 획득된 아이템 수량</T>
		//============================================================
		public static int Get_reward_iisn_cnt(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.reward_iisn_cnt : 0;
		}

		//============================================================
		// <T>10 강화아이템 보상의 경우 강화된 정보가 있음.</T>
		//============================================================
		public static Item Get_iData(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.iData : null;
		}

		//============================================================
		// <T>카드 보상 1( 드랍된 카드의 경우 정보가 있음.)</T>
		//============================================================
		public static Card Get_cData1(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.cData1 : null;
		}

		//============================================================
		// <T>친구 대전 카드 보상과 관련.(드랍된 카드가 등급 보상일 경우 정보가 있음.)</T>
		//============================================================
		public static Card Get_cData2(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.cData2 : null;
		}

		//============================================================
		// <T>일일 임무로 인해 업데이트 된 업적의 정보</T>
		//============================================================
		public static AchieveDataMap Get_aDataMap(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.aDataMap : null;
		}

		//============================================================
		// <T>일일 임무로 인해 업데이트 된 쪽지 정보</T>
		//============================================================
		public static Mail2Map Get_mDataMap(AnsDMissionRewardAll value)
		{
			return (value != null) ? value.mDataMap : null;
		}

		//
		// String 값을 파싱하여 AnsDMissionRewardAll 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static AnsDMissionRewardAll Parse(string jsonText)
		{
			// The literal text null counts as empty input. Any other text returns an instance even
			// when Load fails, so malformed JSON gives back an object whose msgCode and msgStr
			// describe the parse error.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			AnsDMissionRewardAll value = new AnsDMissionRewardAll();
			value.Load(jsonText);
			return value;
		}

		//
		// JObject 로드하여 AnsDMissionRewardAll 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static AnsDMissionRewardAll Parse(JObject json)
		{
			// The result of Load is ignored here. For a non-null JObject, Load always returns true
			// and leaves absent keys at their Clear defaults.
			if (json == null)
				return null;

			AnsDMissionRewardAll value = new AnsDMissionRewardAll();
			value.Load(json);
			return value;
		}

		//
		// 초기화
		//
		public void Clear()
		{
			// Numbers are reset to zero and references are dropped. The objects those references
			// pointed to are not cleared, so a map obtained earlier through Get_aDataMap keeps its
			// contents.
			msgCode = 0;
			msgStr = null;
			d_gold = 0;
			c_gold = 0;
			d_cash = 0;
			c_cash = 0;
			d_fp = 0;
			c_fp = 0;
			receive_idmsn_str = null;
			reward_iisn = 0;
			reward_iisn_cnt = 0;
			iData = null;
			cData1 = null;
			cData2 = null;
			aDataMap = null;
			mDataMap = null;
		}

		//
		// json 문자열 로드 수행
		//
		public bool Load(string jsonText)
		{
			// Empty text or the literal null returns false and changes no field. Malformed text,
			// by contrast, does overwrite msgCode and msgStr.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// Only this class records an error code on a parse failure. The code is also
				// passed as the argument of the formatted message.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { msgCode });
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			// After a parse error, json is still null at this point. The call then logs a second
			// warning and returns false, and all fields other than msgCode and msgStr keep their
			// previous values.
			return Load(json);
		}

		//
		// json 객체 로드 수행
		//
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsDMissionRewardAll.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the properties in document order and assigns only the keys it recognizes.
			// Unknown keys are ignored, and absent keys leave their field unchanged, so loading
			// into a used instance merges values instead of replacing them. Any non-null object
			// returns true, even one with no matching keys.
			var itor = json.First;
			while(itor != null)
			{
				if (itor is JProperty)
				{
					JProperty prop = itor as JProperty;
					string name = prop.Name;
					JToken val = prop.Value;

					switch(name)
					{
						case "msgCode": msgCode = JsonClassUtil.ToInteger(val); break;
						case "msgStr": msgStr = JsonClassUtil.ToString(val); break;
						case "d_gold": d_gold = JsonClassUtil.ToInteger(val); break;
						case "c_gold": c_gold = JsonClassUtil.ToInteger(val); break;
						case "d_cash": d_cash = JsonClassUtil.ToInteger(val); break;
						case "c_cash": c_cash = JsonClassUtil.ToInteger(val); break;
						case "d_fp": d_fp = JsonClassUtil.ToInteger(val); break;
						case "c_fp": c_fp = JsonClassUtil.ToInteger(val); break;
						case "receive_idmsn_str": receive_idmsn_str = JsonClassUtil.ToString(val); break;
						case "reward_iisn": reward_iisn = JsonClassUtil.ToInteger(val); break;
						case "reward_iisn_cnt": reward_iisn_cnt = JsonClassUtil.ToInteger(val); break;
						// A value that is not a JObject, such as JSON null, reaches Parse as null
						// because of the as cast.
						case "iData": iData = Item.Parse(val as JObject); break;
						case "cData1": cData1 = Card.Parse(val as JObject); break;
						case "cData2": cData2 = Card.Parse(val as JObject); break;
						case "aDataMap":
						{
							// The map is created before its value is checked. A value that is
							// neither an object nor an array, such as JSON null, therefore still
							// leaves a newly constructed map instead of null.
							if (aDataMap == null)
								aDataMap = new AchieveDataMap();

							// Both object and array shapes are accepted, and each is sent to the
							// matching Load overload of the map.
							if (val is JObject) 
								aDataMap.Load(val as JObject);
							else if (val is JArray) 
								aDataMap.Load(val as JArray);

							break;
						}
						case "mDataMap":
						{
							// Handled the same way as aDataMap: create the map if it is missing,
							// load it from an object or an array, and otherwise leave it as
							// constructed.
							if (mDataMap == null)
								mDataMap = new Mail2Map();

							if (val is JObject) 
								mDataMap.Load(val as JObject);
							else if (val is JArray) 
								mDataMap.Load(val as JArray);

							break;
						}
					}
				}

				itor = itor.Next;
			}
			return true;
		}

		//
		// Json 문자열 얻기
		//
		public string Store()
		{
			// Produces compact output with no indentation.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		//
		// Json 문자열 얻기
		//
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			// ToJObject returns null on any failure, and Store then returns null as well.
			if (json != null)
				jsonText = json.ToString(formatting);

			return jsonText;
		}

		//
		// JObject 얻기
		//
		public JObject ToJObject()
		{
			// Writes every field under the same key names that Load reads, including strings that
			// are null.
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("d_gold", d_gold);
				json.Add("c_gold", c_gold);
				json.Add("d_cash", d_cash);
				json.Add("c_cash", c_cash);
				json.Add("d_fp", d_fp);
				json.Add("c_fp", c_fp);
				json.Add("receive_idmsn_str", receive_idmsn_str);
				json.Add("reward_iisn", reward_iisn);
				json.Add("reward_iisn_cnt", reward_iisn_cnt);
				// Nested members are written through their own Store calls. Any exception in this
				// block, including one raised by these calls, makes the method return null instead
				// of a partially built object.
				json.Add("iData", iData.Store());
				json.Add("cData1", cData1.Store());
				json.Add("cData2", cData2.Store());
				json.Add("aDataMap", aDataMap.Store());
				json.Add("mDataMap", mDataMap.Store());
			}
			catch
			{
				return null;
			}
			return json;
		}

		//============================================================
		// <T>값 복제.</T>
		//============================================================
		public bool CopyFrom(object value)
		{
			// Null or any other type returns false and leaves this instance unchanged.
			if (value is AnsDMissionRewardAll)
				return CopyFrom((AnsDMissionRewardAll)value);
			return false;
		}

		public bool CopyFrom(AnsDMissionRewardAll value)
		{
			if (value == null)
				return false;

			// Numbers and strings are assigned directly.
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			d_fp = value.d_fp;
			c_fp = value.c_fp;
			receive_idmsn_str = value.receive_idmsn_str;
			reward_iisn = value.reward_iisn;
			reward_iisn_cnt = value.reward_iisn_cnt;
			// Each nested member is handled the same way. If this instance already holds an
			// IJsonClass object, the source values are copied into that object. Otherwise,
			// including when the member is null, the source reference itself is stored, and both
			// instances then share that object.
			if (iData is IJsonClass)
			{
				if (iData == null) iData = new Item();
				((IJsonClass)iData).CopyFrom(value.iData);
			}
			else
				iData = value.iData;
			if (cData1 is IJsonClass)
			{
				if (cData1 == null) cData1 = new Card();
				((IJsonClass)cData1).CopyFrom(value.cData1);
			}
			else
				cData1 = value.cData1;
			if (cData2 is IJsonClass)
			{
				if (cData2 == null) cData2 = new Card();
				((IJsonClass)cData2).CopyFrom(value.cData2);
			}
			else
				cData2 = value.cData2;
			if (aDataMap is IJsonClass)
			{
				if (aDataMap == null) aDataMap = new AchieveDataMap();
				((IJsonClass)aDataMap).CopyFrom(value.aDataMap);
			}
			else
				aDataMap = value.aDataMap;
			if (mDataMap is IJsonClass)
			{
				if (mDataMap == null) mDataMap = new Mail2Map();
				((IJsonClass)mDataMap).CopyFrom(value.mDataMap);
			}
			else
				mDataMap = value.mDataMap;
			// Returns true once every field has been handled, whatever the nested CopyFrom calls
			// returned.
			return true;
		}
	}
}
