using System;

using UnityEngine;

using Newtonsoft.Json.Linq;

namespace Data
{
	/// <summary>Guild Concrete Class from JSON Data-Structure</summary>
	[Serializable]
	public class Guild : NullCheck, IJsonClass, IJsonClassMapValue	// Typed-Class with JSON Parsing Support!
	{
		/// <summary>Class Name class='Guild'</summary>
		public const string ClassName = "Guild";

		/// <summary>public property gsn, column name 'gsn'</summary>
		public int gsn;
		/// <summary>public property title, column name 'title'</summary>
		public string title;
		/// <summary>public property guardian_icsn, column name 'guardian_icsn'</summary>
		public int guardian_icsn;
		/// <summary>public property master_usn, column name 'master_usn'</summary>
		public int master_usn;
		/// <summary>public property master_nick, column name 'master_nick'</summary>
		public string master_nick;
		/// <summary>public property introduce, column name 'introduce'</summary>
		public string introduce;
		/// <summary>public property notice, column name 'notice'</summary>
		public string notice;
		/// <summary>public property gold, column name 'gold'</summary>
		public int gold;
		/// <summary>public property member_cnt, column name 'member_cnt'</summary>
		public int member_cnt;
		/// <summary>public property create_time, column name 'create_time'</summary>
		public int create_time;
		/// <summary>public property buff_issn, column name 'buff_issn'</summary>
		public int buff_issn;
		/// <summary>public property buff_end_time, column name 'buff_end_time'</summary>
		public int buff_end_time;
		/// <summary>public property guardian_exp, column name 'guardian_exp'</summary>
		public int guardian_exp;
		/// <summary>public property guardian_level, column name 'guardian_level'</summary>
		public int guardian_level;
		/// <summary>public property guardian_hp, column name 'guardian_hp'</summary>
		public int guardian_hp;
		/// <summary>public property guardian_def, column name 'guardian_def'</summary>
		public int guardian_def;
		/// <summary>public property guardian_atk_earth, column name 'guardian_atk_earth'</summary>
		public int guardian_atk_earth;
		/// <summary>public property guardian_atk_fire, column name 'guardian_atk_fire'</summary>
		public int guardian_atk_fire;
		/// <summary>public property guardian_atk_water, column name 'guardian_atk_water'</summary>
		public int guardian_atk_water;
		/// <summary>public property guardian_atk_air, column name 'guardian_atk_air'</summary>
		public int guardian_atk_air;
		/// <summary>public property guardian_evol_time, column name 'guardian_evol_time'</summary>
		public int guardian_evol_time;
		/// <summary>public property guardian_title, column name 'guardian_title'</summary>
		public string guardian_title;
		/// <summary>public property today_glogin_cnt, column name 'today_glogin_cnt'</summary>
		public int today_glogin_cnt;
		/// <summary>public property last_glogin_time, column name 'last_glogin_time'</summary>
		public int last_glogin_time;
		/// <summary>public property igefsn, column name 'igefsn'</summary>
		public int igefsn;
		/// <summary>public property igefcsn, column name 'igefcsn'</summary>
		public int igefcsn;
		/// <summary>public property igebsn, column name 'igebsn'</summary>
		public int igebsn;
		/// <summary>public property igebcsn, column name 'igebcsn'</summary>
		public int igebcsn;
		/// <summary>public property igessn, column name 'igessn'</summary>
		public int igessn;
		/// <summary>public property igescsn, column name 'igescsn'</summary>
		public int igescsn;
		/// <summary>public property win, column name 'win'</summary>
		public int win;
		/// <summary>public property lose, column name 'lose'</summary>
		public int lose;
		/// <summary>public property igbsn, column name 'igbsn'</summary>
		public int igbsn;
		/// <summary>public property igbsn_win, column name 'igbsn_win'</summary>
		public int igbsn_win;
		/// <summary>public property igbsn_lose, column name 'igbsn_lose'</summary>
		public int igbsn_lose;
		/// <summary>public property gbsn, column name 'gbsn'</summary>
		public int gbsn;

		/// <summary>Default constructor</summary>
		public Guild() { Clear(); }

