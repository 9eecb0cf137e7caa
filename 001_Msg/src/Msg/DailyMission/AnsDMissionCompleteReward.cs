/*
 * Holds the answer for collecting a daily-mission completion reward and converts it to and from
 * JSON. Parse creates an instance, whose constructor calls Clear, and then Load fills the fields
 * from a JSON string or JObject by exact property name. ToJObject and Store go the other way and
 * write every field, with nested objects written through their own Store. CopyFrom takes values
 * from another instance, and the static Get_ helpers read one field while accepting a null
 * instance.
 */
namespace Msg.DailyMission
{
    using System;
    using UnityEngine;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Answer Daily Mission Complete Reward : 요일미션 완료 보상 회수
    /// </summary>
	[Serializable]
	public class AnsDMissionCompleteReward : NullCheck, IJsonClass
	{
		/// <summary>
		/// GetClassName returns this name, and Load uses it as the prefix of its logged warnings.
		/// </summary>
		public const string ClassName = "AnsDMissionCompleteReward";
		
		public int		msgCode;
		public string	msgStr;
		public int		d_gold;
		public int		c_gold;
		public int		d_cash;
		public int		c_cash;
		public int		reward_iisn;
		public int		reward_iisn_cnt;
		public global::Data.Item		iData;
		public global::Data.Card		cData1;
		public global::Data.Card		cData2;
		public global::Data.AchieveDataMap		aDataMap;
		public global::Data.Mail2Map		mDataMap;

		/// <summary>
		/// Starts from the cleared state, so fields that are absent from the loaded JSON stay at
		/// zero or null.
		/// </summary>
		public AnsDMissionCompleteReward()
		{
			Clear();
		}

		/// <summary>
		/// Assigns every field directly and does not call Clear; reference arguments are kept as
		/// given.
		/// </summary>
		public AnsDMissionCompleteReward(int msgCode, string msgStr, int d_gold, int c_gold, int d_cash, int c_cash, int reward_iisn, int reward_iisn_cnt, global::Data.Item iData, global::Data.Card cData1, global::Data.Card cData2, global::Data.AchieveDataMap aDataMap, global::Data.Mail2Map mDataMap)
		{
			this.msgCode	= msgCode;
			this.msgStr	= msgStr;
			this.d_gold	= d_gold;
			this.c_gold	= c_gold;
			this.d_cash	= d_cash;
			this.c_cash	= c_cash;
			this.reward_iisn	= reward_iisn;
			this.reward_iisn_cnt	= reward_iisn_cnt;
			this.iData	= iData;
			this.cData1	= cData1;
			this.cData2	= cData2;
			this.aDataMap	= aDataMap;
			this.mDataMap	= mDataMap;
		}

        public string GetClassName()
        {
            return ClassName;
        }

		/// <summary>
		/// Each Get_ helper returns the field of the given instance, or 0 for numbers and null for
		/// references when the instance itself is null.
		/// </summary>
		public static int Get_msgCode(AnsDMissionCompleteReward value) { return value != null ? value.msgCode : 0; }
		public static string Get_msgStr(AnsDMissionCompleteReward value) { return value != null ? value.msgStr : null; }
		public static int Get_d_gold(AnsDMissionCompleteReward value) { return value != null ? value.d_gold : 0; }
		public static int Get_c_gold(AnsDMissionCompleteReward value) { return value != null ? value.c_gold : 0; }
		public static int Get_d_cash(AnsDMissionCompleteReward value) { return value != null ? value.d_cash : 0; }
		public static int Get_c_cash(AnsDMissionCompleteReward value) { return value != null ? value.c_cash : 0; }
		public static int Get_reward_iisn(AnsDMissionCompleteReward value) { return value != null ? value.reward_iisn : 0; }
		public static int Get_reward_iisn_cnt(AnsDMissionCompleteReward value) { return value != null ? value.reward_iisn_cnt : 0; }
		public static global::Data.Item Get_iData(AnsDMissionCompleteReward value) { return value != null ? value.iData : null; }
		public static global::Data.Card Get_cData1(AnsDMissionCompleteReward value) { return value != null ? value.cData1 : null; }
		public static global::Data.Card Get_cData2(AnsDMissionCompleteReward value) { return value != null ? value.cData2 : null; }
		public static global::Data.AchieveDataMap Get_aDataMap(AnsDMissionCompleteReward value) { return value != null ? value.aDataMap : null; }
		public static global::Data.Mail2Map Get_mDataMap(AnsDMissionCompleteReward value) { return value != null ? value.mDataMap : null; }

