/*
 * Holds one end-of-mission battle log record as public fields and converts it between JSON and
 * objects. Parse builds a record and Load fills it by matching JSON property names to fields.
 * Store and ToJObject write every field back out, and CopyFrom overwrites every field from another
 * record. Static Get_ helpers read a field from a possibly null record, returning 0 or false
 * instead of throwing. GetPK1 exposes sn as the record key, and the two bool fields are written as
 * "Y" or "N" text rather than JSON booleans.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Log
{
	/// <summary>
	/// Every field is handled by name in the full constructor, Clear, Load, ToJObject and CopyFrom.
	/// A field added to only some of these is dropped on a round trip or copy.
	/// </summary>
	[System.Serializable]
	public class LogEndMissionBattle : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "LogEndMissionBattle";

		/// <summary>
		/// Record key returned by GetPK1.
		/// </summary>
		public int sn;
		public int userSN;
		public int infoMissionAreaSN;
		public int character1SN;
		public int character2SN;
		public int character3SN;
		public int friendCharacterSN;
		public bool clear;
		public bool complete;
		public int playCount;
		/// <summary>
		/// These From/To fields are independent ints. Nothing here computes or checks a difference
		/// between a From and its To, and the same holds for the three character experience pairs
		/// below.
		/// </summary>
		public int goldFrom;
		public int goldTo;
		public int character1ExpFrom;
		public int character1ExpTo;
		public int character2ExpFrom;
		public int character2ExpTo;
		public int character3ExpFrom;
		public int character3ExpTo;

		private static Dictionary<string, int> _g_stringLength = null;

		#region Constructor
		/// <summary>
		/// Leaves every int at 0 and both flags false, the state Parse loads into.
		/// </summary>
		public LogEndMissionBattle()
		{
			this.Clear();
		}

		/// <summary>
		/// Copies each argument to the same-named field without checks. A swapped pair among the
		/// many int parameters still compiles.
		/// </summary>
		public LogEndMissionBattle(
			int sn,
			int userSN,
			int infoMissionAreaSN,
			int character1SN,
			int character2SN,
			int character3SN,
			int friendCharacterSN,
			bool clear,
			bool complete,
			int playCount,
			int goldFrom,
			int goldTo,
			int character1ExpFrom,
			int character1ExpTo,
			int character2ExpFrom,
			int character2ExpTo,
			int character3ExpFrom,
			int character3ExpTo
			)
		{
			this.sn = sn;
			this.userSN = userSN;
			this.infoMissionAreaSN = infoMissionAreaSN;
			this.character1SN = character1SN;
			this.character2SN = character2SN;
			this.character3SN = character3SN;
			this.friendCharacterSN = friendCharacterSN;
			this.clear = clear;
			this.complete = complete;
			this.playCount = playCount;
			this.goldFrom = goldFrom;
			this.goldTo = goldTo;
			this.character1ExpFrom = character1ExpFrom;
			this.character1ExpTo = character1ExpTo;
			this.character2ExpFrom = character2ExpFrom;
			this.character2ExpTo = character2ExpTo;
			this.character3ExpFrom = character3ExpFrom;
			this.character3ExpTo = character3ExpTo;
		}
		#endregion

	#region Extensions - Get 함수
		/// <summary>
		/// LogEndMissionBattle에 대한 ClassName을 반환합니다.
		/// </summary>
		public string GetClassName()
		{
			return LogEndMissionBattle.ClassName;
		}

		public static int Get_sn(LogEndMissionBattle value)
		{
			// Each static Get_ helper gives 0 for a null record, or false for the two bool fields,
			// so callers can skip their own null check.
			return null != value ? value.sn : 0;
		}

		public static int Get_userSN(LogEndMissionBattle value)
		{
			return null != value ? value.userSN : 0;
		}

		public static int Get_infoMissionAreaSN(LogEndMissionBattle value)
		{
			return null != value ? value.infoMissionAreaSN : 0;
		}

		public static int Get_character1SN(LogEndMissionBattle value)
		{
			return null != value ? value.character1SN : 0;
		}

		public static int Get_character2SN(LogEndMissionBattle value)
		{
			return null != value ? value.character2SN : 0;
		}

		public static int Get_character3SN(LogEndMissionBattle value)
		{
			return null != value ? value.character3SN : 0;
		}

		public static int Get_friendCharacterSN(LogEndMissionBattle value)
		{
			return null != value ? value.friendCharacterSN : 0;
		}

		public static bool Get_clear(LogEndMissionBattle value)
		{
			// A false result cannot tell a missing record from one whose clear flag is false.
			return null != value ? value.clear : false;
		}

		public static bool Get_complete(LogEndMissionBattle value)
		{
			return null != value ? value.complete : false;
		}

		public static int Get_playCount(LogEndMissionBattle value)
		{
			return null != value ? value.playCount : 0;
		}

		public static int Get_goldFrom(LogEndMissionBattle value)
		{
			return null != value ? value.goldFrom : 0;
		}

		public static int Get_goldTo(LogEndMissionBattle value)
		{
			return null != value ? value.goldTo : 0;
		}

		public static int Get_character1ExpFrom(LogEndMissionBattle value)
		{
			return null != value ? value.character1ExpFrom : 0;
		}

		public static int Get_character1ExpTo(LogEndMissionBattle value)
		{
			return null != value ? value.character1ExpTo : 0;
		}

		public static int Get_character2ExpFrom(LogEndMissionBattle value)
		{
			return null != value ? value.character2ExpFrom : 0;
		}

		public static int Get_character2ExpTo(LogEndMissionBattle value)
		{
			return null != value ? value.character2ExpTo : 0;
		}

		public static int Get_character3ExpFrom(LogEndMissionBattle value)
		{
			return null != value ? value.character3ExpFrom : 0;
		}

		public static int Get_character3ExpTo(LogEndMissionBattle value)
		{
			return null != value ? value.character3ExpTo : 0;
		}

		/// <summary>
		/// Returns null only for null, empty or the literal text "null". Any other text gives a
		/// record, even when Load fails, in which case all fields stay at Clear's defaults, sn 0,
		/// after warnings are logged.
		/// </summary>
		public static LogEndMissionBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			LogEndMissionBattle value = new LogEndMissionBattle();
			value.Load(jsonText);
			return value;
		}

		/// <summary>
		/// A null object gives null; otherwise unmatched fields stay at Clear's defaults.
		/// </summary>
		public static LogEndMissionBattle Parse(JObject json)
		{
			if (null == json)
				return null;

			LogEndMissionBattle value = new LogEndMissionBattle();
			value.Load(json);
			return value;
		}			
		#endregion

		/// <summary>
		/// Resets every field to 0 or false. Load never calls it, so fields absent from new JSON
		/// keep old values unless this runs first.
		/// </summary>
		public void Clear()
		{
			this.sn = 0;
			this.userSN = 0;
			this.infoMissionAreaSN = 0;
			this.character1SN = 0;
			this.character2SN = 0;
			this.character3SN = 0;
			this.friendCharacterSN = 0;
			this.clear = false;
			this.complete = false;
			this.playCount = 0;
			this.goldFrom = 0;
			this.goldTo = 0;
			this.character1ExpFrom = 0;
			this.character1ExpTo = 0;
			this.character2ExpFrom = 0;
			this.character2ExpTo = 0;
			this.character3ExpFrom = 0;
			this.character3ExpTo = 0;
		}
			
		public int GetPK1()
		{
			return this.sn;
		}

		/// <summary>
		/// Malformed text, or JSON whose top level is not an object, makes JObject.Parse throw. The
		/// warning is logged, and the null json then makes the overload below log again and return
		/// false.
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
		/// Assigns only properties whose names match exactly, case included, and ignores the rest.
		/// Fields without a property keep their values: a record with playCount 3 loading
		/// {"goldTo":200} keeps playCount 3. Returns true for any non-null object.
		/// </summary>
		public bool Load(JObject json)
		{
			if (null == json)
			{
				Debug.LogWarning("LogEndMissionBattle.Load : Cannot load JObject(null)!");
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
					case "sn":
						this.sn = JsonClassUtil.ToInteger(value);
						break;

					case "userSN":
						this.userSN = JsonClassUtil.ToInteger(value);
						break;

					case "infoMissionAreaSN":
						this.infoMissionAreaSN = JsonClassUtil.ToInteger(value);
						break;

					case "character1SN":
						this.character1SN = JsonClassUtil.ToInteger(value);
						break;

					case "character2SN":
						this.character2SN = JsonClassUtil.ToInteger(value);
						break;

					case "character3SN":
						this.character3SN = JsonClassUtil.ToInteger(value);
						break;

					case "friendCharacterSN":
						this.friendCharacterSN = JsonClassUtil.ToInteger(value);
						break;

					case "clear":
						// JsonClassUtil.ToBoolean decodes this value. For these flags to survive a
						// round trip, it has to accept the "Y" or "N" text that ToJObject writes.
						this.clear = JsonClassUtil.ToBoolean(value);
						break;

					case "complete":
						this.complete = JsonClassUtil.ToBoolean(value);
						break;

					case "playCount":
						this.playCount = JsonClassUtil.ToInteger(value);
						break;

					case "goldFrom":
						this.goldFrom = JsonClassUtil.ToInteger(value);
						break;

					case "goldTo":
						this.goldTo = JsonClassUtil.ToInteger(value);
						break;

					case "character1ExpFrom":
						this.character1ExpFrom = JsonClassUtil.ToInteger(value);
						break;

					case "character1ExpTo":
						this.character1ExpTo = JsonClassUtil.ToInteger(value);
						break;

					case "character2ExpFrom":
						this.character2ExpFrom = JsonClassUtil.ToInteger(value);
						break;

					case "character2ExpTo":
						this.character2ExpTo = JsonClassUtil.ToInteger(value);
						break;

					case "character3ExpFrom":
						this.character3ExpFrom = JsonClassUtil.ToInteger(value);
						break;

					case "character3ExpTo":
						this.character3ExpTo = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return this.Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonString = null;

			// A failed ToJObject gives null here, and that null is returned instead of a string.
			JObject json = this.ToJObject();
			if (null != json)
			{
				jsonString = json.ToString(formatting);
			}

			return jsonString;
		}

		/// <summary>
		/// Writes every field under the same name Load matches. Ints go out as numbers and the two
		/// flags as text.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();

				json.Add("sn", this.sn);
				json.Add("userSN", this.userSN);
				json.Add("infoMissionAreaSN", this.infoMissionAreaSN);
				json.Add("character1SN", this.character1SN);
				json.Add("character2SN", this.character2SN);
				json.Add("character3SN", this.character3SN);
				json.Add("friendCharacterSN", this.friendCharacterSN);
				// True becomes "Y" and false "N", so the output holds {"clear":"Y"} rather than a
				// JSON true.
				json.Add("clear", this.clear ? "Y" : "N");
				json.Add("complete", this.complete ? "Y" : "N");
				json.Add("playCount", this.playCount);
				json.Add("goldFrom", this.goldFrom);
				json.Add("goldTo", this.goldTo);
				json.Add("character1ExpFrom", this.character1ExpFrom);
				json.Add("character1ExpTo", this.character1ExpTo);
				json.Add("character2ExpFrom", this.character2ExpFrom);
				json.Add("character2ExpTo", this.character2ExpTo);
				json.Add("character3ExpFrom", this.character3ExpFrom);
				json.Add("character3ExpTo", this.character3ExpTo);
			}
			catch
			{
				// Any exception during building discards the partial object and returns null.
				return null;
			}

			return json;
		}
		
		//--------------------------------------------------------------------++ IJsonClassMap
		public bool CopyFrom(object value)
		{
			// Anything that is not a LogEndMissionBattle, null included, returns false and changes
			// nothing.
			if (value is LogEndMissionBattle)
				return this.CopyFrom((LogEndMissionBattle)value);
			return false;
		}

		public bool CopyFrom(LogEndMissionBattle value)
		{
			// Null returns false. Otherwise every field is overwritten, defaults included, so this
			// is a full replacement rather than the partial update Load performs.
			if (value == null)
				return false;
		
			this.sn = value.sn;
			this.userSN = value.userSN;
			this.infoMissionAreaSN = value.infoMissionAreaSN;
			this.character1SN = value.character1SN;
			this.character2SN = value.character2SN;
			this.character3SN = value.character3SN;
			this.friendCharacterSN = value.friendCharacterSN;
			this.clear = value.clear;
			this.complete = value.complete;
			this.playCount = value.playCount;
			this.goldFrom = value.goldFrom;
			this.goldTo = value.goldTo;
			this.character1ExpFrom = value.character1ExpFrom;
			this.character1ExpTo = value.character1ExpTo;
			this.character2ExpFrom = value.character2ExpFrom;
			this.character2ExpTo = value.character2ExpTo;
			this.character3ExpFrom = value.character3ExpFrom;
			this.character3ExpTo = value.character3ExpTo;
			return true;
		}
	}
}
