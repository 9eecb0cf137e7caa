namespace Data.Dungeon
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// End-of-season dungeon result for one dungeon grade. Maps key it by iidsn.
	/// </summary>
	[Serializable]
	public class iDungeonSeasonResult : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "iDungeonSeasonResult";

		/// <summary>
		/// The field comment gives a maximum of 10000, but nothing here enforces it.
		/// </summary>
		public int iidsn; //* 던전등급_IID (max=10000)
		public int iidrsn1; //* 순위보상_IID
		public int total_rank; //* 누적 랭킹
		/// <summary>
		/// The field comment gives a range of 0.01 to 100.00, but Load accepts any float.
		/// </summary>
		public float total_rank_ratio; //* 누적 랭킹 상위% (0.01 ~ 100.00)
		public int iidrsn2; //* 순위보상_IID
		public int friend_rank; //* 친구 랭킹
		public int iidrsn3; //* 순위보상_IID
		/// <summary>
		/// Per the field comment: 0 = none, 1 = promotion, 2 = demotion. Load does not check the
		/// value.
		/// </summary>
		public int phase; //* 승급 phase(0=없음, 1=승급, 2=강등 : 승급전인경우. 새던전 등급이 적용된 시점에만 최종 결과 적용됨)

		public iDungeonSeasonResult()
			: base()
		{
			Clear();
		}

		/// <summary>
		/// This constructor sets every field directly and skips Clear, so a field added later must
		/// also be assigned here.
		/// </summary>
		public iDungeonSeasonResult(int iidsn, int iidrsn1, int total_rank, float total_rank_ratio, int iidrsn2, int friend_rank, int iidrsn3, int phase)
		{
			this.iidsn = iidsn;
			this.iidrsn1 = iidrsn1;
			this.total_rank = total_rank;
			this.total_rank_ratio = total_rank_ratio;
			this.iidrsn2 = iidrsn2;
			this.friend_rank = friend_rank;
			this.iidrsn3 = iidrsn3;
			this.phase = phase;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// These static getters accept null and return the field's zero value, so a missing result
		/// reads the same as a zeroed one.
		/// </summary>
		public static int Get_iidsn(iDungeonSeasonResult value)
		{
			return (value != null) ? value.iidsn : 0;
		}
		public static int Get_iidrsn1(iDungeonSeasonResult value)
		{
			return (value != null) ? value.iidrsn1 : 0;
		}
		public static int Get_total_rank(iDungeonSeasonResult value)
		{
			return (value != null) ? value.total_rank : 0;
		}
		public static float Get_total_rank_ratio(iDungeonSeasonResult value)
		{
			return (value != null) ? value.total_rank_ratio : (float)0;
		}
		public static int Get_iidrsn2(iDungeonSeasonResult value)
		{
			return (value != null) ? value.iidrsn2 : 0;
		}
		public static int Get_friend_rank(iDungeonSeasonResult value)
		{
			return (value != null) ? value.friend_rank : 0;
		}
		public static int Get_iidrsn3(iDungeonSeasonResult value)
		{
			return (value != null) ? value.iidrsn3 : 0;
		}
		public static int Get_phase(iDungeonSeasonResult value)
		{
			return (value != null) ? value.phase : 0;
		}

		/// <summary>
		/// Returns null only for empty text or "null". Malformed JSON still returns a new instance
		/// with every field cleared, and the failure is only logged.
		/// </summary>
		public static iDungeonSeasonResult Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			iDungeonSeasonResult value = new iDungeonSeasonResult();
			value.Load(jsonText);
			return value;
		}

		public static iDungeonSeasonResult Parse(JObject json)
		{
			if (json == null) return null;
			iDungeonSeasonResult value = new iDungeonSeasonResult();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.iidsn = 0; //* (Clear)
			this.iidrsn1 = 0; //* (Clear)
			this.total_rank = 0; //* (Clear)
			this.total_rank_ratio = 0f; //* (Clear)
			this.iidrsn2 = 0; //* (Clear)
			this.friend_rank = 0; //* (Clear)
			this.iidrsn3 = 0; //* (Clear)
			this.phase = 0; //* (Clear)
		}

		/// <summary>
		/// The map key. Changing iidsn after insertion leaves the entry under its old key.
		/// </summary>
		public int GetPK1()
		{
			return this.iidsn; //* iidsn
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			// A parse failure leaves json null, so the null-object warning below also fires and
			// false is returned.
			return this.Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("iDungeonSeasonResult.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only properties that are present are assigned and unknown names are ignored. Fields
			// are not cleared first, so loading into a used instance keeps old values for absent
			// keys.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					switch (name)
					{
						case "iidsn": //* 던전등급_IID (max=10000)
							this.iidsn = JsonClassUtil.ToInteger(value); //* (Integer1)
							break;
						case "iidrsn1": //* 순위보상_IID
							this.iidrsn1 = JsonClassUtil.ToInteger(value); //* (Integer2)
							break;
						case "total_rank": //* 누적 랭킹
							this.total_rank = JsonClassUtil.ToInteger(value); //* (Integer3)
							break;
						case "total_rank_ratio": //* 누적 랭킹 상위% (0.01 ~ 100.00)
							this.total_rank_ratio = JsonClassUtil.ToFloat(value); //* (Float1)
							break;
						case "iidrsn2": //* 순위보상_IID
							this.iidrsn2 = JsonClassUtil.ToInteger(value); //* (Integer4)
							break;
						case "friend_rank": //* 친구 랭킹
							this.friend_rank = JsonClassUtil.ToInteger(value); //* (Integer5)
							break;
						case "iidrsn3": //* 순위보상_IID
							this.iidrsn3 = JsonClassUtil.ToInteger(value); //* (Integer6)
							break;
						case "phase": //* 승급 phase(0=없음, 1=승급, 2=강등 : 승급전인경우. 새던전 등급이 적용된 시점에만 최종 결과 적용됨)
							this.phase = JsonClassUtil.ToInteger(value); //* (Integer7)
							break;
					}
				}
			}
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string resultString = null;
			JObject jObject = this.ToJObject();
			if (jObject != null) resultString = jObject.ToString(formatting);
			return resultString;
		}

		/// <summary>
		/// Every field is always written, including zeros. Returns null if building the object
		/// throws.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jObject = null;
			try
			{
				jObject = new JObject();
				jObject.Add("iidsn", this.iidsn); //* 던전등급_IID (max=10000) (Integer1)
				jObject.Add("iidrsn1", this.iidrsn1); //* 순위보상_IID (Integer2)
				jObject.Add("total_rank", this.total_rank); //* 누적 랭킹 (Integer3)
				jObject.Add("total_rank_ratio", this.total_rank_ratio); //* 누적 랭킹 상위% (0.01 ~ 100.00) (Float1)
				jObject.Add("iidrsn2", this.iidrsn2); //* 순위보상_IID (Integer4)
				jObject.Add("friend_rank", this.friend_rank); //* 친구 랭킹 (Integer5)
				jObject.Add("iidrsn3", this.iidrsn3); //* 순위보상_IID (Integer6)
				jObject.Add("phase", this.phase); //* 승급 phase(0=없음, 1=승급, 2=강등 : 승급전인경우. 새던전 등급이 적용된 시점에만 최종 결과 적용됨) (Integer7)
			}
			catch { return null; }
			return jObject;
		}

		/// <summary>
		/// Returns false for null or any other type, leaving this instance unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is iDungeonSeasonResult)
				return this.CopyFrom((iDungeonSeasonResult)value);
			return false;
		}

		/// <summary>
		/// Copies every field, including the iidsn key. Copying into an entry that sits in a map
		/// under another key leaves the key and the field out of step.
		/// </summary>
		public bool CopyFrom(iDungeonSeasonResult value)
		{
			if (value == null) return false;
			this.iidsn = value.iidsn; //* 던전등급_IID (max=10000) (Integer1)
			this.iidrsn1 = value.iidrsn1; //* 순위보상_IID (Integer2)
			this.total_rank = value.total_rank; //* 누적 랭킹 (Integer3)
			this.total_rank_ratio = value.total_rank_ratio; //* 누적 랭킹 상위% (0.01 ~ 100.00) (Float1)
			this.iidrsn2 = value.iidrsn2; //* 순위보상_IID (Integer4)
			this.friend_rank = value.friend_rank; //* 친구 랭킹 (Integer5)
			this.iidrsn3 = value.iidrsn3; //* 순위보상_IID (Integer6)
			this.phase = value.phase; //* 승급 phase(0=없음, 1=승급, 2=강등 : 승급전인경우. 새던전 등급이 적용된 시점에만 최종 결과 적용됨) (Integer7)
			return true;
		}

	} //* class
} //* namespace
