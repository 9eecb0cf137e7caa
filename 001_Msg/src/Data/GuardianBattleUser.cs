/*
 * Holds one guardian battle user record and converts it to and from JSON objects whose keys are
 * the field names. Parse creates a cleared instance and passes the input to Load, which assigns
 * only the recognised keys that are present. ToJObject and Store write all twelve fields back out,
 * and CopyFrom copies them from another instance. Static Get_ helpers return a field, or 0 or null
 * for a null record. GuardianBattleUserMap keys records by sn.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
	/// <summary>
	/// Derives from NullCheck, whose bool conversion GuardianBattleUserMap relies on when it tests
	/// parsed instances.
	/// </summary>
	[Serializable]
	public class GuardianBattleUser : NullCheck, IJsonClass, IJsonClassMapValue
	{
		// 수호신 배틀 유저 / class data
		public const string ClassName = "GuardianBattleUser"; // 수호신 배틀 유저, 

		// Properties of Data.GuardianBattleUser
		public int sn; // serial number / sn 
		public int usn; // [USN] 사용자 일련번호 / sn_user 
		public int atkVal; // [ATKVAL] 공격력 수치 / atk_val 
		public int guildSN; // [GSN] 길드 일련번호 / sn_guild 
		public int enemyGuild; // [ENEMYGUILD] 상대 길드 일련번호 / enemy_guild 
		public int battleCnt; // [BATTLECNT] 시도 횟수 / battle_cnt 
		public int inning; // [INNING] 회차 / inning 
		public string date; // [DATE] 배틀 날짜 / date 
		/// <summary>
		/// Load reads this field with JsonClassUtil.ToInteger, not through the ToTimestamp
		/// converter that GuardianBattleReward uses for rewardTime.
		/// </summary>
		public int lastTime; // [LASTTIME] 마지막 시도 시간 / last_time 
		public int rewardGold; // [REWARDGOLD] 획득Gold / reward_gold 
		public int rewardGC; // [REWARDGC] 획득GC / reward_gc 
		public string result; // [RESULT] 시도 결과 / result

		/// <summary>
		/// Starts cleared, so every field is 0 or null until it is loaded or assigned.
		/// </summary>
		public GuardianBattleUser()
		{
			this.Clear();
		}

		public GuardianBattleUser(int sn, int usn, int atkVal, int guildSN, int enemyGuild, int battleCnt, int inning, string date, int lastTime, int rewardGold, int rewardGC, string result)
		{
			this.sn = sn;
			this.usn = usn;
			this.atkVal = atkVal;
			this.guildSN = guildSN;
			this.enemyGuild = enemyGuild;
			this.battleCnt = battleCnt;
			this.inning = inning;
			this.date = date;
			this.lastTime = lastTime;
			this.rewardGold = rewardGold;
			this.rewardGC = rewardGC;
			this.result = result;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each static Get_ helper below returns the field, or 0 for int fields and null for string
		/// fields when the record is null.
		/// </summary>
		public static int Get_sn(GuardianBattleUser value)
		{
			if (value != null) {
				return value.sn;
			}
			return 0;
		}

		public static int Get_usn(GuardianBattleUser value)
		{
			if (value != null) {
				return value.usn;
			}
			return 0;
		}

		public static int Get_atkVal(GuardianBattleUser value)
		{
			if (value != null) {
				return value.atkVal;
			}
			return 0;
		}

		public static int Get_guildSN(GuardianBattleUser value)
		{
			if (value != null) {
				return value.guildSN;
			}
			return 0;
		}

		public static int Get_enemyGuild(GuardianBattleUser value)
		{
			if (value != null) {
				return value.enemyGuild;
			}
			return 0;
		}

		public static int Get_battleCnt(GuardianBattleUser value)
		{
			if (value != null) {
				return value.battleCnt;
			}
			return 0;
		}

		public static int Get_inning(GuardianBattleUser value)
		{
			if (value != null) {
				return value.inning;
			}
			return 0;
		}

		public static string Get_date(GuardianBattleUser value)
		{
			if (value != null) {
				return value.date;
			}
			return null;
		}

		public static int Get_lastTime(GuardianBattleUser value)
		{
			if (value != null) {
				return value.lastTime;
			}
			return 0;
		}

		public static int Get_rewardGold(GuardianBattleUser value)
		{
			if (value != null) {
				return value.rewardGold;
			}
			return 0;
		}

		public static int Get_rewardGC(GuardianBattleUser value)
		{
			if (value != null) {
				return value.rewardGC;
			}
			return 0;
		}

		public static string Get_result(GuardianBattleUser value)
		{
			if (value != null) {
				return value.result;
			}
			return null;
		}

		/// <summary>
		/// Returns null only for null, empty or "null" text. Otherwise it returns a new instance
		/// even if the text fails to parse, because the result of Load is ignored.
		/// </summary>
		public static GuardianBattleUser Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			GuardianBattleUser dataObj = new GuardianBattleUser();
			dataObj.Load(jsonText);
			return dataObj;
		}

		public static GuardianBattleUser Parse(JObject json)
		{
			if (json == null) {
				return null;
			}
			GuardianBattleUser dataObj = new GuardianBattleUser();
			dataObj.Load(json);
			return dataObj;
		}

		public void Clear()
		{
			this.sn = 0;
			this.usn = 0;
			this.atkVal = 0;
			this.guildSN = 0;
			this.enemyGuild = 0;
			this.battleCnt = 0;
			this.inning = 0;
			this.date = null;
			this.lastTime = 0;
			this.rewardGold = 0;
			this.rewardGC = 0;
			this.result = null;
		}

		/// <summary>
		/// Returns sn as the record's single primary-key value.
		/// </summary>
		public int GetPK1()
		{
			return this.sn;
		}

		/// <summary>
		/// A parse exception is logged as a warning and leaves json null, so Load(JObject) then
		/// logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception ex) {
				Debug.LogWarning(ex.ToString());
			}
			return this.Load(json);
		}

		/// <summary>
		/// Fields whose keys are absent keep their current values, and unknown keys are ignored.
		/// For example, loading {"battleCnt":3} onto a record with inning 4 yields battleCnt 3 and
		/// inning 4. Any non-null object returns true.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning("GuardianBattleUser.Load : Cannot load JObject(null)!");
				return false;
			}
			for (JToken jt = json.First; jt != null; jt = jt.Next) {
				if (!(jt is JProperty)) {
					continue;
				}
				var jp = jt as JProperty;
				var key = jp.Name;
				var token = jp.Value;
				switch (key) {
				case "sn":
					sn = JsonClassUtil.ToInteger(token);
					break;
				case "usn":
					usn = JsonClassUtil.ToInteger(token);
					break;
				case "atkVal":
					atkVal = JsonClassUtil.ToInteger(token);
					break;
				case "guildSN":
					guildSN = JsonClassUtil.ToInteger(token);
					break;
				case "enemyGuild":
					enemyGuild = JsonClassUtil.ToInteger(token);
					break;
				case "battleCnt":
					battleCnt = JsonClassUtil.ToInteger(token);
					break;
				case "inning":
					inning = JsonClassUtil.ToInteger(token);
					break;
				case "date":
					date = JsonClassUtil.ToString(token);
					break;
				case "lastTime":
					lastTime = JsonClassUtil.ToInteger(token);
					break;
				case "rewardGold":
					rewardGold = JsonClassUtil.ToInteger(token);
					break;
				case "rewardGC":
					rewardGC = JsonClassUtil.ToInteger(token);
					break;
				case "result":
					result = JsonClassUtil.ToString(token);
					break;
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
			string jsonText = null;
			var json = this.ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		/// <summary>
		/// Writes the fields in declaration order under the key names Load reads. If any exception
		/// occurs, the partial object is dropped and null is returned, which Store then passes on
		/// as null text.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				json.Add("sn", sn);
				json.Add("usn", usn);
				json.Add("atkVal", atkVal);
				json.Add("guildSN", guildSN);
				json.Add("enemyGuild", enemyGuild);
				json.Add("battleCnt", battleCnt);
				json.Add("inning", inning);
				json.Add("date", date);
				json.Add("lastTime", lastTime);
				json.Add("rewardGold", rewardGold);
				json.Add("rewardGC", rewardGC);
				json.Add("result", result);
			}
			catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// Returns false for null or a different type, otherwise defers to the typed overload.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is GuardianBattleUser) {
				return this.CopyFrom((GuardianBattleUser)value);
			}
			return false;
		}

		/// <summary>
		/// Copies all twelve fields, key included, and returns false without changes for a null
		/// source.
		/// </summary>
		public bool CopyFrom(GuardianBattleUser value)
		{
			if (value == null) {
				return false;
			}
			this.sn = value.sn;
			this.usn = value.usn;
			this.atkVal = value.atkVal;
			this.guildSN = value.guildSN;
			this.enemyGuild = value.enemyGuild;
			this.battleCnt = value.battleCnt;
			this.inning = value.inning;
			this.date = value.date;
			this.lastTime = value.lastTime;
			this.rewardGold = value.rewardGold;
			this.rewardGC = value.rewardGC;
			this.result = value.result;
			return true;
		}
	}
}
