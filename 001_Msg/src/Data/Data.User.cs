/*
 * Holds one user's account record and a map of such records keyed by usn, and converts both to and
 * from JSON. User.Parse creates a cleared instance and fills it through Load, which walks the
 * object's properties and converts each known name with JsonClassUtil. ToJObject and Store write
 * the same names back, and CopyFrom copies every field. UserMap.Load turns a JSON array or object
 * into User instances and stores each under its usn. UserMap.CopyFrom merges another map, and
 * UserMap.Store emits a JSON array built from each user's ToJObject.
 */
using System.Collections.Generic;
using UnityEngine;

using SecureTypeForUnity;
using Newtonsoft.Json.Utilities;
using Newtonsoft.Json.Linq;
using Json = Newtonsoft.Json.JsonConvert;
using Formatting = Newtonsoft.Json.Formatting;


namespace Data {
	[System.Serializable]
	public class User : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "User";

		/// <summary>
		/// Backing store for usn. It is read and written only through the usn property, which
		/// converts to and from int implicitly, so Clear, Load, CopyFrom and both constructors all
		/// go through that property.
		/// </summary>
		SecureInt m_usn;
		public string nick;
		public int gold;
		public int cash;
		public int fp;
		public int apt;
		/// <summary>
		/// Fields ending in _time are filled through JsonClassUtil.ToTimestamp in Load, while
		/// counts and amounts use ToInteger; all are held as int.
		/// </summary>
		public int last_login_time;
		public int login_cnt;
		public int friend_maxcnt;
		public int card_maxcnt;
		public int today_es_cnt;
		public int es_gift_time;
		public int today_fp_cnt;
		public int fp_gift_time;
		public int stamina;
		public int stamina_max;
		public int last_stamina_time;
		public int dkey;
		public int last_dkey_time;
		public int dkey_buycnt;
		public int last_dkey_buytime;
		public int main_uhsn;
		public int gsn;
		public int iisn;
		public int review_time;
		public string rcmcode;
		public int rcm_cnt;
		public int rcm_time;
		public int guild_out_time;
		public int last_roulette_time;
		public int arena_iagsn;
		public string lang;
		
		static Dictionary<string, int> ea = null;
		
		public User()
			: base()
		{
			Clear ();
		}