		/// <summary>Constructor with field values</summary>
		public Guild(int gsn, string title, int guardian_icsn, int master_usn, string master_nick, string introduce, string notice, int gold, int member_cnt, int create_time, int buff_issn, int buff_end_time, int guardian_exp, int guardian_level, int guardian_hp, int guardian_def, int guardian_atk_earth, int guardian_atk_fire, int guardian_atk_water, int guardian_atk_air, int guardian_evol_time, string guardian_title, int today_glogin_cnt, int last_glogin_time, int igefsn, int igefcsn, int igebsn, int igebcsn, int igessn, int igescsn, int win, int lose, int igbsn, int igbsn_win, int igbsn_lose, int gbsn)
		{
			this.gsn = gsn;
			this.title = title;
			this.guardian_icsn = guardian_icsn;
			this.master_usn = master_usn;
			this.master_nick = master_nick;
			this.introduce = introduce;
			this.notice = notice;
			this.gold = gold;
			this.member_cnt = member_cnt;
			this.create_time = create_time;
			this.buff_issn = buff_issn;
			this.buff_end_time = buff_end_time;
			this.guardian_exp = guardian_exp;
			this.guardian_level = guardian_level;
			this.guardian_hp = guardian_hp;
			this.guardian_def = guardian_def;
			this.guardian_atk_earth = guardian_atk_earth;
			this.guardian_atk_fire = guardian_atk_fire;
			this.guardian_atk_water = guardian_atk_water;
			this.guardian_atk_air = guardian_atk_air;
			this.guardian_evol_time = guardian_evol_time;
			this.guardian_title = guardian_title;
			this.today_glogin_cnt = today_glogin_cnt;
			this.last_glogin_time = last_glogin_time;
			this.igefsn = igefsn;
			this.igefcsn = igefcsn;
			this.igebsn = igebsn;
			this.igebcsn = igebcsn;
			this.igessn = igessn;
			this.igescsn = igescsn;
			this.win = win;
			this.lose = lose;
			this.igbsn = igbsn;
			this.igbsn_win = igbsn_win;
			this.igbsn_lose = igbsn_lose;
			this.gbsn = gbsn;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>public property gsn, column name 'gsn' (specified null value as zero)</summary>
		public static int Get_gsn(Guild value) { return (value != null) ? (value.gsn) : (0); }
		/// <summary>public property title, column name 'title' (specified null value as null reference)</summary>
		public static string Get_title(Guild value) { return (value != null) ? (value.title) : (null); }
		/// <summary>public property guardian_icsn, column name 'guardian_icsn' (specified null value as zero)</summary>
		public static int Get_guardian_icsn(Guild value) { return (value != null) ? (value.guardian_icsn) : (0); }
		/// <summary>public property master_usn, column name 'master_usn' (specified null value as zero)</summary>
		public static int Get_master_usn(Guild value) { return (value != null) ? (value.master_usn) : (0); }
		/// <summary>public property master_nick, column name 'master_nick' (specified null value as null reference)</summary>
		public static string Get_master_nick(Guild value) { return (value != null) ? (value.master_nick) : (null); }
		/// <summary>public property introduce, column name 'introduce' (specified null value as null reference)</summary>
		public static string Get_introduce(Guild value) { return (value != null) ? (value.introduce) : (null); }
		/// <summary>public property notice, column name 'notice' (specified null value as null reference)</summary>
		public static string Get_notice(Guild value) { return (value != null) ? (value.notice) : (null); }
		/// <summary>public property gold, column name 'gold' (specified null value as zero)</summary>
		public static int Get_gold(Guild value) { return (value != null) ? (value.gold) : (0); }
		/// <summary>public property member_cnt, column name 'member_cnt' (specified null value as zero)</summary>
		public static int Get_member_cnt(Guild value) { return (value != null) ? (value.member_cnt) : (0); }
		/// <summary>public property create_time, column name 'create_time' (specified null value as zero)</summary>
		public static int Get_create_time(Guild value) { return (value != null) ? (value.create_time) : (0); }
		/// <summary>public property buff_issn, column name 'buff_issn' (specified null value as zero)</summary>
		public static int Get_buff_issn(Guild value) { return (value != null) ? (value.buff_issn) : (0); }
		/// <summary>public property buff_end_time, column name 'buff_end_time' (specified null value as zero)</summary>
		public static int Get_buff_end_time(Guild value) { return (value != null) ? (value.buff_end_time) : (0); }
		/// <summary>public property guardian_exp, column name 'guardian_exp' (specified null value as zero)</summary>
		public static int Get_guardian_exp(Guild value) { return (value != null) ? (value.guardian_exp) : (0); }
		/// <summary>public property guardian_level, column name 'guardian_level' (specified null value as zero)</summary>
		public static int Get_guardian_level(Guild value) { return (value != null) ? (value.guardian_level) : (0); }
		/// <summary>public property guardian_hp, column name 'guardian_hp' (specified null value as zero)</summary>
		public static int Get_guardian_hp(Guild value) { return (value != null) ? (value.guardian_hp) : (0); }
		/// <summary>public property guardian_def, column name 'guardian_def' (specified null value as zero)</summary>
		public static int Get_guardian_def(Guild value) { return (value != null) ? (value.guardian_def) : (0); }
		/// <summary>public property guardian_atk_earth, column name 'guardian_atk_earth' (specified null value as zero)</summary>
		public static int Get_guardian_atk_earth(Guild value) { return (value != null) ? (value.guardian_atk_earth) : (0); }
		/// <summary>public property guardian_atk_fire, column name 'guardian_atk_fire' (specified null value as zero)</summary>
		public static int Get_guardian_atk_fire(Guild value) { return (value != null) ? (value.guardian_atk_fire) : (0); }
		/// <summary>public property guardian_atk_water, column name 'guardian_atk_water' (specified null value as zero)</summary>
		public static int Get_guardian_atk_water(Guild value) { return (value != null) ? (value.guardian_atk_water) : (0); }
		/// <summary>public property guardian_atk_air, column name 'guardian_atk_air' (specified null value as zero)</summary>
		public static int Get_guardian_atk_air(Guild value) { return (value != null) ? (value.guardian_atk_air) : (0); }
		/// <summary>public property guardian_evol_time, column name 'guardian_evol_time' (specified null value as zero)</summary>
		public static int Get_guardian_evol_time(Guild value) { return (value != null) ? (value.guardian_evol_time) : (0); }
		/// <summary>public property guardian_title, column name 'guardian_title' (specified null value as null reference)</summary>
		public static string Get_guardian_title(Guild value) { return (value != null) ? (value.guardian_title) : (null); }
		/// <summary>public property today_glogin_cnt, column name 'today_glogin_cnt' (specified null value as zero)</summary>
		public static int Get_today_glogin_cnt(Guild value) { return (value != null) ? (value.today_glogin_cnt) : (0); }
		/// <summary>public property last_glogin_time, column name 'last_glogin_time' (specified null value as zero)</summary>
		public static int Get_last_glogin_time(Guild value) { return (value != null) ? (value.last_glogin_time) : (0); }
		/// <summary>public property igefsn, column name 'igefsn' (specified null value as zero)</summary>
		public static int Get_igefsn(Guild value) { return (value != null) ? (value.igefsn) : (0); }
		/// <summary>public property igefcsn, column name 'igefcsn' (specified null value as zero)</summary>
		public static int Get_igefcsn(Guild value) { return (value != null) ? (value.igefcsn) : (0); }
		/// <summary>public property igebsn, column name 'igebsn' (specified null value as zero)</summary>
		public static int Get_igebsn(Guild value) { return (value != null) ? (value.igebsn) : (0); }
		/// <summary>public property igebcsn, column name 'igebcsn' (specified null value as zero)</summary>
		public static int Get_igebcsn(Guild value) { return (value != null) ? (value.igebcsn) : (0); }
		/// <summary>public property igessn, column name 'igessn' (specified null value as zero)</summary>
		public static int Get_igessn(Guild value) { return (value != null) ? (value.igessn) : (0); }
		/// <summary>public property igescsn, column name 'igescsn' (specified null value as zero)</summary>
		public static int Get_igescsn(Guild value) { return (value != null) ? (value.igescsn) : (0); }
		/// <summary>public property win, column name 'win' (specified null value as zero)</summary>
		public static int Get_win(Guild value) { return (value != null) ? (value.win) : (0); }
		/// <summary>public property lose, column name 'lose' (specified null value as zero)</summary>
		public static int Get_lose(Guild value) { return (value != null) ? (value.lose) : (0); }
		/// <summary>public property igbsn, column name 'igbsn' (specified null value as zero)</summary>
		public static int Get_igbsn(Guild value) { return (value != null) ? (value.igbsn) : (0); }
		/// <summary>public property igbsn_win, column name 'igbsn_win' (specified null value as zero)</summary>
		public static int Get_igbsn_win(Guild value) { return (value != null) ? (value.igbsn_win) : (0); }
		/// <summary>public property igbsn_lose, column name 'igbsn_lose' (specified null value as zero)</summary>
		public static int Get_igbsn_lose(Guild value) { return (value != null) ? (value.igbsn_lose) : (0); }
		/// <summary>public property gbsn, column name 'gbsn' (specified null value as zero)</summary>
		public static int Get_gbsn(Guild value) { return (value != null) ? (value.gbsn) : (0); }


		/// <summary>Static Load helper method with string parameter</summary>
		public static Guild Parse(string jsonText)
		{
			// A null or empty string, or the literal text "null", gives a null result rather than
			// an empty Guild. Any other text always gives a new Guild, even when Load fails, so a
			// parse error shows up as a record with cleared fields (gsn 0), not as null.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }
			Guild value = new Guild();
			value.Load(jsonText);
			return value;
		}

		/// <summary>Static Load helper method with JObject parameter</summary>
		public static Guild Parse(JObject json)
		{
			// Unlike the string overload, only a null reference returns null. An empty JObject
			// yields a Guild with every field at its cleared value.
			if (json == null) { return null; }
			Guild value = new Guild();
			value.Load(json);
			return value;
		}

		/// <summary>Clear all property values</summary>
		public void Clear()
		{
			// Ints reset to 0 and strings to null. The static Get_ helpers return these same
			// values for a null Guild, so a cleared record and a missing one read alike through
			// them.
			gsn = 0;	// gsn
			title = null;	// title
			guardian_icsn = 0;	// guardian_icsn
			master_usn = 0;	// master_usn
			master_nick = null;	// master_nick
			introduce = null;	// introduce
			notice = null;	// notice
			gold = 0;	// gold
			member_cnt = 0;	// member_cnt
			create_time = 0;	// create_time
			buff_issn = 0;	// buff_issn
			buff_end_time = 0;	// buff_end_time
			guardian_exp = 0;	// guardian_exp
			guardian_level = 0;	// guardian_level
			guardian_hp = 0;	// guardian_hp
			guardian_def = 0;	// guardian_def
			guardian_atk_earth = 0;	// guardian_atk_earth
			guardian_atk_fire = 0;	// guardian_atk_fire
			guardian_atk_water = 0;	// guardian_atk_water
			guardian_atk_air = 0;	// guardian_atk_air
			guardian_evol_time = 0;	// guardian_evol_time
			guardian_title = null;	// guardian_title
			today_glogin_cnt = 0;	// today_glogin_cnt
			last_glogin_time = 0;	// last_glogin_time
			igefsn = 0;	// igefsn
			igefcsn = 0;	// igefcsn
			igebsn = 0;	// igebsn
			igebcsn = 0;	// igebcsn
			igessn = 0;	// igessn
			igescsn = 0;	// igescsn
			win = 0;	// win
			lose = 0;	// lose
			igbsn = 0;	// igbsn
			igbsn_win = 0;	// igbsn_win
			igbsn_lose = 0;	// igbsn_lose
			gbsn = 0;	// gbsn
		}

		/// <summary>
		/// The primary key is gsn. GuildMap files each Guild under this value, so changing gsn
		/// after insertion leaves the entry under its old key.
		/// </summary>
		public int GetPK1() { return gsn; }

		public bool Load(string jsonText)
		{
			// The text "null" is refused before parsing, so it never reaches the warning below and
			// simply returns false.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(System.Exception ex)
			{
				// A parse failure is only logged here. json stays null, and the call below then
				// logs a second warning and returns false, so callers see failure through the
				// return value rather than an exception.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Load overwrites only the fields whose keys appear in json. Absent keys keep their
		/// current values, so loading a partial object onto an existing Guild merges into it. Call
		/// Clear first to get a fresh record.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("Guild.Load : Cannot load JObject(null)!");
				return false;
			}

			// iterate all field of json structure!
			for(JToken t = json.First; t != null; t = t.Next)
			{
				// Non-property children are skipped rather than rejected.
				if (!(t is JProperty)) { continue; }

				JProperty p = t as JProperty;
				string name = p.Name;
				JToken val = p.Value;

				// Initialize all public property
				switch (name)
				{
					case "gsn":	// int gsn
						this.gsn = JsonClassUtil.ToInteger(val);
						break;
					case "title":	// string title
						this.title = JsonClassUtil.ToString(val);
						break;
					case "guardian_icsn":	// int guardian_icsn
						this.guardian_icsn = JsonClassUtil.ToInteger(val);
						break;
					case "master_usn":	// int master_usn
						this.master_usn = JsonClassUtil.ToInteger(val);
						break;
					case "master_nick":	// string master_nick
						this.master_nick = JsonClassUtil.ToString(val);
						break;
					case "introduce":	// string introduce
						this.introduce = JsonClassUtil.ToString(val);
						break;
					case "notice":	// string notice
						this.notice = JsonClassUtil.ToString(val);
						break;
					case "gold":	// int gold
						this.gold = JsonClassUtil.ToInteger(val);
						break;
					case "member_cnt":	// int member_cnt
						this.member_cnt = JsonClassUtil.ToInteger(val);
						break;
					case "create_time":	// int create_time
						// The time fields go through ToTimestamp, not ToInteger: create_time,
						// buff_end_time, guardian_evol_time and last_glogin_time. A new time field
						// must use the same converter to be read the same way.
						this.create_time = JsonClassUtil.ToTimestamp(val);
						break;
					case "buff_issn":	// int buff_issn
						this.buff_issn = JsonClassUtil.ToInteger(val);
						break;
					case "buff_end_time":	// int buff_end_time
						this.buff_end_time = JsonClassUtil.ToTimestamp(val);
						break;
					case "guardian_exp":	// int guardian_exp
						this.guardian_exp = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_level":	// int guardian_level
						this.guardian_level = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_hp":	// int guardian_hp
						this.guardian_hp = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_def":	// int guardian_def
						this.guardian_def = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_atk_earth":	// int guardian_atk_earth
						this.guardian_atk_earth = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_atk_fire":	// int guardian_atk_fire
						this.guardian_atk_fire = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_atk_water":	// int guardian_atk_water
						this.guardian_atk_water = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_atk_air":	// int guardian_atk_air
						this.guardian_atk_air = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_evol_time":	// int guardian_evol_time
						this.guardian_evol_time = JsonClassUtil.ToTimestamp(val);
						break;
					case "guardian_title":	// string guardian_title
						this.guardian_title = JsonClassUtil.ToString(val);
						break;
					case "today_glogin_cnt":	// int today_glogin_cnt
						this.today_glogin_cnt = JsonClassUtil.ToInteger(val);
						break;
					case "last_glogin_time":	// int last_glogin_time
						this.last_glogin_time = JsonClassUtil.ToTimestamp(val);
						break;
					case "igefsn":	// int igefsn
						this.igefsn = JsonClassUtil.ToInteger(val);
						break;
					case "igefcsn":	// int igefcsn
						this.igefcsn = JsonClassUtil.ToInteger(val);
						break;
					case "igebsn":	// int igebsn
						this.igebsn = JsonClassUtil.ToInteger(val);
						break;
					case "igebcsn":	// int igebcsn
						this.igebcsn = JsonClassUtil.ToInteger(val);
						break;
					case "igessn":	// int igessn
						this.igessn = JsonClassUtil.ToInteger(val);
						break;
					case "igescsn":	// int igescsn
						this.igescsn = JsonClassUtil.ToInteger(val);
						break;
					case "win":	// int win
						this.win = JsonClassUtil.ToInteger(val);
						break;
					case "lose":	// int lose
						this.lose = JsonClassUtil.ToInteger(val);
						break;
					case "igbsn":	// int igbsn
						this.igbsn = JsonClassUtil.ToInteger(val);
						break;
					case "igbsn_win":	// int igbsn_win
						this.igbsn_win = JsonClassUtil.ToInteger(val);
						break;
					case "igbsn_lose":	// int igbsn_lose
						this.igbsn_lose = JsonClassUtil.ToInteger(val);
						break;
					case "gbsn":	// int gbsn
						this.gbsn = JsonClassUtil.ToInteger(val);
						break;
				}
			} // for(JToken t = json.First; t != null; t = t.Next)

			// Returns true whenever json was non-null, even if no key matched, so true does not
			// mean any field was set.
			return true;
		}

		public string Store() { return Store(Newtonsoft.Json.Formatting.None); }

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			// A null from ToJObject is passed on as a null string rather than an empty one.
			JObject json = ToJObject();
			if (json != null) { jsonText = json.ToString(formatting); }
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				// Keys are added in declaration order, and each key name matches the one Load
				// reads, so Store output can be fed back to Load. A key added here without a
				// matching case in Load would be written but never read back.
				json = new JObject();
				// public property gsn (position=0, jsonName='gsn', type=int)
				json.Add("gsn", gsn);
				// public property title (position=1, jsonName='title', type=string)
				json.Add("title", title);
				// public property guardian_icsn (position=2, jsonName='guardian_icsn', type=int)
				json.Add("guardian_icsn", guardian_icsn);
				// public property master_usn (position=3, jsonName='master_usn', type=int)
				json.Add("master_usn", master_usn);
				// public property master_nick (position=4, jsonName='master_nick', type=string)
				json.Add("master_nick", master_nick);
				// public property introduce (position=5, jsonName='introduce', type=string)
				json.Add("introduce", introduce);
				// public property notice (position=6, jsonName='notice', type=string)
				json.Add("notice", notice);
				// public property gold (position=7, jsonName='gold', type=int)
				json.Add("gold", gold);
				// public property member_cnt (position=8, jsonName='member_cnt', type=int)
				json.Add("member_cnt", member_cnt);
				// public property create_time (position=9, jsonName='create_time', type=int)
				json.Add("create_time", create_time);
				// public property buff_issn (position=10, jsonName='buff_issn', type=int)
				json.Add("buff_issn", buff_issn);
				// public property buff_end_time (position=11, jsonName='buff_end_time', type=int)
				json.Add("buff_end_time", buff_end_time);
				// public property guardian_exp (position=12, jsonName='guardian_exp', type=int)
				json.Add("guardian_exp", guardian_exp);
				// public property guardian_level (position=13, jsonName='guardian_level', type=int)
				json.Add("guardian_level", guardian_level);
				// public property guardian_hp (position=14, jsonName='guardian_hp', type=int)
				json.Add("guardian_hp", guardian_hp);
				// public property guardian_def (position=15, jsonName='guardian_def', type=int)
				json.Add("guardian_def", guardian_def);
				// public property guardian_atk_earth (position=16, jsonName='guardian_atk_earth', type=int)
				json.Add("guardian_atk_earth", guardian_atk_earth);
				// public property guardian_atk_fire (position=17, jsonName='guardian_atk_fire', type=int)
				json.Add("guardian_atk_fire", guardian_atk_fire);
				// public property guardian_atk_water (position=18, jsonName='guardian_atk_water', type=int)
				json.Add("guardian_atk_water", guardian_atk_water);
				// public property guardian_atk_air (position=19, jsonName='guardian_atk_air', type=int)
				json.Add("guardian_atk_air", guardian_atk_air);
				// public property guardian_evol_time (position=20, jsonName='guardian_evol_time', type=int)
				json.Add("guardian_evol_time", guardian_evol_time);
				// public property guardian_title (position=21, jsonName='guardian_title', type=string)
				json.Add("guardian_title", guardian_title);
				// public property today_glogin_cnt (position=22, jsonName='today_glogin_cnt', type=int)
				json.Add("today_glogin_cnt", today_glogin_cnt);
				// public property last_glogin_time (position=23, jsonName='last_glogin_time', type=int)
				json.Add("last_glogin_time", last_glogin_time);
				// public property igefsn (position=24, jsonName='igefsn', type=int)
				json.Add("igefsn", igefsn);
				// public property igefcsn (position=25, jsonName='igefcsn', type=int)
				json.Add("igefcsn", igefcsn);
				// public property igebsn (position=26, jsonName='igebsn', type=int)
				json.Add("igebsn", igebsn);
				// public property igebcsn (position=27, jsonName='igebcsn', type=int)
				json.Add("igebcsn", igebcsn);
				// public property igessn (position=28, jsonName='igessn', type=int)
				json.Add("igessn", igessn);
				// public property igescsn (position=29, jsonName='igescsn', type=int)
				json.Add("igescsn", igescsn);
				// public property win (position=30, jsonName='win', type=int)
				json.Add("win", win);
				// public property lose (position=31, jsonName='lose', type=int)
				json.Add("lose", lose);
				// public property igbsn (position=32, jsonName='igbsn', type=int)
				json.Add("igbsn", igbsn);
				// public property igbsn_win (position=33, jsonName='igbsn_win', type=int)
				json.Add("igbsn_win", igbsn_win);
				// public property igbsn_lose (position=34, jsonName='igbsn_lose', type=int)
				json.Add("igbsn_lose", igbsn_lose);
				// public property gbsn (position=35, jsonName='gbsn', type=int)
				json.Add("gbsn", gbsn);
			}
			catch { return null; }
			// Null is returned only if an Add threw. Callers such as Store pass that null on
			// instead of text.
			return json;
		}