		/// <summary>
		/// json 데이터로부터 DailyMission.AnsDMissionCompleteReward를 반환합니다.
		/// </summary>
		/// <param name="jsonText">json 데이터.</param>
		/// <returns>생성된 객체.</returns>
		public static AnsDMissionCompleteReward Parse(string jsonText)
		{
			// Empty text and the literal "null" give a null result instead of an empty instance.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			// The result of Load is not checked, so malformed JSON still yields an instance;
			// msgCode then holds the error code that Load(string) sets.
			AnsDMissionCompleteReward instance = new AnsDMissionCompleteReward();
			instance.Load(jsonText);
			return instance;
		}

		/// <summary>
		/// JSON 객체로부터 DailyMission.AnsDMissionCompleteReward를 반환합니다.
		/// </summary>
		/// <param name="json">JSON 객체.</param>
		/// <returns>생성된 객체.</returns>
		public static AnsDMissionCompleteReward Parse(JObject json)
		{
			// Only a null JObject gives null; any other object yields an instance, even one that
			// has none of the expected properties.
			if (json == null)
				return null;

			AnsDMissionCompleteReward instance = new AnsDMissionCompleteReward();

			instance.Load(json);
			return instance;
		}

		/// <summary>
		/// 객체를 초기화 합니다.
		/// </summary>
		public void Clear()
		{
			// Sets numbers to 0 and references to null, so nested objects are dropped rather than
			// cleared in place.
			msgCode		= 0;
			msgStr		= null;
			d_gold		= 0;
			c_gold		= 0;
			d_cash		= 0;
			c_cash		= 0;
			reward_iisn		= 0;
			reward_iisn_cnt		= 0;
			iData		= null;
			cData1		= null;
			cData2		= null;
			aDataMap	= null;
			mDataMap	= null;
		}

		/// <summary>
		/// json 데이터로부터 로드합니다.
		/// </summary>
		/// <param name="jsonText">json 데이터.</param>
		/// <returns><c>true</c> 정상 처리 된 경우</returns>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
		
			try
			{
				// A parse failure is caught here, so callers get false instead of an exception.
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
                // Stores an error code and a formatted message on this instance before carrying
                // on; json is still null, so the following Load(JObject) logs a warning and
                // returns false.
                this.msgCode = -7296;
                this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { this.msgCode });
				Debug.LogWarning(e.ToString());
			}