		/// <summary>
		/// Assigns every field directly, usn through its property, so unlike the parameterless
		/// constructor it does not call Clear.
		/// </summary>
		public User(int usn, string nick, int gold, int cash, int fp, int apt, int last_login_time, int login_cnt, int friend_maxcnt, int card_maxcnt, int today_es_cnt, int es_gift_time, int today_fp_cnt, int fp_gift_time, int stamina, int stamina_max, int last_stamina_time, int dkey, int last_dkey_time, int dkey_buycnt, int last_dkey_buytime, int main_uhsn, int gsn, int iisn, int review_time, string rcmcode, int rcm_cnt, int rcm_time, int guild_out_time, int last_roulette_time, int arena_iagsn, string lang)
			: base()
		{
			this.usn = usn;
			this.nick = nick;
			this.gold = gold;
			this.cash = cash;
			this.fp = fp;
			this.apt = apt;
			this.last_login_time = last_login_time;
			this.login_cnt = login_cnt;
			this.friend_maxcnt = friend_maxcnt;
			this.card_maxcnt = card_maxcnt;
			this.today_es_cnt = today_es_cnt;
			this.es_gift_time = es_gift_time;
			this.today_fp_cnt = today_fp_cnt;
			this.fp_gift_time = fp_gift_time;
			this.stamina = stamina;
			this.stamina_max = stamina_max;
			this.last_stamina_time = last_stamina_time;
			this.dkey = dkey;
			this.last_dkey_time = last_dkey_time;
			this.dkey_buycnt = dkey_buycnt;
			this.last_dkey_buytime = last_dkey_buytime;
			this.main_uhsn = main_uhsn;
			this.gsn = gsn;
			this.iisn = iisn;
			this.review_time = review_time;
			this.rcmcode = rcmcode;
			this.rcm_cnt = rcm_cnt;
			this.rcm_time = rcm_time;
			this.guild_out_time = guild_out_time;
			this.last_roulette_time = last_roulette_time;
			this.arena_iagsn = arena_iagsn;
			this.lang = lang;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Exposes the SecureInt field as a plain int. GetPK1 and the UserMap keys both read this
		/// value.
		/// </summary>
		public int usn { get { return m_usn; } set { m_usn = value; } }

		/// <summary>
		/// Each static getter accepts a null User and then returns 0 for numbers or null for
		/// strings, so callers can read a field without checking for null first.
		/// </summary>
		public static int Get_usn(User value) {
			return null != value ? value.usn : 0;
		}

		public static string Get_nick(User value) {
			return null != value ? value.nick : null;
		}

		public static int Get_gold(User value) {
			return null != value ? value.gold : 0;
		}

		public static int Get_cash(User value) {
			return null != value ? value.cash : 0;
		}

		public static int Get_fp(User value) {
			return null != value ? value.fp : 0;
		}

		public static int Get_apt(User value) {
			return null != value ? value.apt : 0;
		}

		public static int Get_last_login_time(User value) {
			return null != value ? value.last_login_time : 0;
		}

		public static int Get_login_cnt(User value) {
			return null != value ? value.login_cnt : 0;
		}

		public static int Get_friend_maxcnt(User value) {
			return null != value ? value.friend_maxcnt : 0;
		}

		public static int Get_card_maxcnt(User value) {
			return null != value ? value.card_maxcnt : 0;
		}

		public static int Get_today_es_cnt(User value) {
			return null != value ? value.today_es_cnt : 0;
		}

		public static int Get_es_gift_time(User value) {
			return null != value ? value.es_gift_time : 0;
		}

		public static int Get_today_fp_cnt(User value) {
			return null != value ? value.today_fp_cnt : 0;
		}

		public static int Get_fp_gift_time(User value) {
			return null != value ? value.fp_gift_time : 0;
		}

		public static int Get_stamina(User value) {
			return null != value ? value.stamina : 0;
		}

		public static int Get_stamina_max(User value) {
			return null != value ? value.stamina_max : 0;
		}

		public static int Get_last_stamina_time(User value) {
			return null != value ? value.last_stamina_time : 0;
		}

		public static int Get_dkey(User value) {
			return null != value ? value.dkey : 0;
		}

		public static int Get_last_dkey_time(User value) {
			return null != value ? value.last_dkey_time : 0;
		}

		public static int Get_dkey_buycnt(User value) {
			return null != value ? value.dkey_buycnt : 0;
		}

		public static int Get_last_dkey_buytime(User value) {
			return null != value ? value.last_dkey_buytime : 0;
		}

		public static int Get_main_uhsn(User value) {
			return null != value ? value.main_uhsn : 0;
		}

		public static int Get_gsn(User value) {
			return null != value ? value.gsn : 0;
		}

		public static int Get_iisn(User value) {
			return null != value ? value.iisn : 0;
		}

		public static int Get_review_time(User value) {
			return null != value ? value.review_time : 0;
		}

		public static string Get_rcmcode(User value) {
			return null != value ? value.rcmcode : null;
		}

		public static int Get_rcm_cnt(User value) {
			return null != value ? value.rcm_cnt : 0;
		}

		public static int Get_rcm_time(User value) {
			return null != value ? value.rcm_time : 0;
		}

		public static int Get_guild_out_time(User value) {
			return null != value ? value.guild_out_time : 0;
		}

		public static int Get_last_roulette_time(User value) {
			return null != value ? value.last_roulette_time : 0;
		}

		public static int Get_arena_iagsn(User value) {
			return null != value ? value.arena_iagsn : 0;
		}

		public static string Get_lang(User value) {
			return null != value ? value.lang : null;
		}

		/// <summary>
		/// Returns null only for empty text or the literal null. Malformed JSON still produces a
		/// User with every field cleared, because the bool from Load is discarded. For example,
		/// Parse("[1]") fails JObject.Parse, logs the exception, and returns a User with usn 0.
		/// </summary>
		public static User Parse(string jsonText) {
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;
			var value = new User ();
			value.Load (jsonText);
			return value;
		}

		/// <summary>
		/// A null JObject gives null. Any other object gives a User, even if none of its properties
		/// match a known name.
		/// </summary>
		public static User Parse(JObject json) {
			if (json == null)
				return null;
			var value = new User ();
			value.Load (json);
			return value;
		}

		/// <summary>
		/// Resets numbers to 0 and strings to null; the parameterless constructor uses this for its
		/// starting state.
		/// </summary>
		public void Clear() {
			this.usn = 0;
			this.nick = null;
			this.gold = 0;
			this.cash = 0;
			this.fp = 0;
			this.apt = 0;
			this.last_login_time = 0;
			this.login_cnt = 0;
			this.friend_maxcnt = 0;
			this.card_maxcnt = 0;
			this.today_es_cnt = 0;
			this.es_gift_time = 0;
			this.today_fp_cnt = 0;
			this.fp_gift_time = 0;
			this.stamina = 0;
			this.stamina_max = 0;
			this.last_stamina_time = 0;
			this.dkey = 0;
			this.last_dkey_time = 0;
			this.dkey_buycnt = 0;
			this.last_dkey_buytime = 0;
			this.main_uhsn = 0;
			this.gsn = 0;
			this.iisn = 0;
			this.review_time = 0;
			this.rcmcode = null;
			this.rcm_cnt = 0;
			this.rcm_time = 0;
			this.guild_out_time = 0;
			this.last_roulette_time = 0;
			this.arena_iagsn = 0;
			this.lang = null;
		}

		/// <summary>
		/// Primary key of the record; it is the same usn that UserMap uses as its dictionary key.
		/// </summary>
		public int GetPK1() {
			return usn;
		}

		/// <summary>
		/// A parsing error is logged and turned into a null JObject, so that the overload below
		/// reports the failure.
		/// </summary>
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try {
				json = JObject.Parse (jsonText);
			} catch (System.Exception exception) {
				Debug.LogWarning(exception);
			}
			// With json null this logs a second warning and returns false. A successful parse
			// returns true even if no property matched.
			return Load (json);
		}

		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("User.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks the direct children in order, and a name that appears twice ends with the
			// later value. Unlisted names are ignored, and fields whose names are absent keep what
			// they held, so loading into an existing User overlays it instead of resetting it.
			for (JToken jToken = json.First; null != jToken; jToken = jToken.Next) {
				if (jToken is JProperty) {
					var jProperty = jToken as JProperty;
					var name = jProperty.Name;
					var value = jProperty.Value;
					switch (name) {
					case "usn" :
						// Assigned through the property, which stores the value in the SecureInt
						// field.
						this.usn = JsonClassUtil.ToInteger(value);
						break;
					case "nick" :
						// Strings are read through JsonClassUtil.ToString, counts through
						// ToInteger and times through ToTimestamp.
						this.nick = JsonClassUtil.ToString(value);
						break;
					case "gold" :
						this.gold = JsonClassUtil.ToInteger(value);
						break;
					case "cash" :
						this.cash = JsonClassUtil.ToInteger(value);
						break;
					case "fp" :
						this.fp = JsonClassUtil.ToInteger(value);
						break;
					case "apt" :
						this.apt = JsonClassUtil.ToInteger(value);
						break;
					case "last_login_time" :
						var last_login_time = JsonClassUtil.ToTimestamp(value);
						this.last_login_time = last_login_time;
						break;
					case "login_cnt" :
						this.login_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "friend_maxcnt" :
						this.friend_maxcnt = JsonClassUtil.ToInteger(value);
						break;
					case "card_maxcnt" :
						this.card_maxcnt = JsonClassUtil.ToInteger(value);
						break;
					case "today_es_cnt" :
						this.today_es_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "es_gift_time" :
						var es_gift_time = JsonClassUtil.ToTimestamp(value);
						this.es_gift_time = es_gift_time;
						break;
					case "today_fp_cnt" :
						this.today_fp_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "fp_gift_time" :
						var fp_gift_time = JsonClassUtil.ToTimestamp(value);
						this.fp_gift_time = fp_gift_time;
						break;
					case "stamina" :
						this.stamina = JsonClassUtil.ToInteger(value);
						break;
					case "stamina_max" :
						this.stamina_max = JsonClassUtil.ToInteger(value);
						break;
					case "last_stamina_time" :
						var last_stamina_time = JsonClassUtil.ToTimestamp(value);
						this.last_stamina_time = last_stamina_time;
						break;
					case "dkey" :
						this.dkey = JsonClassUtil.ToInteger(value);
						break;
					case "last_dkey_time" :
						var last_dkey_time = JsonClassUtil.ToTimestamp(value);
						this.last_dkey_time = last_dkey_time;
						break;
					case "dkey_buycnt" :
						this.dkey_buycnt = JsonClassUtil.ToInteger(value);
						break;
					case "last_dkey_buytime" :
						// Read with ToInteger rather than ToTimestamp, unlike the fields ending in
						// _time, so the value is taken as a plain number.
						this.last_dkey_buytime = JsonClassUtil.ToInteger(value);
						break;
					case "main_uhsn" :
						this.main_uhsn = JsonClassUtil.ToInteger(value);
						break;
					case "gsn" :
						this.gsn = JsonClassUtil.ToInteger(value);
						break;
					case "iisn" :
						this.iisn = JsonClassUtil.ToInteger(value);
						break;
					case "review_time" :
						var review_time = JsonClassUtil.ToTimestamp(value);
						this.review_time = review_time;
						break;
					case "rcmcode" :
						this.rcmcode = JsonClassUtil.ToString(value);
						break;
					case "rcm_cnt" :
						this.rcm_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "rcm_time" :
						var rcm_time = JsonClassUtil.ToTimestamp(value);
						this.rcm_time = rcm_time;
						break;
					case "guild_out_time" :
						var guild_out_time = JsonClassUtil.ToTimestamp(value);
						this.guild_out_time = guild_out_time;
						break;
					case "last_roulette_time" :
						var last_roulette_time = JsonClassUtil.ToTimestamp(value);
						this.last_roulette_time = last_roulette_time;
						break;
					case "arena_iagsn" :
						this.arena_iagsn = JsonClassUtil.ToInteger(value);
						break;
					case "lang" :
						this.lang = JsonClassUtil.ToString(value);
						break;
					}
				}
			}
			return true;
		}