		public bool CopyFrom(object value)
		{
			// Only a Guild instance is accepted. Any other type, including null, returns false and
			// leaves this record unchanged.
			if (value is Guild) { return CopyFrom((Guild)value); }
			return false;
		}

		/// <summary>
		/// Every field is overwritten, including gsn. Strings are copied by reference, which is
		/// enough here because strings are immutable.
		/// </summary>
		public bool CopyFrom(Guild value)
		{
			if (value == null) { return false; }
			this.gsn = value.gsn;	// int
			this.title = value.title;	// string
			this.guardian_icsn = value.guardian_icsn;	// int
			this.master_usn = value.master_usn;	// int
			this.master_nick = value.master_nick;	// string
			this.introduce = value.introduce;	// string
			this.notice = value.notice;	// string
			this.gold = value.gold;	// int
			this.member_cnt = value.member_cnt;	// int
			this.create_time = value.create_time;	// int
			this.buff_issn = value.buff_issn;	// int
			this.buff_end_time = value.buff_end_time;	// int
			this.guardian_exp = value.guardian_exp;	// int
			this.guardian_level = value.guardian_level;	// int
			this.guardian_hp = value.guardian_hp;	// int
			this.guardian_def = value.guardian_def;	// int
			this.guardian_atk_earth = value.guardian_atk_earth;	// int
			this.guardian_atk_fire = value.guardian_atk_fire;	// int
			this.guardian_atk_water = value.guardian_atk_water;	// int
			this.guardian_atk_air = value.guardian_atk_air;	// int
			this.guardian_evol_time = value.guardian_evol_time;	// int
			this.guardian_title = value.guardian_title;	// string
			this.today_glogin_cnt = value.today_glogin_cnt;	// int
			this.last_glogin_time = value.last_glogin_time;	// int
			this.igefsn = value.igefsn;	// int
			this.igefcsn = value.igefcsn;	// int
			this.igebsn = value.igebsn;	// int
			this.igebcsn = value.igebcsn;	// int
			this.igessn = value.igessn;	// int
			this.igescsn = value.igescsn;	// int
			this.win = value.win;	// int
			this.lose = value.lose;	// int
			this.igbsn = value.igbsn;	// int
			this.igbsn_win = value.igbsn_win;	// int
			this.igbsn_lose = value.igbsn_lose;	// int
			this.gbsn = value.gbsn;	// int
			return true;
		}
	} // public class Guild
} // namespace Data
