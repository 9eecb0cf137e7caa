/*
 * Holds one guild member's record as public fields and moves it between JSON text, Json.NET
 * JObjects and other instances, plus a map that keys many records by usn. Text goes through
 * Load(string), which parses it to a JObject and hands it to Load(JObject); that walks the
 * properties and assigns only fields whose names match, so absent keys keep their current values.
 * ToJObject and Store go the other way, writing every field under its own name. GuildUserMap
 * reuses these pieces: its Load methods call GuildUser.Parse per element, and its Store emits an
 * array of each record's ToJObject.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using System.Collections.Generic;
using Data;


namespace Data
{
	/// <summary>
	/// GetPK1 returns usn, the same value GuildUserMap uses as its key, so the two must stay in
	/// step if the key field changes.
	/// </summary>
	[System.Serializable]
	public class GuildUser : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "GuildUser";
		public Int32 usn;
		public Int32 gsn;
		public Int32 role;
		public Int32 donate_spirit;
		public Int32 donate_gold;
		public Int32 ihsn;
		public Int32 ihsn_lv;
		public Int32 arena_iagsn;
		public String nick;
		public Int32 create_time;
		public Int32 last_glogin_time;
		public Int32 last_login_time;
		public Int32 last_spirit_time;
		public Int32 last_gold_time;
		public Int32 glogin_cnt;
		public Int32 battle_cnt;
		public Int32 gticket_buycnt;
		public Int32 gticket;
		public Int32 gticket_extra;

		private static Dictionary<string, Int32> dr;

		/// <summary>
		/// Leaves every field at its default (0 for the numbers, nick null) by way of Clear.
		/// </summary>
		public GuildUser()
		{
			Clear();
		}

		/// <summary>
		/// Sets every field directly from the arguments without calling Clear; nick is stored as
		/// given, null included.
		/// </summary>
		public GuildUser(
			  Int32 usn
			, Int32 gsn
			, Int32 role
			, Int32 donate_spirit
			, Int32 donate_gold
			, Int32 ihsn
			, Int32 ihsn_lv
			, Int32 arena_iagsn
			, String nick
			, Int32 create_time
			, Int32 last_glogin_time
			, Int32 last_login_time
			, Int32 last_spirit_time
			, Int32 last_gold_time
			, Int32 glogin_cnt
			, Int32 battle_cnt
			, Int32 gticket_buycnt
			, Int32 gticket
			, Int32 gticket_extra
		)
		{
			this.usn = usn;
			this.gsn = gsn;
			this.role = role;
			this.donate_spirit = donate_spirit;
			this.donate_gold = donate_gold;
			this.ihsn = ihsn;
			this.ihsn_lv = ihsn_lv;
			this.arena_iagsn = arena_iagsn;
			this.nick = nick;
			this.create_time = create_time;
			this.last_glogin_time = last_glogin_time;
			this.last_login_time = last_login_time;
			this.last_spirit_time = last_spirit_time;
			this.last_gold_time = last_gold_time;
			this.glogin_cnt = glogin_cnt;
			this.battle_cnt = battle_cnt;
			this.gticket_buycnt = gticket_buycnt;
			this.gticket = gticket;
			this.gticket_extra = gticket_extra;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each static Get_ accessor returns the field, or the type's default when the record is
		/// null: 0 for the Int32 fields and null for nick, so a caller cannot tell a missing record
		/// from a zero value.
		/// </summary>
		public static Int32 Get_usn(GuildUser value)
		{
			return value != null ? value.usn : default;
		}

		public static Int32 Get_gsn(GuildUser value)
		{
			return value != null ? value.gsn : default;
		}

		public static Int32 Get_role(GuildUser value)
		{
			return value != null ? value.role : default;
		}

		public static Int32 Get_donate_spirit(GuildUser value)
		{
			return value != null ? value.donate_spirit : default;
		}

		public static Int32 Get_donate_gold(GuildUser value)
		{
			return value != null ? value.donate_gold : default;
		}

		public static Int32 Get_ihsn(GuildUser value)
		{
			return value != null ? value.ihsn : default;
		}

		public static Int32 Get_ihsn_lv(GuildUser value)
		{
			return value != null ? value.ihsn_lv : default;
		}

		public static Int32 Get_arena_iagsn(GuildUser value)
		{
			return value != null ? value.arena_iagsn : default;
		}

		public static String Get_nick(GuildUser value)
		{
			return value != null ? value.nick : default;
		}

		public static Int32 Get_create_time(GuildUser value)
		{
			return value != null ? value.create_time : default;
		}

		public static Int32 Get_last_glogin_time(GuildUser value)
		{
			return value != null ? value.last_glogin_time : default;
		}

		public static Int32 Get_last_login_time(GuildUser value)
		{
			return value != null ? value.last_login_time : default;
		}

		public static Int32 Get_last_spirit_time(GuildUser value)
		{
			return value != null ? value.last_spirit_time : default;
		}

		public static Int32 Get_last_gold_time(GuildUser value)
		{
			return value != null ? value.last_gold_time : default;
		}

		public static Int32 Get_glogin_cnt(GuildUser value)
		{
			return value != null ? value.glogin_cnt : default;
		}

		public static Int32 Get_battle_cnt(GuildUser value)
		{
			return value != null ? value.battle_cnt : default;
		}

		public static Int32 Get_gticket_buycnt(GuildUser value)
		{
			return value != null ? value.gticket_buycnt : default;
		}

		public static Int32 Get_gticket(GuildUser value)
		{
			return value != null ? value.gticket : default;
		}

		public static Int32 Get_gticket_extra(GuildUser value)
		{
			return value != null ? value.gticket_extra : default;
		}

		/// <summary>
		/// Only null, empty or the literal text "null" produce null; any other text yields a new
		/// record even when Load fails, because Load's result is ignored, so malformed JSON gives
		/// an all-default record rather than null.
		/// </summary>
		public static GuildUser Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			else
			{
				var value = new GuildUser();
				value.Load(jsonText);
				return value;
			}
		}

		/// <summary>
		/// Returns null for a null JObject; otherwise a fresh record filled by Load(JObject).
		/// </summary>
		public static GuildUser Parse(JObject json)
		{
			if(json == null)
				return null;
			else
			{
				var value = new GuildUser();
				value.Load(json);
				return value;
			}
		}

		public void Clear()
		{
			usn = default;
			gsn = default;
			role = default;
			donate_spirit = default;
			donate_gold = default;
			ihsn = default;
			ihsn_lv = default;
			arena_iagsn = default;
			nick = default;
			create_time = default;
			last_glogin_time = default;
			last_login_time = default;
			last_spirit_time = default;
			last_gold_time = default;
			glogin_cnt = default;
			battle_cnt = default;
			gticket_buycnt = default;
			gticket = default;
			gticket_extra = default;
		}

		/// <summary>
		/// Key used by the map code: the usn field.
		/// </summary>
		public int GetPK1()
		{
			return usn;
		}

		/// <summary>
		/// Returns false without touching any field for null, empty or "null" text. A parse failure
		/// is logged as a warning and json stays null, so Load(JObject) then logs a second warning
		/// and returns false; fields are unchanged in both cases.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			try { json = JObject.Parse(jsonText); }
			catch (Exception e) { Debug.LogWarning(e.ToString()); }

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("GuildUser.Load : Cannot load JObject(null)!");
				return false;
			}

			// Properties are walked in document order; unknown names fall to default and are
			// skipped, and fields whose names are absent keep their prior values, so loading into
			// a used instance merges rather than replaces, and Clear is needed first for a clean
			// load. Returns true even when no name matched.
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if (jt is JProperty)
				{
					JProperty jp = jt as JProperty;
					var key = jp.Name;
					var jToken = jp.Value;
					switch (key)
					{
						case nameof(usn): usn = jToken.ToInteger(); break;
						case nameof(gsn): gsn = jToken.ToInteger(); break;
						case nameof(role): role = jToken.ToInteger(); break;
						case nameof(donate_spirit): donate_spirit = jToken.ToInteger(); break;
						case nameof(donate_gold): donate_gold = jToken.ToInteger(); break;
						case nameof(ihsn): ihsn = jToken.ToInteger(); break;
						case nameof(ihsn_lv): ihsn_lv = jToken.ToInteger(); break;
						case nameof(arena_iagsn): arena_iagsn = jToken.ToInteger(); break;
						case nameof(nick): nick = JsonClassUtil.ToString(jToken); break;
						// The five time fields are read with ToTimestamp and the other numbers
						// with ToInteger, while ToJObject writes all of them back as plain Int32
						// values.
						case nameof(create_time): create_time = jToken.ToTimestamp(); break;
						case nameof(last_glogin_time): last_glogin_time = jToken.ToTimestamp(); break;
						case nameof(last_login_time): last_login_time = jToken.ToTimestamp(); break;
						case nameof(last_spirit_time): last_spirit_time = jToken.ToTimestamp(); break;
						case nameof(last_gold_time): last_gold_time = jToken.ToTimestamp(); break;
						case nameof(glogin_cnt): glogin_cnt = jToken.ToInteger(); break;
						case nameof(battle_cnt): battle_cnt = jToken.ToInteger(); break;
						case nameof(gticket_buycnt): gticket_buycnt = jToken.ToInteger(); break;
						case nameof(gticket): gticket = jToken.ToInteger(); break;
						case nameof(gticket_extra): gticket_extra = jToken.ToInteger(); break;
						default: break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// Returns null only when ToJObject returns null; Formatting.None gives single-line output
		/// and Formatting.Indented a multi-line one.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string retStr = null;
			JObject json = ToJObject();

			if (json != null)
				retStr = json.ToString(formatting);

			return retStr;
		}

		/// <summary>
		/// Adds every field under its own name, so the output keys match the case labels in
		/// Load(JObject) and a Store then Load round trip fills the same fields. Any exception
		/// while building makes the method return null instead of a partial object.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add(nameof(usn), usn);
				json.Add(nameof(gsn), gsn);
				json.Add(nameof(role), role);
				json.Add(nameof(donate_spirit), donate_spirit);
				json.Add(nameof(donate_gold), donate_gold);
				json.Add(nameof(ihsn), ihsn);
				json.Add(nameof(ihsn_lv), ihsn_lv);
				json.Add(nameof(arena_iagsn), arena_iagsn);
				json.Add(nameof(nick), nick);
				json.Add(nameof(create_time), create_time);
				json.Add(nameof(last_glogin_time), last_glogin_time);
				json.Add(nameof(last_login_time), last_login_time);
				json.Add(nameof(last_spirit_time), last_spirit_time);
				json.Add(nameof(last_gold_time), last_gold_time);
				json.Add(nameof(glogin_cnt), glogin_cnt);
				json.Add(nameof(battle_cnt), battle_cnt);
				json.Add(nameof(gticket_buycnt), gticket_buycnt);
				json.Add(nameof(gticket), gticket);
				json.Add(nameof(gticket_extra), gticket_extra);
			}
			catch { return null; }
    
			return json;
		}

		/// <summary>
		/// Anything that is not a GuildUser, null included, returns false and leaves this record
		/// unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is GuildUser)
				return CopyFrom((GuildUser)value);
			else
				return false;
		}

		/// <summary>
		/// Copies every field from value onto this instance; returns false, copying nothing, only
		/// for null.
		/// </summary>
		public bool CopyFrom(GuildUser value)
		{
			if (value == null)
				return false;

			usn = value.usn;
			gsn = value.gsn;
			role = value.role;
			donate_spirit = value.donate_spirit;
			donate_gold = value.donate_gold;
			ihsn = value.ihsn;
			ihsn_lv = value.ihsn_lv;
			arena_iagsn = value.arena_iagsn;
			nick = value.nick;
			create_time = value.create_time;
			last_glogin_time = value.last_glogin_time;
			last_login_time = value.last_login_time;
			last_spirit_time = value.last_spirit_time;
			last_gold_time = value.last_gold_time;
			glogin_cnt = value.glogin_cnt;
			battle_cnt = value.battle_cnt;
			gticket_buycnt = value.gticket_buycnt;
			gticket = value.gticket;
			gticket_extra = value.gticket_extra;

			return true;
		}
	}

	/// <summary>
	/// Records keyed by usn; the indexer, Values, Count and ToValueArray used below are inherited,
	/// since this class declares none of them.
	/// </summary>
	public class GuildUserMap : SafeDictionary<Int32, GuildUser>, IJsonClassMap, IJsonClassMap<GuildUser>
	{
		public GuildUserMap() : base()
		{ }

		/// <summary>
		/// Accepts text whose top level is an array of records or an object whose property values
		/// are records; any other top-level JSON, or text that fails to parse, returns false.
		/// Entries are added to what the map already holds; nothing is removed first.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				var jToken = JToken.Parse(jsonText);
				if (jToken is JArray)
					return Load(jToken as JArray);
				else if(jToken is JObject)
					return Load(jToken as JObject);
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Each element becomes a record stored under its usn, so a later element with the same usn
		/// replaces an earlier one: [{"usn":5,...},{"usn":5,...}] leaves one entry, the second. An
		/// element that is not a JSON object becomes null through the as-cast, and Parse returns
		/// null for it. An exception stops the loop and returns false, but entries already stored
		/// stay.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					var instance = GuildUser.Parse(jToken as JObject);
					// if(instance) relies on a bool conversion or true operator that GuildUser
					// inherits, since the class declares neither.
					if(instance) this[instance.usn] = instance;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Property names are ignored; each value is parsed as a record and keyed by its own usn,
		/// so {"a":{"usn":7}} is stored under 7, not "a".
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					JToken jToken = jProperty.Value;
					var instance = GuildUser.Parse(jToken as JObject);
					if(instance) this[instance.usn] = instance;
				}
			}
			catch { return false; }
			return true;
		}


		/// <summary>
		/// Merges map into this one: a usn with no existing entry takes the incoming object itself,
		/// so both maps then share that instance, while an existing entry has its fields
		/// overwritten in place through GuildUser.CopyFrom. Entries absent from map are kept, and
		/// null values are skipped.
		/// </summary>
		public bool CopyFrom(GuildUserMap map)
		{
			if (map == null) return false;
    
			foreach (var value in map.Values)
			{
				if (value == null) continue;
				var instance = this[value.usn];
				if (instance == null)
					this[value.usn] = value;
				else
					instance.CopyFrom(value);
			}
			return true;
		}


		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string retStr = null;
			JArray json = ToJArray();

			if (json != null)
				retStr = json.ToString(formatting);

			return retStr;
		}

		/// <summary>
		/// Each element is a record's ToJObject(), so the array holds nested objects.
		/// </summary>
		public JArray ToJArray()
		{
			var json = new JArray();
			foreach (var unit in ToValueArray())
				json.Add(unit.ToJObject());
			return json;
		}


		/// <summary>
		/// Reports only the entry count, for example "GuildUser[3]" for three records, not their
		/// contents.
		/// </summary>
		public override string ToString()
		{
			return "GuildUser[" + Count + "]";
		}

		/// <summary>
		/// Satisfies the generic interface by forwarding to the inherited ToValueArray.
		/// </summary>
		GuildUser[] IJsonClassMap<GuildUser>.ToValueArray() { return ToValueArray(); }
	}
}