		public string Store() {
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting) {
			string jsonText = null;
			var jObject = ToJObject ();
			if (jObject != null)
				jsonText = jObject.ToString (formatting);
			return jsonText;
		}

		/// <summary>
		/// Writes every field under the same name Load reads, so Store followed by Parse rebuilds
		/// the record as far as JsonClassUtil's conversions keep the values. Null strings become
		/// JSON null. An exception while building discards the object and returns null, which Store
		/// passes on as null text.
		/// </summary>
		public JObject ToJObject() {
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("usn", this.usn);
				jObject.Add("nick", this.nick);
				jObject.Add("gold", this.gold);
				jObject.Add("cash", this.cash);
				jObject.Add("fp", this.fp);
				jObject.Add("apt", this.apt);
				jObject.Add("last_login_time", this.last_login_time);
				jObject.Add("login_cnt", this.login_cnt);
				jObject.Add("friend_maxcnt", this.friend_maxcnt);
				jObject.Add("card_maxcnt", this.card_maxcnt);
				jObject.Add("today_es_cnt", this.today_es_cnt);
				jObject.Add("es_gift_time", this.es_gift_time);
				jObject.Add("today_fp_cnt", this.today_fp_cnt);
				jObject.Add("fp_gift_time", this.fp_gift_time);
				jObject.Add("stamina", this.stamina);
				jObject.Add("stamina_max", this.stamina_max);
				jObject.Add("last_stamina_time", this.last_stamina_time);
				jObject.Add("dkey", this.dkey);
				jObject.Add("last_dkey_time", this.last_dkey_time);
				jObject.Add("dkey_buycnt", this.dkey_buycnt);
				jObject.Add("last_dkey_buytime", this.last_dkey_buytime);
				jObject.Add("main_uhsn", this.main_uhsn);
				jObject.Add("gsn", this.gsn);
				jObject.Add("iisn", this.iisn);
				jObject.Add("review_time", this.review_time);
				jObject.Add("rcmcode", this.rcmcode);
				jObject.Add("rcm_cnt", this.rcm_cnt);
				jObject.Add("rcm_time", this.rcm_time);
				jObject.Add("guild_out_time", this.guild_out_time);
				jObject.Add("last_roulette_time", this.last_roulette_time);
				jObject.Add("arena_iagsn", this.arena_iagsn);
				jObject.Add("lang", this.lang);
			} catch {
				return null;
			}
			return jObject;
		}

		/// <summary>
		/// Returns false for null or for any object that is not a User.
		/// </summary>
		public bool CopyFrom(object value) {
			if (value is User)
				return CopyFrom((User)value);
			return false;
		}

		/// <summary>
		/// String fields share the source's references and the other fields are copied by value;
		/// usn goes through the property on both sides.
		/// </summary>
		public bool CopyFrom(User value) {
			if (value == null)
				return false;
			this.usn = value.usn;
			this.nick = value.nick;
			this.gold = value.gold;
			this.cash = value.cash;
			this.fp = value.fp;
			this.apt = value.apt;
			this.last_login_time = value.last_login_time;
			this.login_cnt = value.login_cnt;
			this.friend_maxcnt = value.friend_maxcnt;
			this.card_maxcnt = value.card_maxcnt;
			this.today_es_cnt = value.today_es_cnt;
			this.es_gift_time = value.es_gift_time;
			this.today_fp_cnt = value.today_fp_cnt;
			this.fp_gift_time = value.fp_gift_time;
			this.stamina = value.stamina;
			this.stamina_max = value.stamina_max;
			this.last_stamina_time = value.last_stamina_time;
			this.dkey = value.dkey;
			this.last_dkey_time = value.last_dkey_time;
			this.dkey_buycnt = value.dkey_buycnt;
			this.last_dkey_buytime = value.last_dkey_buytime;
			this.main_uhsn = value.main_uhsn;
			this.gsn = value.gsn;
			this.iisn = value.iisn;
			this.review_time = value.review_time;
			this.rcmcode = value.rcmcode;
			this.rcm_cnt = value.rcm_cnt;
			this.rcm_time = value.rcm_time;
			this.guild_out_time = value.guild_out_time;
			this.last_roulette_time = value.last_roulette_time;
			this.arena_iagsn = value.arena_iagsn;
			this.lang = value.lang;
			return true;
		}
	}

	/// <summary>
	/// Dictionary of User records keyed by usn, with JSON load, merge and store.
	/// </summary>
	public class UserMap : SafeDictionary<int, User>, IJsonClassMap, IJsonClassMap<User>
	{
		public UserMap ()
			: base()
		{
		}

		/// <summary>
		/// Parses once into a generic token and dispatches on its kind. A parse exception, or a
		/// top-level value that is neither an array nor an object such as a bare string, gives
		/// false.
		/// </summary>
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;
			
			try {
				JToken jToken = JToken.Parse (jsonText);
				if (jToken is JArray)
					return Load ((jToken as JArray));
				if (jToken is JObject)
					return Load ((jToken as JObject));
			} catch {
			}
			return false;
		}

		/// <summary>
		/// User.Parse returns null for elements that are not JSON objects. Only values that pass
		/// the bool test on value are stored, under their usn, so a later element with the same usn
		/// replaces an earlier one. Records stored before an exception stay in the map when false
		/// is returned.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					var value = User.Parse(jToken as JObject);
					if(value)
						this[value.usn] = value;
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Property names are ignored: each property's value is parsed and keyed by the usn inside
		/// it, so {"a":{"usn":5}} stores one user under key 5, not under a.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				foreach(JProperty jProperty in jObject.Values<JProperty> ()) {
					JToken jToken = jProperty.Value;
					var value = User.Parse(jToken as JObject);
					if(value)
						this[value.usn] = value;
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Merges without removing anything. When the lookup by usn gives null, the source User
		/// instance itself is stored and both maps then share it. Otherwise its fields are copied
		/// into the existing User, and the source is left untouched.
		/// </summary>
		public bool CopyFrom(UserMap map) {
			if (map == null)
				return false;
			foreach (var value in map.Values) {
				if (null == value)
					continue;

				var data = this[value.usn];
				if (null == data)
					this[value.usn] = value;
				else
					data.CopyFrom(value);
			}
			return true;
		}

		public string Store() {
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting) {
			string jsonText = null;
			var jArray = ToJArray ();
			if (jArray != null)
				jsonText = jArray.ToString (formatting);
			return jsonText;
		}

		/// <summary>
		/// Adds one element per value from the inherited ToValueArray, each written with ToJObject.
		/// </summary>
		public JArray ToJArray() {
			var jArray = new JArray ();
			var array = ToValueArray ();
			foreach (var value in array)
				jArray.Add (value.ToJObject ());
			return jArray;
		}

		/// <summary>
		/// Gives the type name and entry count, for example User[3] for three entries.
		/// </summary>
		public override string ToString()
		{
			return string.Format ("{0}[{1}]", "User", Count);
		}

		/// <summary>
		/// Explicit interface member that forwards to the inherited ToValueArray.
		/// </summary>
		User[] IJsonClassMap<User>.ToValueArray()
		{
			return ToValueArray ();
		}
	}
}
