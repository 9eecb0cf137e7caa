namespace Data
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// A single friend entry. Maps key it by f_usn.
	/// </summary>
	[Serializable]
	public class FriendData : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "FriendData";

		public int f_usn; //* 사용자_sn
		public string f_nick; //* 닉네임
		/// <summary>
		/// Holds the raw server string. The field comment gives Y/N, and no conversion to bool
		/// happens here.
		/// </summary>
		public string is_favorite; //* 즐겨찾기등록여부(Y/N)
		/// <summary>
		/// The time fields go through ToTimestamp on load but are written back as plain ints.
		/// </summary>
		public int use_time; //* 친구 상호관계 수정시간
		public int create_time; //* 친구 상호관계 등록시간
		public int last_login_time; //* 마지막 로그인 시간
		public int ihsn; //* 캐릭터_sn
		public int ihsn_level; //* 캐릭터 Level
		public int es_gift_time; //* ES 보상받은 시간 (ES 지급은 InstanceID = __SYSTEM.CORP_INFO.fes_item_gsn인 데이터를 쓰면 됨)
		public int fp_gift_time; //* FP 보상받은 시간 (FP 지급은 InstanceID = __SYSTEM.CORP_INFO.fr_item_gsn인 데이터를 쓰면 됨)
		public int last_pvp_time; //* 마지막 PVP 시간

		/// <summary>
		/// Also a raw string. The field comment mentions both Y/N and true/false, so callers should
		/// not assume a single form.
		/// </summary>
		public string is_recommand; //* 	추천친구 추가된 상태(Y/N) true/false
		public int stat_sum; //* 	친구의 캐릭터 스텟 총합 (CharInfo.con+CharInfo.atk+CharInfo.def)
		/// <summary>
		/// Per the field comment, the server omits this field when there is no arena rank, and it
		/// then keeps its cleared value of 0.
		/// </summary>
		public int arena_iagsn; //* 	친구의 아레나 랭크 (필드목록에 없으면 값은 0)
		public int use_fp_time; //* FP 사용한 시간 (FP 사용은 InstanceID = __SYSTEM.CORP_INFO.fauto_item_gsn인 데이터를 사용하면 됨)
		/// <summary>
		/// Loaded by casting an int with no range check, so a value outside the defined members is
		/// kept as it stands.
		/// </summary>
		public AttrType atk_attrtype; //* 	친구의 공격 속성 1:근거리,2:원거리,4:마법

		public FriendData()
			: base()
		{
			Clear();
		}

		/// <summary>
		/// This constructor assigns every field and skips Clear. Keep it in step whenever a field
		/// is added.
		/// </summary>
		public FriendData(int f_usn, string f_nick, string is_favorite, int use_time, int create_time, int last_login_time, int ihsn, int ihsn_level, int es_gift_time, int fp_gift_time, int last_pvp_time, string is_recommand, int stat_sum, int arena_iagsn, int use_fp_time, AttrType atk_attrtype)
		{
			this.f_usn = f_usn;
			this.f_nick = f_nick;
			this.is_favorite = is_favorite;
			this.use_time = use_time;
			this.create_time = create_time;
			this.last_login_time = last_login_time;
			this.ihsn = ihsn;
			this.ihsn_level = ihsn_level;
			this.es_gift_time = es_gift_time;
			this.fp_gift_time = fp_gift_time;
			this.last_pvp_time = last_pvp_time;
			this.is_recommand = is_recommand;
			this.stat_sum = stat_sum;
			this.arena_iagsn = arena_iagsn;
			this.use_fp_time = use_fp_time;
			this.atk_attrtype = atk_attrtype;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// The static getters accept null and return 0, null or AttrType.None, so a missing friend
		/// reads the same as an empty one.
		/// </summary>
		public static int Get_f_usn(FriendData value)
		{
			return (value != null) ? value.f_usn : 0;
		}
		public static string Get_f_nick(FriendData value)
		{
			return (value != null) ? value.f_nick : null;
		}
		public static string Get_is_favorite(FriendData value)
		{
			return (value != null) ? value.is_favorite : null;
		}
		public static int Get_use_time(FriendData value)
		{
			return (value != null) ? value.use_time : 0;
		}
		public static int Get_create_time(FriendData value)
		{
			return (value != null) ? value.create_time : 0;
		}
		public static int Get_last_login_time(FriendData value)
		{
			return (value != null) ? value.last_login_time : 0;
		}
		public static int Get_ihsn(FriendData value)
		{
			return (value != null) ? value.ihsn : 0;
		}
		public static int Get_ihsn_level(FriendData value)
		{
			return (value != null) ? value.ihsn_level : 0;
		}
		public static int Get_es_gift_time(FriendData value)
		{
			return (value != null) ? value.es_gift_time : 0;
		}
		public static int Get_fp_gift_time(FriendData value)
		{
			return (value != null) ? value.fp_gift_time : 0;
		}
		public static int Get_last_pvp_time(FriendData value)
		{
			return (value != null) ? value.last_pvp_time : 0;
		}
		public static string Get_is_recommand(FriendData value)
		{
			return (value != null) ? value.is_recommand : null;
		}
		public static int Get_stat_sum(FriendData value)
		{
			return (value != null) ? value.stat_sum : 0;
		}
		public static int Get_arena_iagsn(FriendData value)
		{
			return (value != null) ? value.arena_iagsn : 0;
		}
		public static int Get_use_fp_time(FriendData value)
		{
			return (value != null) ? value.use_fp_time : 0;
		}
		public static AttrType Get_atk_attrtype(FriendData value)
		{
			return (value != null) ? value.atk_attrtype : AttrType.None;
		}

		/// <summary>
		/// Returns null only for empty text or "null". Malformed JSON still yields a cleared
		/// instance, and the error is only logged.
		/// </summary>
		public static FriendData Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			FriendData value = new FriendData();
			value.Load(jsonText);
			return value;
		}

		public static FriendData Parse(JObject json)
		{
			if (json == null) return null;
			FriendData value = new FriendData();
			value.Load(json);
			return value;
		}

		/// <summary>
		/// The strings reset to null, not to empty. Store then writes them as JSON null.
		/// </summary>
		public void Clear()
		{
			this.f_usn = 0; //* (Clear)
			this.f_nick = null; //* (Clear)
			this.is_favorite = null; //* (Clear)
			this.use_time = 0; //* (Clear)
			this.create_time = 0; //* (Clear)
			this.last_login_time = 0; //* (Clear)
			this.ihsn = 0; //* (Clear)
			this.ihsn_level = 0; //* (Clear)
			this.es_gift_time = 0; //* (Clear)
			this.fp_gift_time = 0; //* (Clear)
			this.last_pvp_time = 0; //* (Clear)
			this.is_recommand = null; //* (Clear)
			this.stat_sum = 0; //* (Clear)
			this.arena_iagsn = 0; //* (Clear)
			this.use_fp_time = 0; //* (Clear)
			this.atk_attrtype = AttrType.None; //* (Clear)
		}

		/// <summary>
		/// The map key. Changing f_usn after insertion leaves the entry under its old key.
		/// </summary>
		public int GetPK1()
		{
			return this.f_usn; //* f_usn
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
			// When the parse fails, json stays null, so the null branch below logs a second
			// warning and returns false.
			return this.Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("FriendData.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only the properties that are present are assigned, and unknown names are ignored.
			// Nothing is cleared first, so a reused instance keeps its old values wherever the
			// JSON has no key.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					switch (name)
					{
						case "f_usn": //* 사용자_sn
							this.f_usn = JsonClassUtil.ToInteger(value); //* (Integer1)
							break;
						case "f_nick": //* 닉네임
							this.f_nick = JsonClassUtil.ToString(value); //* (String1)
							break;
						case "is_favorite": //* 즐겨찾기등록여부(Y/N)
							this.is_favorite = JsonClassUtil.ToString(value); //* (String2)
							break;
						case "use_time": //* 친구 상호관계 수정시간
							this.use_time = JsonClassUtil.ToTimestamp(value); //* (Timestamp1)
							break;
						case "create_time": //* 친구 상호관계 등록시간
							this.create_time = JsonClassUtil.ToTimestamp(value); //* (Timestamp2)
							break;
						case "last_login_time": //* 마지막 로그인 시간
							this.last_login_time = JsonClassUtil.ToTimestamp(value); //* (Timestamp3)
							break;
						case "ihsn": //* 캐릭터_sn
							this.ihsn = JsonClassUtil.ToInteger(value); //* (Integer2)
							break;
						case "ihsn_level": //* 캐릭터 Level
							this.ihsn_level = JsonClassUtil.ToInteger(value); //* (Integer3)
							break;
						case "es_gift_time": //* ES 보상받은 시간 (ES 지급은 InstanceID = __SYSTEM.CORP_INFO.fes_item_gsn인 데이터를 쓰면 됨)
							this.es_gift_time = JsonClassUtil.ToTimestamp(value); //* (Timestamp4)
							break;
						case "fp_gift_time": //* FP 보상받은 시간 (FP 지급은 InstanceID = __SYSTEM.CORP_INFO.fr_item_gsn인 데이터를 쓰면 됨)
							this.fp_gift_time = JsonClassUtil.ToTimestamp(value); //* (Timestamp5)
							break;
						case "last_pvp_time": //* 마지막 PVP 시간
							this.last_pvp_time = JsonClassUtil.ToTimestamp(value); //* (Timestamp6)
							break;
						case "is_recommand": //* 	추천친구 추가된 상태(Y/N) true/false
							this.is_recommand = JsonClassUtil.ToString(value); //* (F_String1)
							break;
						case "stat_sum": //* 	친구의 캐릭터 스텟 총합 (CharInfo.con+CharInfo.atk+CharInfo.def)
							this.stat_sum = JsonClassUtil.ToInteger(value); //* (F_Integer1)
							break;
						case "arena_iagsn": //* 	친구의 아레나 랭크 (필드목록에 없으면 값은 0)
							this.arena_iagsn = JsonClassUtil.ToInteger(value); //* (F_Integer2)
							break;
						case "use_fp_time": //* FP 사용한 시간 (FP 사용은 InstanceID = __SYSTEM.CORP_INFO.fauto_item_gsn인 데이터를 사용하면 됨)
							this.use_fp_time = JsonClassUtil.ToTimestamp(value); //* (F_Timestamp1)
							break;
						case "atk_attrtype": //* 	친구의 공격 속성 1:근거리,2:원거리,4:마법
							// The cast does not check the value. An unknown number becomes an
							// undefined AttrType instead of failing.
							this.atk_attrtype = (AttrType)(JsonClassUtil.ToInteger(value)); //* (F_Enum1)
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
		/// Every field is always written. The enum is stored as its int value so that Load's
		/// integer cast reads it back. Returns null if building throws.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jObject = null;
			try
			{
				jObject = new JObject();
				jObject.Add("f_usn", this.f_usn); //* 사용자_sn (Integer1)
				jObject.Add("f_nick", this.f_nick); //* 닉네임 (String1)
				jObject.Add("is_favorite", this.is_favorite); //* 즐겨찾기등록여부(Y/N) (String2)
				jObject.Add("use_time", this.use_time); //* 친구 상호관계 수정시간 (Timestamp1)
				jObject.Add("create_time", this.create_time); //* 친구 상호관계 등록시간 (Timestamp2)
				jObject.Add("last_login_time", this.last_login_time); //* 마지막 로그인 시간 (Timestamp3)
				jObject.Add("ihsn", this.ihsn); //* 캐릭터_sn (Integer2)
				jObject.Add("ihsn_level", this.ihsn_level); //* 캐릭터 Level (Integer3)
				jObject.Add("es_gift_time", this.es_gift_time); //* ES 보상받은 시간 (ES 지급은 InstanceID = __SYSTEM.CORP_INFO.fes_item_gsn인 데이터를 쓰면 됨) (Timestamp4)
				jObject.Add("fp_gift_time", this.fp_gift_time); //* FP 보상받은 시간 (FP 지급은 InstanceID = __SYSTEM.CORP_INFO.fr_item_gsn인 데이터를 쓰면 됨) (Timestamp5)
				jObject.Add("last_pvp_time", this.last_pvp_time); //* 마지막 PVP 시간 (Timestamp6)
				jObject.Add("is_recommand", this.is_recommand); //* 	추천친구 추가된 상태(Y/N) true/false (F_String1)
				jObject.Add("stat_sum", this.stat_sum); //* 	친구의 캐릭터 스텟 총합 (CharInfo.con+CharInfo.atk+CharInfo.def) (F_Integer1)
				jObject.Add("arena_iagsn", this.arena_iagsn); //* 	친구의 아레나 랭크 (필드목록에 없으면 값은 0) (F_Integer2)
				jObject.Add("use_fp_time", this.use_fp_time); //* FP 사용한 시간 (FP 사용은 InstanceID = __SYSTEM.CORP_INFO.fauto_item_gsn인 데이터를 사용하면 됨) (F_Timestamp1)
				jObject.Add("atk_attrtype", (int)this.atk_attrtype); //* 	친구의 공격 속성 1:근거리,2:원거리,4:마법 (F_Enum1)
			}
			catch { return null; }
			return jObject;
		}

		/// <summary>
		/// Returns false for null or a non-FriendData value and leaves this instance unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is FriendData)
				return this.CopyFrom((FriendData)value);
			return false;
		}

		/// <summary>
		/// Copies the f_usn key as well. Copying into a mapped entry from a friend with another
		/// f_usn leaves that entry under a stale key.
		/// </summary>
		public bool CopyFrom(FriendData value)
		{
			if (value == null) return false;
			this.f_usn = value.f_usn; //* 사용자_sn (Integer1)
			this.f_nick = value.f_nick; //* 닉네임 (String1)
			this.is_favorite = value.is_favorite; //* 즐겨찾기등록여부(Y/N) (String2)
			this.use_time = value.use_time; //* 친구 상호관계 수정시간 (Timestamp1)
			this.create_time = value.create_time; //* 친구 상호관계 등록시간 (Timestamp2)
			this.last_login_time = value.last_login_time; //* 마지막 로그인 시간 (Timestamp3)
			this.ihsn = value.ihsn; //* 캐릭터_sn (Integer2)
			this.ihsn_level = value.ihsn_level; //* 캐릭터 Level (Integer3)
			this.es_gift_time = value.es_gift_time; //* ES 보상받은 시간 (ES 지급은 InstanceID = __SYSTEM.CORP_INFO.fes_item_gsn인 데이터를 쓰면 됨) (Timestamp4)
			this.fp_gift_time = value.fp_gift_time; //* FP 보상받은 시간 (FP 지급은 InstanceID = __SYSTEM.CORP_INFO.fr_item_gsn인 데이터를 쓰면 됨) (Timestamp5)
			this.last_pvp_time = value.last_pvp_time; //* 마지막 PVP 시간 (Timestamp6)
			this.is_recommand = value.is_recommand; //* 	추천친구 추가된 상태(Y/N) true/false (F_String1)
			this.stat_sum = value.stat_sum; //* 	친구의 캐릭터 스텟 총합 (CharInfo.con+CharInfo.atk+CharInfo.def) (F_Integer1)
			this.arena_iagsn = value.arena_iagsn; //* 	친구의 아레나 랭크 (필드목록에 없으면 값은 0) (F_Integer2)
			this.use_fp_time = value.use_fp_time; //* FP 사용한 시간 (FP 사용은 InstanceID = __SYSTEM.CORP_INFO.fauto_item_gsn인 데이터를 사용하면 됨) (F_Timestamp1)
			this.atk_attrtype = value.atk_attrtype; //* 	친구의 공격 속성 1:근거리,2:원거리,4:마법 (F_Enum1)
			return true;
		}

	} //* class
} //* namespace
