/*
 * Holds one arena battle log record as public fields and converts it between JSON and objects.
 * Parse creates a cleared record and hands it to Load, which fills fields by matching JSON
 * property names. ToJObject and Store write every field back out under those same names, and
 * CopyFrom overwrites every field from another record. The static Get_ helpers read one field from
 * a record that may be null, giving 0 or null instead of throwing. GetPK1 exposes ahsn, which
 * LogArenaBattleMap uses as each record's key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Log
{
	/// <summary>
	/// Each field is handled by name in five places: the full constructor, Clear, Load, ToJObject
	/// and CopyFrom. A field added to only some of them is lost on a JSON round trip or copy, or
	/// keeps a stale value after Clear.
	/// </summary>
	[System.Serializable]
	public class LogArenaBattle : global::NullCheck, global::IJsonClass, global::IJsonClassMapValue
	{
		public const string ClassName = "LogArenaBattle";

		/// <summary>
		/// Record key: GetPK1 returns it and LogArenaBattleMap stores each record under it. Two
		/// records that share an ahsn replace one another in a map, and that includes two that both
		/// lack the property and stay at 0.
		/// </summary>
		public int ahsn;
		public int usn;
		public string nick;
		public int enemy_usn;
		public string enemy_nick;
		public int season;
		public int score;
		public int d_score;
		/// <summary>
		/// The four own slots and the four enemy slots below are parallel ihsn/lv int pairs.
		/// Nothing in this class checks that a slot's two values belong together or that any slot
		/// is filled.
		/// </summary>
		public int ihsn1;
		public int lv1;
		public int ihsn2;
		public int lv2;
		public int ihsn3;
		public int lv3;
		public int ihsn4;
		public int lv4;
		public int enemy_ihsn1;
		public int enemy_lv1;
		public int enemy_ihsn2;
		public int enemy_lv2;
		public int enemy_ihsn3;
		public int enemy_lv3;
		public int enemy_ihsn4;
		public int enemy_lv4;
		/// <summary>
		/// Load reads this through JsonClassUtil.ToTimestamp rather than ToInteger, while ToJObject
		/// writes the stored int back unchanged. The JSON written out therefore holds that int,
		/// whatever form the input had.
		/// </summary>
		public int create_time;
		public int arena_iagsn;
		public int enemy_arena_iagsn;

		private static Dictionary<string, int> _g_stringLength = null;

		#region Constructor
		/// <summary>
		/// Starts from the state Clear sets, with every int 0 and both nick strings null, which is
		/// the state Parse loads into.
		/// </summary>
		public LogArenaBattle()
		{
			this.Clear();
		}

		/// <summary>
		/// Assigns each argument to the field of the same name without checks. With this many int
		/// parameters in a row, a swapped pair of arguments still compiles, so callers have to
		/// follow the field order.
		/// </summary>
		public LogArenaBattle(
			int ahsn,
			int usn,
			string nick,
			int enemy_usn,
			string enemy_nick,
			int season,
			int score,
			int d_score,
			int ihsn1,
			int lv1,
			int ihsn2,
			int lv2,
			int ihsn3,
			int lv3,
			int ihsn4,
			int lv4,
			int enemy_ihsn1,
			int enemy_lv1,
			int enemy_ihsn2,
			int enemy_lv2,
			int enemy_ihsn3,
			int enemy_lv3,
			int enemy_ihsn4,
			int enemy_lv4,
			int create_time,
			int arena_iagsn,
			int enemy_arena_iagsn
			)
		{
			this.ahsn = ahsn;
			this.usn = usn;
			this.nick = nick;
			this.enemy_usn = enemy_usn;
			this.enemy_nick = enemy_nick;
			this.season = season;
			this.score = score;
			this.d_score = d_score;
			this.ihsn1 = ihsn1;
			this.lv1 = lv1;
			this.ihsn2 = ihsn2;
			this.lv2 = lv2;
			this.ihsn3 = ihsn3;
			this.lv3 = lv3;
			this.ihsn4 = ihsn4;
			this.lv4 = lv4;
			this.enemy_ihsn1 = enemy_ihsn1;
			this.enemy_lv1 = enemy_lv1;
			this.enemy_ihsn2 = enemy_ihsn2;
			this.enemy_lv2 = enemy_lv2;
			this.enemy_ihsn3 = enemy_ihsn3;
			this.enemy_lv3 = enemy_lv3;
			this.enemy_ihsn4 = enemy_ihsn4;
			this.enemy_lv4 = enemy_lv4;
			this.create_time = create_time;
			this.arena_iagsn = arena_iagsn;
			this.enemy_arena_iagsn = enemy_arena_iagsn;
		}
		#endregion

	#region Extensions - Get 함수
		/// <summary>
		/// LogArenaBattle에 대한 ClassName을 반환합니다.
		/// </summary>
		public string GetClassName()
		{
			return LogArenaBattle.ClassName;
		}

		/// <summary> 아레나 전투 고유번호 </summary>
		public static int Get_ahsn(LogArenaBattle value)
		{
			// Each static Get_ helper follows this form: a null record yields 0 for int fields and
			// null for the two nick fields, so a caller can read from a lookup that found nothing
			// without its own null check.
			return null != value ? value.ahsn : 0;
		}

		/// <summary> 나의 USN </summary>
		public static int Get_usn(LogArenaBattle value)
		{
			return null != value ? value.usn : 0;
		}

		/// <summary> 나의 닉네임 </summary>
		public static string Get_nick(LogArenaBattle value)
		{
			// A null result cannot tell a missing record apart from a record whose nick is null.
			return null != value ? value.nick : null;
		}

		/// <summary> 상대의 USN </summary>
		public static int Get_enemy_usn(LogArenaBattle value)
		{
			return null != value ? value.enemy_usn : 0;
		}

		/// <summary> 상대의 닉네임 </summary>
		public static string Get_enemy_nick(LogArenaBattle value)
		{
			return null != value ? value.enemy_nick : null;
		}

		/// <summary> 시즌 </summary>
		public static int Get_season(LogArenaBattle value)
		{
			return null != value ? value.season : 0;
		}

		/// <summary> 나의 점수(현재) </summary>
		public static int Get_score(LogArenaBattle value)
		{
			return null != value ? value.score : 0;
		}

		/// <summary> 나의 점수변화(승리시 +, 패배시 -가 됨) </summary>
		public static int Get_d_score(LogArenaBattle value)
		{
			return null != value ? value.d_score : 0;
		}

		/// <summary> 내 카드 슬롯1 가장 높은 rating_val(ihsn) </summary>
		public static int Get_ihsn1(LogArenaBattle value)
		{
			return null != value ? value.ihsn1 : 0;
		}

		/// <summary> 내 카드 슬롯1 렙 </summary>
		public static int Get_lv1(LogArenaBattle value)
		{
			return null != value ? value.lv1 : 0;
		}

		/// <summary> 내 카드 슬롯2 가장 높은 rating_val(ihsn) </summary>
		public static int Get_ihsn2(LogArenaBattle value)
		{
			return null != value ? value.ihsn2 : 0;
		}

		/// <summary> 내 카드 슬롯2 렙 </summary>
		public static int Get_lv2(LogArenaBattle value)
		{
			return null != value ? value.lv2 : 0;
		}

		/// <summary> 내 카드 슬롯3 가장 높은 rating_val(ihsn) </summary>
		public static int Get_ihsn3(LogArenaBattle value)
		{
			return null != value ? value.ihsn3 : 0;
		}

		/// <summary> 내 카드 슬롯3 렙 </summary>
		public static int Get_lv3(LogArenaBattle value)
		{
			return null != value ? value.lv3 : 0;
		}

		/// <summary> 내 카드 슬롯4 가장 높은 rating_val(ihsn) </summary>
		public static int Get_ihsn4(LogArenaBattle value)
		{
			return null != value ? value.ihsn4 : 0;
		}

		/// <summary> 내 카드 슬롯4 렙 </summary>
		public static int Get_lv4(LogArenaBattle value)
		{
			return null != value ? value.lv4 : 0;
		}

		/// <summary> 상대1 가장 높은 rating_val(ihsn) </summary>
		public static int Get_enemy_ihsn1(LogArenaBattle value)
		{
			return null != value ? value.enemy_ihsn1 : 0;
		}

		/// <summary> 상대1 렙 </summary>
		public static int Get_enemy_lv1(LogArenaBattle value)
		{
			return null != value ? value.enemy_lv1 : 0;
		}

		/// <summary> 상대2 가장 높은 rating_val(ihsn) </summary>
		public static int Get_enemy_ihsn2(LogArenaBattle value)
		{
			return null != value ? value.enemy_ihsn2 : 0;
		}

		/// <summary> 상대2 렙 </summary>
		public static int Get_enemy_lv2(LogArenaBattle value)
		{
			return null != value ? value.enemy_lv2 : 0;
		}

		/// <summary> 상대3 가장 높은 rating_val(ihsn) </summary>
		public static int Get_enemy_ihsn3(LogArenaBattle value)
		{
			return null != value ? value.enemy_ihsn3 : 0;
		}

		/// <summary> 상대3 렙 </summary>
		public static int Get_enemy_lv3(LogArenaBattle value)
		{
			return null != value ? value.enemy_lv3 : 0;
		}

		/// <summary> 상대4 가장 높은 rating_val(ihsn) </summary>
		public static int Get_enemy_ihsn4(LogArenaBattle value)
		{
			return null != value ? value.enemy_ihsn4 : 0;
		}

		/// <summary> 상대4 렙 </summary>
		public static int Get_enemy_lv4(LogArenaBattle value)
		{
			return null != value ? value.enemy_lv4 : 0;
		}

		/// <summary> 센터에 기록된 시간 </summary>
		public static int Get_create_time(LogArenaBattle value)
		{
			return null != value ? value.create_time : 0;
		}

		/// <summary> 아레나 사용내역 로그번호 </summary>
		public static int Get_arena_iagsn(LogArenaBattle value)
		{
			return null != value ? value.arena_iagsn : 0;
		}

		/// <summary> 상대의 아레나 수비성공 로그번호 </summary>
		public static int Get_enemy_arena_iagsn(LogArenaBattle value)
		{
			return null != value ? value.enemy_arena_iagsn : 0;
		}

		/// <summary>
		/// Returns null only for null, empty or the literal text "null"; any other text yields a
		/// new record. Load's result is not checked, so text that fails to parse still returns a
		/// record left at Clear's defaults, with ahsn 0, after warnings are logged. Example:
		/// Parse("{\"ahsn\":5}") gives ahsn 5 and every other field 0 or null.
		/// </summary>
		public static LogArenaBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			LogArenaBattle value = new LogArenaBattle();
			value.Load(jsonText);
			return value;
		}

		/// <summary>
		/// A null object gives null; otherwise the new record holds the matched properties and
		/// Clear's defaults for the rest.
		/// </summary>
		public static LogArenaBattle Parse(JObject json)
		{
			if (null == json)
				return null;

			LogArenaBattle value = new LogArenaBattle();
			value.Load(json);
			return value;
		}			
		#endregion

		/// <summary>
		/// Resets every field to 0 or null. Load does not call it, so a reused record keeps old
		/// values for any property missing from the new JSON unless it is cleared first.
		/// </summary>
		public void Clear()
		{
			this.ahsn = 0;
			this.usn = 0;
			this.nick = null;
			this.enemy_usn = 0;
			this.enemy_nick = null;
			this.season = 0;
			this.score = 0;
			this.d_score = 0;
			this.ihsn1 = 0;
			this.lv1 = 0;
			this.ihsn2 = 0;
			this.lv2 = 0;
			this.ihsn3 = 0;
			this.lv3 = 0;
			this.ihsn4 = 0;
			this.lv4 = 0;
			this.enemy_ihsn1 = 0;
			this.enemy_lv1 = 0;
			this.enemy_ihsn2 = 0;
			this.enemy_lv2 = 0;
			this.enemy_ihsn3 = 0;
			this.enemy_lv3 = 0;
			this.enemy_ihsn4 = 0;
			this.enemy_lv4 = 0;
			this.create_time = 0;
			this.arena_iagsn = 0;
			this.enemy_arena_iagsn = 0;
		}
			
		public int GetPK1()
		{
			return this.ahsn;
		}

		/// <summary>
		/// JObject.Parse throws both for malformed text and for valid JSON whose top level is not
		/// an object, such as an array. The exception is logged as a warning and json stays null.
		/// The call below then logs a second warning and returns false without touching any field.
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
				Debug.LogWarning(e.ToString());
			}

			return this.Load(json);
		}

		/// <summary>
		/// Walks the object's direct properties in order and assigns only those whose name matches
		/// a field exactly, case included. Unknown names are skipped, and fields with no matching
		/// property keep their current values. Example: a record holding usn 7 that loads
		/// {"score":10} ends with usn 7 and score 10. Returns true for any non-null object, even
		/// one where nothing matched.
		/// </summary>
		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning("LogArenaBattle.Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty prop = token as JProperty;
					string name = prop.Name;
					JToken value = prop.Value;

					switch (name)
					{
					case "ahsn":
						this.ahsn = JsonClassUtil.ToInteger(value);
						break;

					case "usn":
						this.usn = JsonClassUtil.ToInteger(value);
						break;

					case "nick":
						this.nick = JsonClassUtil.ToString(value);
						break;

					case "enemy_usn":
						this.enemy_usn = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_nick":
						this.enemy_nick = JsonClassUtil.ToString(value);
						break;

					case "season":
						this.season = JsonClassUtil.ToInteger(value);
						break;

					case "score":
						this.score = JsonClassUtil.ToInteger(value);
						break;

					case "d_score":
						this.d_score = JsonClassUtil.ToInteger(value);
						break;

					case "ihsn1":
						this.ihsn1 = JsonClassUtil.ToInteger(value);
						break;

					case "lv1":
						this.lv1 = JsonClassUtil.ToInteger(value);
						break;

					case "ihsn2":
						this.ihsn2 = JsonClassUtil.ToInteger(value);
						break;

					case "lv2":
						this.lv2 = JsonClassUtil.ToInteger(value);
						break;

					case "ihsn3":
						this.ihsn3 = JsonClassUtil.ToInteger(value);
						break;

					case "lv3":
						this.lv3 = JsonClassUtil.ToInteger(value);
						break;

					case "ihsn4":
						this.ihsn4 = JsonClassUtil.ToInteger(value);
						break;

					case "lv4":
						this.lv4 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_ihsn1":
						this.enemy_ihsn1 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_lv1":
						this.enemy_lv1 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_ihsn2":
						this.enemy_ihsn2 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_lv2":
						this.enemy_lv2 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_ihsn3":
						this.enemy_ihsn3 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_lv3":
						this.enemy_lv3 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_ihsn4":
						this.enemy_ihsn4 = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_lv4":
						this.enemy_lv4 = JsonClassUtil.ToInteger(value);
						break;

					case "create_time":
						this.create_time = JsonClassUtil.ToTimestamp(value);
						break;

					case "arena_iagsn":
						this.arena_iagsn = JsonClassUtil.ToInteger(value);
						break;

					case "enemy_arena_iagsn":
						this.enemy_arena_iagsn = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Compact JSON without indentation; returns null when ToJObject fails.
		/// </summary>
		public string Store()
		{
			return this.Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonString = null;

			JObject json = this.ToJObject();
			if (null != json)
			{
				jsonString = json.ToString(formatting);
			}

			return jsonString;
		}

		/// <summary>
		/// Adds every field under the name Load matches, so Store output can be fed back to Load.
		/// The two nick strings go out as strings, and every other field, create_time included,
		/// goes out as its int.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();

				json.Add("ahsn", this.ahsn);
				json.Add("usn", this.usn);
				json.Add("nick", this.nick);
				json.Add("enemy_usn", this.enemy_usn);
				json.Add("enemy_nick", this.enemy_nick);
				json.Add("season", this.season);
				json.Add("score", this.score);
				json.Add("d_score", this.d_score);
				json.Add("ihsn1", this.ihsn1);
				json.Add("lv1", this.lv1);
				json.Add("ihsn2", this.ihsn2);
				json.Add("lv2", this.lv2);
				json.Add("ihsn3", this.ihsn3);
				json.Add("lv3", this.lv3);
				json.Add("ihsn4", this.ihsn4);
				json.Add("lv4", this.lv4);
				json.Add("enemy_ihsn1", this.enemy_ihsn1);
				json.Add("enemy_lv1", this.enemy_lv1);
				json.Add("enemy_ihsn2", this.enemy_ihsn2);
				json.Add("enemy_lv2", this.enemy_lv2);
				json.Add("enemy_ihsn3", this.enemy_ihsn3);
				json.Add("enemy_lv3", this.enemy_lv3);
				json.Add("enemy_ihsn4", this.enemy_ihsn4);
				json.Add("enemy_lv4", this.enemy_lv4);
				json.Add("create_time", this.create_time);
				json.Add("arena_iagsn", this.arena_iagsn);
				json.Add("enemy_arena_iagsn", this.enemy_arena_iagsn);
			}
			catch
			{
				// Any exception while building drops the partial object and returns null, which
				// Store then passes on as its result.
				return null;
			}

			return json;
		}
		
		//--------------------------------------------------------------------++ IJsonClassMap
		public bool CopyFrom(object value)
		{
			// Entry point for callers holding an untyped value. Anything that is not a
			// LogArenaBattle, null included, returns false and leaves this record unchanged.
			if (value is LogArenaBattle)
				return this.CopyFrom((LogArenaBattle)value);
			return false;
		}

		public bool CopyFrom(LogArenaBattle value)
		{
			// Null returns false with nothing changed. Otherwise every field is overwritten, zeros
			// and nulls included, so this is a full replacement, unlike Load, which leaves
			// unmatched fields alone.
			if (value == null)
				return false;
		
			this.ahsn = value.ahsn;
			this.usn = value.usn;
			this.nick = value.nick;
			this.enemy_usn = value.enemy_usn;
			this.enemy_nick = value.enemy_nick;
			this.season = value.season;
			this.score = value.score;
			this.d_score = value.d_score;
			this.ihsn1 = value.ihsn1;
			this.lv1 = value.lv1;
			this.ihsn2 = value.ihsn2;
			this.lv2 = value.lv2;
			this.ihsn3 = value.ihsn3;
			this.lv3 = value.lv3;
			this.ihsn4 = value.ihsn4;
			this.lv4 = value.lv4;
			this.enemy_ihsn1 = value.enemy_ihsn1;
			this.enemy_lv1 = value.enemy_lv1;
			this.enemy_ihsn2 = value.enemy_ihsn2;
			this.enemy_lv2 = value.enemy_lv2;
			this.enemy_ihsn3 = value.enemy_ihsn3;
			this.enemy_lv3 = value.enemy_lv3;
			this.enemy_ihsn4 = value.enemy_ihsn4;
			this.enemy_lv4 = value.enemy_lv4;
			this.create_time = value.create_time;
			this.arena_iagsn = value.arena_iagsn;
			this.enemy_arena_iagsn = value.enemy_arena_iagsn;
			return true;
		}
	}
}