			return this.Load(json);
		}

		/// <summary>
		/// JSON 객체로부터 로드합니다.
		/// </summary>
		/// <param name="json">JSON 객체.</param>
		/// <returns><c>true</c> 정상 처리 된 경우</returns>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			// Only top-level properties are read. Names not listed in the switch are skipped, and
			// fields whose property is absent keep their current values.
			foreach (JToken jToken in json.Children())
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;

					string   _name	= jProperty.Name;
					JToken   _value	= jProperty.Value;

					switch (_name)
					{
						case "msgCode":
							msgCode		= JsonClassUtil.ToInteger(_value);
							break;
						case "msgStr":
							msgStr		= JsonClassUtil.ToString(_value);
							break;
						case "d_gold":
							d_gold		= JsonClassUtil.ToInteger(_value);
							break;
						case "c_gold":
							c_gold		= JsonClassUtil.ToInteger(_value);
							break;
						case "d_cash":
							d_cash		= JsonClassUtil.ToInteger(_value);
							break;
						case "c_cash":
							c_cash		= JsonClassUtil.ToInteger(_value);
							break;
						case "reward_iisn":
							reward_iisn		= JsonClassUtil.ToInteger(_value);
							break;
						case "reward_iisn_cnt":
							reward_iisn_cnt		= JsonClassUtil.ToInteger(_value);
							break;
						case "iData":
							// A value that is not a JSON object is passed on to Parse as null.
							iData		= global::Data.Item.Parse(_value as JObject);
							break;
						case "cData1":
							cData1		= global::Data.Card.Parse(_value as JObject);
							break;
						case "cData2":
							cData2		= global::Data.Card.Parse(_value as JObject);
							break;
						case "aDataMap":
							// The map is created only when needed and then loaded in place, so a
							// second Load on the same instance reuses the existing map. Object and
							// array values are both accepted; any other token, such as JSON null,
							// leaves a newly created empty map.
							if (aDataMap == null)
								aDataMap = new global::Data.AchieveDataMap();

							if (_value is JObject)
							{
								aDataMap.Load(_value as JObject);
							}
							else if (_value is JArray)
							{
								aDataMap.Load(_value as JArray);
							}
							break;
						case "mDataMap":
							// Handled in the same way as aDataMap.
							if (mDataMap == null)
								mDataMap = new global::Data.Mail2Map();

							if (_value is JObject)
							{
								mDataMap.Load(_value as JObject);
							}
							else if (_value is JArray)
							{
								mDataMap.Load(_value as JArray);
							}
							break;
					}
				}
			}
			// Returns true whenever a JObject was given, no matter how many properties matched.
			return true;
		}
		   
        /// <summary>
        /// 객체를 텍스트로 변환합니다.
        /// </summary>
        /// <returns>텍스트.</returns>
        public string Store()
        {
            // Formatting.None gives compact single-line text.
            return Store(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
		/// 객체를 텍스트로 변환합니다.
		/// </summary>
		/// <returns>텍스트.</returns>
		/// <param name="formatting">텍스트 형식.</param>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;

			JObject json = ToJObject();
			// ToJObject returns null when building fails, and in that case Store also returns
			// null.
			if (json != null)
				result = json.ToString(formatting);

			return result;
		}
	  
		/// <summary>
		/// JSON 객체로 변환합니다.
		/// </summary>
		/// <returns>JSON 객체.</returns>
		public JObject ToJObject()
		{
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
				json.Add("reward_iisn", reward_iisn);
				json.Add("reward_iisn_cnt", reward_iisn_cnt);
				// A null nested value is written as JSON null; a non-null one is written as the
				// result of its own Store.
				json.Add("iData", iData != null ? iData.Store() : null);
				json.Add("cData1", cData1 != null ? cData1.Store() : null);
				json.Add("cData2", cData2 != null ? cData2.Store() : null);
				json.Add("aDataMap", aDataMap != null ? aDataMap.Store() : null);
				json.Add("mDataMap", mDataMap != null ? mDataMap.Store() : null);
			}
			catch
			{
				// Any exception while fields are being added throws away the partly built object.
				return null;
			}

			return json;
		}
  		
		/// <summary>
		/// 객체만 데이터를 복사한다.
		/// </summary>
		public bool CopyFrom(object value)
		{
			// An object of any other type is not copied, and the call returns false.
			if (value is AnsDMissionCompleteReward) return CopyFrom((AnsDMissionCompleteReward)value);
			return false;
		}

		/// <summary>
		/// 객체만 데이터를 복사한다.
		/// </summary>
		public bool CopyFrom(AnsDMissionCompleteReward value)
		{
			// A null source leaves this instance unchanged.
			if (value == null) return false;

			this.msgCode		= value.msgCode;
			this.msgStr		= value.msgStr;
			this.d_gold		= value.d_gold;
			this.c_gold		= value.c_gold;
			this.d_cash		= value.d_cash;
			this.c_cash		= value.c_cash;
			this.reward_iisn		= value.reward_iisn;
			this.reward_iisn_cnt		= value.reward_iisn_cnt;

			// When the current field is non-null and implements IJsonClass, the source's data is
			// copied into the existing object. Otherwise, including when the current field is
			// null, the source's reference is taken over, so both instances share that object.
			if (this.iData is IJsonClass)
			{
				if (this.iData == null)
					this.iData = new global::Data.Item();

				(this.iData as IJsonClass).CopyFrom(value.iData);
			}
			else
			{
				this.iData		= value.iData;
			}

			// Same rule as for iData.
			if (this.cData1 is IJsonClass)
			{
				if (this.cData1 == null)
					this.cData1 = new global::Data.Card();

				(this.cData1 as IJsonClass).CopyFrom(value.cData1);
			}
			else
			{
				this.cData1		= value.cData1;
			}

			// Same rule as for iData.
			if (this.cData2 is IJsonClass)
			{
				if (this.cData2 == null)
					this.cData2 = new global::Data.Card();

				(this.cData2 as IJsonClass).CopyFrom(value.cData2);
			}
			else
			{
				this.cData2		= value.cData2;
			}

			// Same rule as for iData, applied to the achievement map.
			if (this.aDataMap is IJsonClass)
			{
				if (this.aDataMap == null)
					this.aDataMap = new global::Data.AchieveDataMap();

				(this.aDataMap as IJsonClass).CopyFrom(value.aDataMap);
			}
			else
			{
				this.aDataMap		= value.aDataMap;
			}

			// Same rule as for iData, applied to the mail map.
			if (this.mDataMap is IJsonClass)
			{
				if (this.mDataMap == null)
					this.mDataMap = new global::Data.Mail2Map();

				(this.mDataMap as IJsonClass).CopyFrom(value.mDataMap);
			}
			else
			{
				this.mDataMap		= value.mDataMap;
			}
			return true;
		}
	}	//	AnsDMissionCompleteReward
}	// namespace Msg.DailyMission
