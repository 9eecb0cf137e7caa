/*
 * Holds the data of one skill and a map of such records keyed by sn, converting both to and from
 * JSON with Newtonsoft's JObject and JArray. Numbers and enums live in SecureInt and SecureFloat
 * backing fields behind plain int, float and enum properties, and Clear, Load, ToJObject and
 * CopyFrom all go through those properties. Load matches JSON property names to fields and
 * ToJObject writes the same names back, with enums as integers. Static Get_ helpers return type
 * defaults for a null record. InfoSkillMap parses arrays or objects of records and merges another
 * map into itself by updating existing entries in place.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using SecureTypeForUnity;
using Battle;
using Enum;

namespace Info
{
	// 스킬 데이터
	[Serializable]
	public class InfoSkill : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName and used as the first segment of every GetSource_ key, so
		/// changing it changes all of those keys.
		/// </summary>
		public const string ClassName = "InfoSkill";

		/// <summary>
		/// Numeric and enum values sit in SecureInt and SecureFloat backing fields that are reached
		/// only through the typed properties below, while the strings and growth values are plain
		/// public fields set directly.
		/// </summary>
		private SecureInt m_sn = 0;
		private SecureInt m_lv_min = 0;
		private SecureInt m_lv_max = 0;
		private SecureInt m_levelUpRateType = 0;
		public string name = null;
		public string description = null;
		private SecureInt m_skillType = 0;
		public GrowthValue start_cooldown_growth = default(GrowthValue);
		public GrowthValue cooldown_growth = default(GrowthValue);
		private SecureInt m_d_speed = 0;
		private SecureInt m_skillTarget = 0;
		private SecureInt m_vfxGroup = 0;
		private SecureInt m_minDamageValue = 0;
		private SecureInt m_maxDamageValue = 0;
		private SecureFloat m_minDamageRate = 0f;
		private SecureFloat m_maxDamageRate = 0f;
		private SecureInt m_skillEffectSN1 = 0;
		private SecureInt m_skillEffectSN2 = 0;
		private SecureInt m_skillEffectSN3 = 0;
		public string thumbnail = null;
		private SecureInt m_active_condition = 0;
		private SecureInt m_active_condition_value = 0;
		public string buff_thumbnail = null;
		private SecureInt m_buff_loop_vfx = 0;
		private SecureInt m_skillCat = 0;

		/// <summary>
		/// Clear sets every member to its zero, null or None default, which is the state that Parse
		/// and Load start from before reading JSON.
		/// </summary>
		public InfoSkill() { Clear(); }

		/// <summary>
		/// Every value is assigned through the properties, so enum arguments end up stored as their
		/// integer values in the backing fields.
		/// </summary>
		public InfoSkill(int sn, int lv_min, int lv_max, int levelUpRateType, string name, string description, Battle.SkillType skillType, GrowthValue start_cooldown_growth, GrowthValue cooldown_growth, int d_speed, Battle.SkillTargetType skillTarget, int vfxGroup, int minDamageValue, int maxDamageValue, float minDamageRate, float maxDamageRate, int skillEffectSN1, int skillEffectSN2, int skillEffectSN3, string thumbnail, Battle.SkillActiveCondition active_condition, int active_condition_value, string buff_thumbnail, int buff_loop_vfx, Enum.CardSkillCategory skillCat)
		{
			this.sn = sn;
			this.lv_min = lv_min;
			this.lv_max = lv_max;
			this.levelUpRateType = levelUpRateType;
			this.name = name;
			this.description = description;
			this.skillType = skillType;
			this.start_cooldown_growth = start_cooldown_growth;
			this.cooldown_growth = cooldown_growth;
			this.d_speed = d_speed;
			this.skillTarget = skillTarget;
			this.vfxGroup = vfxGroup;
			this.minDamageValue = minDamageValue;
			this.maxDamageValue = maxDamageValue;
			this.minDamageRate = minDamageRate;
			this.maxDamageRate = maxDamageRate;
			this.skillEffectSN1 = skillEffectSN1;
			this.skillEffectSN2 = skillEffectSN2;
			this.skillEffectSN3 = skillEffectSN3;
			this.thumbnail = thumbnail;
			this.active_condition = active_condition;
			this.active_condition_value = active_condition_value;
			this.buff_thumbnail = buff_thumbnail;
			this.buff_loop_vfx = buff_loop_vfx;
			this.skillCat = skillCat;
		}

		public string GetClassName() { return ClassName; }

		public int sn
		{
			get { return m_sn; }
			set { m_sn = value; }
		}
		public int lv_min
		{
			get { return m_lv_min; }
			set { m_lv_min = value; }
		}
		public int lv_max
		{
			get { return m_lv_max; }
			set { m_lv_max = value; }
		}
		public int levelUpRateType
		{
			get { return m_levelUpRateType; }
			set { m_levelUpRateType = value; }
		}

		public Battle.SkillType skillType
		{
			// The stored int is cast back to the enum on read; the cast accepts integers with no
			// named member, so no range check happens here or in the other enum properties.
			get { return (Battle.SkillType)(int)m_skillType; }
			set { m_skillType = (int)value; }
		}

		public int d_speed
		{
			get { return m_d_speed; }
			set { m_d_speed = value; }
		}

		public Battle.SkillTargetType skillTarget
		{
			get { return (Battle.SkillTargetType)(int)m_skillTarget; }
			set { m_skillTarget = (int)value; }
		}

		public int vfxGroup
		{
			get { return m_vfxGroup; }
			set { m_vfxGroup = value; }
		}

		public int minDamageValue
		{
			get { return m_minDamageValue; }
			set { m_minDamageValue = value; }
		}

		public int maxDamageValue
		{
			get { return m_maxDamageValue; }
			set { m_maxDamageValue = value; }
		}

		public float minDamageRate
		{
			get { return m_minDamageRate; }
			set { m_minDamageRate = value; }
		}

		public float maxDamageRate
		{
			get { return m_maxDamageRate; }
			set { m_maxDamageRate = value; }
		}

		public int skillEffectSN1
		{
			get { return m_skillEffectSN1; }
			set { m_skillEffectSN1 = value; }
		}

		public int skillEffectSN2
		{
			get { return m_skillEffectSN2; }
			set { m_skillEffectSN2 = value; }
		}

		public int skillEffectSN3
		{
			get { return m_skillEffectSN3; }
			set { m_skillEffectSN3 = value; }
		}

		public Battle.SkillActiveCondition active_condition
		{
			get { return (Battle.SkillActiveCondition)(int)m_active_condition; }
			set { m_active_condition = (int)value; }
		}

		public int active_condition_value
		{
			get { return m_active_condition_value; }
			set { m_active_condition_value = value; }
		}

		public int buff_loop_vfx
		{
			get { return m_buff_loop_vfx; }
			set { m_buff_loop_vfx = value; }
		}

		public Enum.CardSkillCategory skillCat
		{
			get { return (Enum.CardSkillCategory)(int)m_skillCat; }
			set { m_skillCat = (int)value; }
		}

		// 데이터 참조 함수
		public static int Get_sn(InfoSkill value)
		{
			// Each static Get_ helper returns the property of the given record, or the type's
			// default (0, 0.0f, null, None or default(GrowthValue)) when the record is null, so
			// callers can read a lookup result without checking it first.
			return (value != null) ? value.sn : 0;
		}

		public static int Get_lv_min(InfoSkill value)
		{
			return (value != null) ? value.lv_min : 0;
		}

		public static int Get_lv_max(InfoSkill value)
		{
			return (value != null) ? value.lv_max : 0;
		}

		public static int Get_levelUpRateType(InfoSkill value)
		{
			return (value != null) ? value.levelUpRateType : 0;
		}

		public static string Get_name(InfoSkill value)
		{
			return (value != null) ? value.name : null;
		}
		public string GetSource_name()
		{
			// Builds a lookup key from the class name, the field name and the primary key: for sn
			// 1001 the result is "InfoSkill.name.sn=1001". The other GetSource_ methods follow the
			// same pattern with their own field names.
			string szKey = GetClassName() + ".name";
			szKey += ".sn=" + GetPK1().ToString();
			return szKey;
		}

		public static string Get_description(InfoSkill value)
		{
			return (value != null) ? value.description : null;
		}
		public string GetSource_description()
		{
			string szKey = GetClassName() + ".description";
			szKey += ".sn=" + GetPK1().ToString();
			return szKey;
		}

		public static Battle.SkillType Get_skillType(InfoSkill value)
		{
			return (value != null) ? value.skillType : Battle.SkillType.None;
		}

		public static GrowthValue Get_start_cooldown_growth(InfoSkill value)
		{
			return (value != null) ? value.start_cooldown_growth : default(GrowthValue);
		}

		public static GrowthValue Get_cooldown_growth(InfoSkill value)
		{
			return (value != null) ? value.cooldown_growth : default(GrowthValue);
		}

		public static int Get_d_speed(InfoSkill value)
		{
			return (value != null) ? value.d_speed : 0;
		}

		public static Battle.SkillTargetType Get_skillTarget(InfoSkill value)
		{
			return (value != null) ? value.skillTarget : Battle.SkillTargetType.None;
		}

		public static int Get_vfxGroup(InfoSkill value)
		{
			return (value != null) ? value.vfxGroup : 0;
		}

		public static int Get_minDamageValue(InfoSkill value)
		{
			return (value != null) ? value.minDamageValue : 0;
		}

		public static int Get_maxDamageValue(InfoSkill value)
		{
			return (value != null) ? value.maxDamageValue : 0;
		}

		public static float Get_minDamageRate(InfoSkill value)
		{
			return (value != null) ? value.minDamageRate : 0.0f;
		}

		public static float Get_maxDamageRate(InfoSkill value)
		{
			return (value != null) ? value.maxDamageRate : 0.0f;
		}

		public static int Get_skillEffectSN1(InfoSkill value)
		{
			return (value != null) ? value.skillEffectSN1 : 0;
		}

		public static int Get_skillEffectSN2(InfoSkill value)
		{
			return (value != null) ? value.skillEffectSN2 : 0;
		}

		public static int Get_skillEffectSN3(InfoSkill value)
		{
			return (value != null) ? value.skillEffectSN3 : 0;
		}

		public static string Get_thumbnail(InfoSkill value)
		{
			return (value != null) ? value.thumbnail : null;
		}
		public string GetSource_thumbnail()
		{
			string szKey = GetClassName() + ".thumbnail";
			szKey += ".sn=" + GetPK1().ToString();
			return szKey;
		}

		public static Battle.SkillActiveCondition Get_active_condition(InfoSkill value)
		{
			return (value != null) ? value.active_condition : Battle.SkillActiveCondition.None;
		}

		public static int Get_active_condition_value(InfoSkill value)
		{
			return (value != null) ? value.active_condition_value : 0;
		}

		public static string Get_buff_thumbnail(InfoSkill value)
		{
			return (value != null) ? value.buff_thumbnail : null;
		}
		public string GetSource_buff_thumbnail()
		{
			string szKey = GetClassName() + ".buff_thumbnail";
			szKey += ".sn=" + GetPK1().ToString();
			return szKey;
		}

		public static int Get_buff_loop_vfx(InfoSkill value)
		{
			return (value != null) ? value.buff_loop_vfx : 0;
		}

		public static Enum.CardSkillCategory Get_skillCat(InfoSkill value)
		{
			return (value != null) ? value.skillCat : Enum.CardSkillCategory.None;
		}


		public static InfoSkill Parse(string jsonText)
		{
			// Null, empty or literal "null" text gives null, but malformed JSON does not: Load
			// logs a warning and fails, and the returned record keeps the cleared defaults with sn
			// 0.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			InfoSkill value = new InfoSkill();
			value.Load(jsonText);

			return value;
		}

		public static InfoSkill Parse(JObject json)
		{
			// A null JObject gives null; otherwise the new record is filled by Load(JObject) and
			// returned whatever Load reports.
			if (json == null)
				return null;

			InfoSkill value = new InfoSkill();
			value.Load(json);

			return value;
		}

		public void Clear()
		{
			sn = 0;
			lv_min = 0;
			lv_max = 0;
			levelUpRateType = 0;
			name = null;
			description = null;
			skillType = Battle.SkillType.None;
			start_cooldown_growth = default(GrowthValue);
			cooldown_growth = default(GrowthValue);
			d_speed = 0;
			skillTarget = Battle.SkillTargetType.None;
			vfxGroup = 0;
			minDamageValue = 0;
			maxDamageValue = 0;
			minDamageRate = 0.0f;
			maxDamageRate = 0.0f;
			skillEffectSN1 = 0;
			skillEffectSN2 = 0;
			skillEffectSN3 = 0;
			thumbnail = null;
			active_condition = Battle.SkillActiveCondition.None;
			active_condition_value = 0;
			buff_thumbnail = null;
			buff_loop_vfx = 0;
			skillCat = Enum.CardSkillCategory.None;
		}

		public int GetPK1()
		{
			// The primary key is sn, the same value InfoSkillMap uses as each entry's key.
			return sn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			// A parse error is logged and leaves json null, so the call below logs a second
			// warning and returns false instead of throwing.
			try { json = JObject.Parse(jsonText); } catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("InfoSkill.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the object's direct children in order. Each recognised name overwrites its
			// field, unknown names are ignored, and fields whose names are absent keep their
			// current values, so loading into an existing record merges rather than replaces
			// unless Clear is called first.
			for (var current = json.First; current != null; current = current.Next)
			{
				if (!(current is JProperty))
					continue;

				JProperty prop = (current as JProperty);
				string name = prop.Name;
				JToken value = prop.Value;

				switch (name)
				{
					case "sn":
						sn = JsonClassUtil.ToInteger(value);
						break;
					case "lv_min":
						lv_min = JsonClassUtil.ToInteger(value);
						break;
					case "lv_max":
						lv_max = JsonClassUtil.ToInteger(value);
						break;
					case "levelUpRateType":
						levelUpRateType = JsonClassUtil.ToInteger(value);
						break;
					case "name":
						// The local variable name shadows the field, so this. is needed; without
						// it the JSON value would go into the local and the field would stay
						// unchanged.
						this.name = JsonClassUtil.ToString(value);
						break;
					case "description":
						description = JsonClassUtil.ToString(value);
						break;
					case "skillType":
						// The integer is cast straight to the enum with no check that it names a
						// member.
						skillType = (Battle.SkillType)JsonClassUtil.ToInteger(value);
						break;
					case "start_cooldown_growth":
						{
							// The token's text is handed to the growth value's own Load instead of
							// a JsonClassUtil conversion, so GrowthValue decides how that text is
							// read.
							string szText = value.ToString();
							start_cooldown_growth.Load(szText);
						}
						break;
					case "cooldown_growth":
						{
							string szText = value.ToString();
							cooldown_growth.Load(szText);
						}
						break;
					case "d_speed":
						d_speed = JsonClassUtil.ToInteger(value);
						break;
					case "skillTarget":
						skillTarget = (Battle.SkillTargetType)JsonClassUtil.ToInteger(value);
						break;
					case "vfxGroup":
						vfxGroup = JsonClassUtil.ToInteger(value);
						break;
					case "minDamageValue":
						minDamageValue = JsonClassUtil.ToInteger(value);
						break;
					case "maxDamageValue":
						maxDamageValue = JsonClassUtil.ToInteger(value);
						break;
					case "minDamageRate":
						minDamageRate = JsonClassUtil.ToFloat(value);
						break;
					case "maxDamageRate":
						maxDamageRate = JsonClassUtil.ToFloat(value);
						break;
					case "skillEffectSN1":
						skillEffectSN1 = JsonClassUtil.ToInteger(value);
						break;
					case "skillEffectSN2":
						skillEffectSN2 = JsonClassUtil.ToInteger(value);
						break;
					case "skillEffectSN3":
						skillEffectSN3 = JsonClassUtil.ToInteger(value);
						break;
					case "thumbnail":
						thumbnail = JsonClassUtil.ToString(value);
						break;
					case "active_condition":
						active_condition = (Battle.SkillActiveCondition)JsonClassUtil.ToInteger(value);
						break;
					case "active_condition_value":
						active_condition_value = JsonClassUtil.ToInteger(value);
						break;
					case "buff_thumbnail":
						buff_thumbnail = JsonClassUtil.ToString(value);
						break;
					case "buff_loop_vfx":
						buff_loop_vfx = JsonClassUtil.ToInteger(value);
						break;
					case "skillCat":
						skillCat = (Enum.CardSkillCategory)JsonClassUtil.ToInteger(value);
						break;
				}
			}

			// True only means the input was a non-null object; it does not tell whether any
			// expected property was present.
			return true;
		}

		public string Store()
		{
			// Formatting.None produces compact single-line JSON.
			return Store(Newtonsoft.Json.Formatting.None);
		}
		public string Store(Formatting formatting)
		{
			string json = null;
			JObject jsonObj = ToJObject();
			// ToJObject gives null when building the object threw, and Store then returns null
			// instead of text.
			if (jsonObj != null)
				json = jsonObj.ToString(formatting);

			return json;
		}

		public JObject ToJObject()
		{
			JObject jsonObj = null;
			try
			{
				jsonObj = new JObject();
				// The property names match the cases in Load(JObject), so text produced here can
				// be read back by Load.
				jsonObj.Add("sn", sn);
				jsonObj.Add("lv_min", lv_min);
				jsonObj.Add("lv_max", lv_max);
				jsonObj.Add("levelUpRateType", levelUpRateType);
				jsonObj.Add("name", name);
				jsonObj.Add("description", description);
				// Enums are written as their integer values, the form Load casts back from.
				jsonObj.Add("skillType", (int)skillType);
				jsonObj.Add("start_cooldown_growth", start_cooldown_growth.Store());
				jsonObj.Add("cooldown_growth", cooldown_growth.Store());
				jsonObj.Add("d_speed", d_speed);
				jsonObj.Add("skillTarget", (int)skillTarget);
				jsonObj.Add("vfxGroup", vfxGroup);
				jsonObj.Add("minDamageValue", minDamageValue);
				jsonObj.Add("maxDamageValue", maxDamageValue);
				jsonObj.Add("minDamageRate", minDamageRate);
				jsonObj.Add("maxDamageRate", maxDamageRate);
				jsonObj.Add("skillEffectSN1", skillEffectSN1);
				jsonObj.Add("skillEffectSN2", skillEffectSN2);
				jsonObj.Add("skillEffectSN3", skillEffectSN3);
				jsonObj.Add("thumbnail", thumbnail);
				jsonObj.Add("active_condition", (int)active_condition);
				jsonObj.Add("active_condition_value", active_condition_value);
				jsonObj.Add("buff_thumbnail", buff_thumbnail);
				jsonObj.Add("buff_loop_vfx", buff_loop_vfx);
				jsonObj.Add("skillCat", (int)skillCat);
			}
			catch { return null; }
			return jsonObj;
		}

		public bool CopyFrom(object value)
		{
			// The is test is false for null and for any other type, so both cases return false
			// without touching this record.
			if (value is InfoSkill)
				return CopyFrom((InfoSkill)value);

			return false;
		}
		public bool CopyFrom(InfoSkill value)
		{
			if (value == null)
				return false;

		    // Every field is overwritten from the source, sn included, so afterwards this record
		    // reports the source's primary key; the strings become shared references.
		    sn = value.sn;
		    lv_min = value.lv_min;
		    lv_max = value.lv_max;
		    levelUpRateType = value.levelUpRateType;
		    name = value.name;
		    description = value.description;
		    skillType = value.skillType;
		    start_cooldown_growth = value.start_cooldown_growth;
		    cooldown_growth = value.cooldown_growth;
		    d_speed = value.d_speed;
		    skillTarget = value.skillTarget;
		    vfxGroup = value.vfxGroup;
		    minDamageValue = value.minDamageValue;
		    maxDamageValue = value.maxDamageValue;
		    minDamageRate = value.minDamageRate;
		    maxDamageRate = value.maxDamageRate;
		    skillEffectSN1 = value.skillEffectSN1;
		    skillEffectSN2 = value.skillEffectSN2;
		    skillEffectSN3 = value.skillEffectSN3;
		    thumbnail = value.thumbnail;
		    active_condition = value.active_condition;
		    active_condition_value = value.active_condition_value;
		    buff_thumbnail = value.buff_thumbnail;
		    buff_loop_vfx = value.buff_loop_vfx;
		    skillCat = value.skillCat;

			return true;
		}
	}

	/// <summary>
	/// A SafeDictionary keyed by sn, so records with the same sn replace one another and the one
	/// stored last wins.
	/// </summary>
	public class InfoSkillMap : SafeDictionary<int, InfoSkill>, IJsonClassMap, IJsonClassMap<InfoSkill>
	{
		public InfoSkillMap() : base() { }

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				// Only an array or an object at the top level is loaded; any other token, or text
				// that fails to parse, ends in false, and the parse exception is swallowed without
				// a log.
				JToken json = JToken.Parse(jsonText);
				if (json is JArray)
					return Load(json as JArray);
				else if (json is JObject)
					return Load(json as JObject);
			}
			catch { }
			return false;
		}
		public bool Load(JArray jArray)
		{
			try
			{
				// Entries already in the map stay, and each parsed record is added or replaces the
				// one with the same sn. For [{"sn":3},{"sn":3,"lv_max":5}] the map ends with one
				// entry under 3 whose lv_max is 5 and whose other fields are defaults.
				foreach (JToken element in jArray)
				{
					// Elements that are not objects become null through the as cast, Parse returns
					// null for them, and the truth test inherited from NullCheck skips them.
					var value = InfoSkill.Parse(element as JObject);
					if (value)
						this[value.sn] = value;
				}
			}
			catch { return false; }

			// If an exception stops the loop, false is returned but the records added before it
			// remain in the map.
			return true;
		}
		public bool Load(JObject jObject)
		{
			try
			{
				// The outer property names are ignored and each value is keyed by its own sn, so
				// {"a":{"sn":7}} is stored under 7, not under "a".
				var elements = jObject.Values<JProperty>();
				foreach (JProperty element in elements)
				{
					var jsonElement = element.Value;
					var value = InfoSkill.Parse(jsonElement as JObject);
					if (value)
						this[value.sn] = value;
				}
			}
			catch { return false; }

			return true;
		}

		public bool CopyFrom(InfoSkillMap map)
		{
			if (map == null)
				return false;

			// Merges the other map into this one without removing entries. Keys present here are
			// updated in place through InfoSkill.CopyFrom, so references to those records see the
			// new values, while missing keys receive the source's record object itself, which both
			// maps then share.
			foreach (InfoSkill target in map.Values)
			{
				if (target == null)
					continue;

				// A null lookup result is treated as a missing entry.
				InfoSkill value = this[target.sn];
				if (value == null)
				{
					this[target.sn] = target;
					continue;
				}

				value.CopyFrom(target);
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		public string Store(Formatting formatting)
		{
			string json = null;
			JArray jArray = ToJArray();
			if (jArray != null)
				json = jArray.ToString(formatting);

			return json;
		}

		/// <summary>
		/// Every element is the object returned by ToJObject(), so the array holds nested objects
		/// that Load(JArray) reads back.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			var dataArray = ToValueArray();
			foreach (var data in dataArray)
			{
				jArray.Add(data.ToJObject());
			}
			return jArray;
		}

		public override string ToString()
		{
			// Reports only the entry count, for example "InfoSkill[3]" for three records.
			return string.Format("InfoSkill[{0}]", Count);
		}

		/// <summary>
		/// Explicit implementation that forwards to the map's other ToValueArray, so the map
		/// satisfies IJsonClassMap&lt;InfoSkill&gt;.
		/// </summary>
		InfoSkill[] IJsonClassMap<InfoSkill>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
