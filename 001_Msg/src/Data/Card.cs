/*
 * Represents one card with its SNs, experience, level, stats, skill data, rank, state, creation
 * time and two string flags, and converts it to and from a flat JSON object. Most values sit in
 * private SecureInt fields behind int properties, while is_new and is_lock stay plain strings. The
 * constructor, getters, Clear, Load, ToJObject and CopyFrom all read and write through those
 * properties, so the int/SecureInt conversion happens only in the accessors. Parse builds a
 * cleared card and fills it with Load, Store serializes through ToJObject, and GetPK1 returns
 * ucsn.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	// Card
	[Serializable]
	public class Card : NullCheck, IJsonClass, IJsonClassMapValue
	{
		// const
		public const string ClassName = "Card";
		
		// fields
		// 카드SN
		private SecureTypeForUnity.SecureInt m_ucsn;
		// 카드템플릿SN
		private SecureTypeForUnity.SecureInt m_icsn;
		// 유저SN
		private SecureTypeForUnity.SecureInt m_usn;
		// 경험치
		private SecureTypeForUnity.SecureInt m_exp;
		// 카드레벨
		private SecureTypeForUnity.SecureInt m_level;
		// 공격력
		private SecureTypeForUnity.SecureInt m_atk;
		// 체력
		private SecureTypeForUnity.SecureInt m_hp;
		// 대표스킬SN
		private SecureTypeForUnity.SecureInt m_issn;
		// 스킬레벨
		private SecureTypeForUnity.SecureInt m_skill_lv;
		// 카드등급
		private SecureTypeForUnity.SecureInt m_rank;
		// 최고레벨
		private SecureTypeForUnity.SecureInt m_level_max;
		// 상태
		private SecureTypeForUnity.SecureInt m_state;
		// 신규플래그
		public String is_new;
		// 생성일자
		private SecureTypeForUnity.SecureInt m_create_time;
		// 진화재료자격
		private SecureTypeForUnity.SecureInt m_cs_ratio;
		// 잠금
		public String is_lock;
		
		// construct
		public Card() {
			// Clearing through the properties assigns 0 to each SecureInt field and null to both
			// string flags.
			this.Clear();
		}
		public Card(int ucsn, int icsn, int usn, int exp, int level, int atk, int hp, int issn, int skill_lv, int rank, int level_max, int state, String is_new, int create_time, int cs_ratio, String is_lock) {
			// Each argument goes through its property setter and so is converted into the matching
			// SecureInt field.
			this.ucsn = ucsn;
			this.icsn = icsn;
			this.usn = usn;
			this.exp = exp;
			this.level = level;
			this.atk = atk;
			this.hp = hp;
			this.issn = issn;
			this.skill_lv = skill_lv;
			this.rank = rank;
			this.level_max = level_max;
			this.state = state;
			this.is_new = is_new;
			this.create_time = create_time;
			this.cs_ratio = cs_ratio;
			this.is_lock = is_lock;
		}
		
		// IJsonClass
		public string GetClassName() {
			return ClassName;
		}
		
		// Get / ImplicitCasting
		public int ucsn {
			// Each property relies on SecureInt's implicit conversions, SecureInt to int in the
			// getter and int to SecureInt in the setter.
			get { return m_ucsn; } set { this.m_ucsn = value; }
		}
		public int icsn {
			get { return m_icsn; } set { this.m_icsn = value; }
		}
		public int usn {
			get { return m_usn; } set { this.m_usn = value; }
		}
		public int exp {
			get { return m_exp; } set { this.m_exp = value; }
		}
		public int level {
			get { return m_level; } set { this.m_level = value; }
		}
		public int atk {
			get { return m_atk; } set { this.m_atk = value; }
		}
		public int hp {
			get { return m_hp; } set { this.m_hp = value; }
		}
		public int issn {
			get { return m_issn; } set { this.m_issn = value; }
		}
		public int skill_lv {
			get { return m_skill_lv; } set { this.m_skill_lv = value; }
		}
		public int rank {
			get { return m_rank; } set { this.m_rank = value; }
		}
		public int level_max {
			get { return m_level_max; } set { this.m_level_max = value; }
		}
		public int state {
			get { return m_state; } set { this.m_state = value; }
		}
		public int create_time {
			get { return m_create_time; } set { this.m_create_time = value; }
		}
		public int cs_ratio {
			get { return m_cs_ratio; } set { this.m_cs_ratio = value; }
		}
		
		// Card Get()
		public static int Get_ucsn(Card value) {
			// These null-safe getters return 0 for a null card, and null for is_new and is_lock.
			return (value != null) ? value.ucsn : 0;
		}
		public static int Get_icsn(Card value) {
			return (value != null) ? value.icsn : 0;
		}
		public static int Get_usn(Card value) {
			return (value != null) ? value.usn : 0;
		}
		public static int Get_exp(Card value) {
			return (value != null) ? value.exp : 0;
		}
		public static int Get_level(Card value) {
			return (value != null) ? value.level : 0;
		}
		public static int Get_atk(Card value) {
			return (value != null) ? value.atk : 0;
		}
		public static int Get_hp(Card value) {
			return (value != null) ? value.hp : 0;
		}
		public static int Get_issn(Card value) {
			return (value != null) ? value.issn : 0;
		}
		public static int Get_skill_lv(Card value) {
			return (value != null) ? value.skill_lv : 0;
		}
		public static int Get_rank(Card value) {
			return (value != null) ? value.rank : 0;
		}
		public static int Get_level_max(Card value) {
			return (value != null) ? value.level_max : 0;
		}
		public static int Get_state(Card value) {
			return (value != null) ? value.state : 0;
		}
		public static String Get_is_new(Card value) {
			return (value != null) ? value.is_new : null;
		}
		public static int Get_create_time(Card value) {
			return (value != null) ? value.create_time : 0;
		}
		public static int Get_cs_ratio(Card value) {
			return (value != null) ? value.cs_ratio : 0;
		}
		public static String Get_is_lock(Card value) {
			return (value != null) ? value.is_lock : null;
		}
		/// <summary>
		/// Returns null only for empty or "null" text; malformed text still gives a non-null card
		/// with every value cleared, since Load's result is not checked.
		/// </summary>
		public static Card Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var value = new Card();
			value.Load(jsonText);
			return value;
		}
		public static Card Parse(JObject json) {
			if(json == null)
				return null;
			var value = new Card();
			value.Load(json);
			return value;
		}
		
		// Clear
		public void Clear() {
			this.ucsn = 0;
			this.icsn = 0;
			this.usn = 0;
			this.exp = 0;
			this.level = 0;
			this.atk = 0;
			this.hp = 0;
			this.issn = 0;
			this.skill_lv = 0;
			this.rank = 0;
			this.level_max = 0;
			this.state = 0;
			this.is_new = null;
			this.create_time = 0;
			this.cs_ratio = 0;
			this.is_lock = null;
		}
		
		// Get
		public int GetPK1() {
			return this.ucsn;
		}
		
		// Load
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			// A parse failure is logged and json stays null, so the call below logs a second
			// warning and returns false.
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(System.Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("Card.Load : Cannot load JObject(null)!");
				return false;
			}
			// Unknown properties are skipped and missing ones keep their value, so Load on an
			// existing card works as a partial update; {"level":5,"exp":120} changes only level
			// and exp.
			for(JToken node = json.First; node != null; node = node.Next) {
				if(node is JProperty) {
					var prop = node as JProperty;
					var name = prop.Name;
					var value = prop.Value;
					switch(name) {
						case "ucsn":      this.ucsn = JsonClassUtil.ToInteger(value); break;
						case "icsn":      this.icsn = JsonClassUtil.ToInteger(value); break;
						case "usn":       this.usn = JsonClassUtil.ToInteger(value); break;
						case "exp":       this.exp = JsonClassUtil.ToInteger(value); break;
						case "level":     this.level = JsonClassUtil.ToInteger(value); break;
						case "atk":       this.atk = JsonClassUtil.ToInteger(value); break;
						case "hp":        this.hp = JsonClassUtil.ToInteger(value); break;
						case "issn":      this.issn = JsonClassUtil.ToInteger(value); break;
						case "skill_lv":  this.skill_lv = JsonClassUtil.ToInteger(value); break;
						case "rank":      this.rank = JsonClassUtil.ToInteger(value); break;
						case "level_max": this.level_max = JsonClassUtil.ToInteger(value); break;
						case "state":     this.state = JsonClassUtil.ToInteger(value); break;
						// Both flags are kept as strings via ToString, not converted to numbers or
						// booleans.
						case "is_new":    this.is_new = JsonClassUtil.ToString(value); break;
						// Only create_time uses ToTimestamp instead of ToInteger; its result is
						// stored as an int, and ToJObject writes that int back out.
						case "create_time":   this.create_time = JsonClassUtil.ToTimestamp(value); break;
						case "cs_ratio":  this.cs_ratio = JsonClassUtil.ToInteger(value); break;
						case "is_lock":   this.is_lock = JsonClassUtil.ToString(value); break;
					}
				}
			}
			// Returns true even when no property matched, for example on {}.
			return true;
		}
		
		// Store
		public string Store() {
			// Formatting.None produces compact single-line JSON.
			return this.Store(Formatting.None);
		}
		public string Store(Formatting formatting) {
			string jsonText = null;
			JObject jObject = ToJObject();
			if(jObject != null)
				jsonText = jObject.ToString(formatting);
			return jsonText;
		}
		public JObject ToJObject()
		{
			// If any Add throws, the partial object is discarded and null returned, so Store
			// returns null.
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("ucsn", this.ucsn);
				jObject.Add("icsn", this.icsn);
				jObject.Add("usn", this.usn);
				jObject.Add("exp", this.exp);
				jObject.Add("level", this.level);
				jObject.Add("atk", this.atk);
				jObject.Add("hp", this.hp);
				jObject.Add("issn", this.issn);
				jObject.Add("skill_lv", this.skill_lv);
				jObject.Add("rank", this.rank);
				jObject.Add("level_max", this.level_max);
				jObject.Add("state", this.state);
				jObject.Add("is_new", this.is_new);
				jObject.Add("create_time", this.create_time);
				jObject.Add("cs_ratio", this.cs_ratio);
				jObject.Add("is_lock", this.is_lock);
				return jObject;
			} catch {
				return null;
			}
		}
		
		// IJsonClassMapValue
		// CopyFrom
		public bool CopyFrom(System.Object value) {
			// Null or a non-Card object fails the is test, returning false and leaving this card
			// unchanged.
			if(value is Card) {
				return this.CopyFrom((Card)value);
			}
			return false;
		}
		public bool CopyFrom(Card value) {
			if(value == null)
				return false;
			// Every value is read through the source's int property and written through this
			// card's property, so each SecureInt field is set from a plain int.
			this.ucsn = value.ucsn;
			this.icsn = value.icsn;
			this.usn = value.usn;
			this.exp = value.exp;
			this.level = value.level;
			this.atk = value.atk;
			this.hp = value.hp;
			this.issn = value.issn;
			this.skill_lv = value.skill_lv;
			this.rank = value.rank;
			this.level_max = value.level_max;
			this.state = value.state;
			this.is_new = value.is_new;
			this.create_time = value.create_time;
			this.cs_ratio = value.cs_ratio;
			this.is_lock = value.is_lock;
			return true;
		}
	}
}
