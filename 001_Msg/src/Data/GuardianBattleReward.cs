/*
 * Holds one guardian battle reward record and converts it to and from Newtonsoft JSON objects
 * whose keys are the field names. Parse creates a cleared instance and passes the text or JObject
 * to Load, which walks the properties and assigns only the fields whose keys it recognises.
 * ToJObject and Store go the other way, and CopyFrom copies every field from another instance. The
 * static Get_ helpers read one field and fall back to 0 or null for a null record.
 * GuardianBattleRewardMap keys records by sn.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
	/// <summary>
	/// Derives from NullCheck, and the map classes test parsed instances in an if condition through
	/// a bool conversion that comes from that base.
	/// </summary>
	[Serializable]
	public class GuardianBattleReward : NullCheck, IJsonClass, IJsonClassMapValue
	{
		// 수호신 보상 정보 / class data
		public const string ClassName = "GuardianBattleReward"; // 수호신 보상 정보, 

		// Properties of Data.GuardianBattleReward
		public int sn; // serial number / sn 
		public int usn; // [USN] 사용자 일련번호 / sn_user 
		public string userID; // [UID] 사용자 아이디 / user_id 
		public int guildSN; // [GSN] 길드 일련번호 / sn_guild 
		public string battleDate; // [BATTLEDATE] 수호신 배틀 출전 날짜 / battle_date 
		public int inning; // [INNING] 회차 / inning 
		public int atkVal; // [ATKVAL] 공격력 수치 / atk_val 
		public int ranking; // [RANKING] 순위 / ranking 
		public int rewardGold; // [REWARD GOLD] 지급 골드 / reward_gold 
		public int rewardGC; // [REWARD GC] 지급 GC / reward_gc 
		/// <summary>
		/// The three card slots and the three material slots are numbered 1 to 3 in parallel, and
		/// each rewardSN pairs with the rewardValue of the same number. JSON keys use these
		/// camelCase field names, not the snake_case names in the trailing comments.
		/// </summary>
		public int rewardCardSN1; // [REWARD CARD SN1] 지급 카드 ID(SN) 순위1 / reward_card_sn_1 
		public int rewardCardSN2; // [REWARD CARD SN2] 지급 카드 ID(SN) 순위2 / reward_card_sn_2 
		public int rewardCardSN3; // [REWARD CARD SN3] 지급 카드 ID(SN) 순위3 / reward_card_sn_3 
		public int rewardSN1; // [REWARD SN1] 지급 재료 ID(SN) 순위1 / reward_sn_1 
		public int rewardValue1; // [REWARD VALUE1] 지급 재료 수량 순위1 / reward_value_1 
		public int rewardSN2; // [REWARD SN2] 지급 재료 ID(SN) 순위2 / reward_sn_2 
		public int rewardValue2; // [REWARD VALUE2] 지급 재료 수량 순위2 / reward_value_2 
		public int rewardSN3; // [REWARD SN3] 지급 재료 ID(SN) 순위3 / reward_sn_3 
		public int rewardValue3; // [REWARD VALUE3] 지급 재료 수량 순위3 / reward_value_3 
		/// <summary>
		/// Load reads this field through JsonClassUtil.ToTimestamp, unlike every other int field
		/// here, while ToJObject writes the stored int back as it is.
		/// </summary>
		public int rewardTime; // [REWARD TIME] 보수 접수 시간 / reward_time

		/// <summary>
		/// Starts from the cleared state, so every field holds 0 or null until Load or direct
		/// assignment sets it.
		/// </summary>
		public GuardianBattleReward()
		{
			this.Clear();
		}

		/// <summary>
		/// Assigns each argument to the field of the same name, in field declaration order, with no
		/// checks on the values.
		/// </summary>
		public GuardianBattleReward(int sn, int usn, string userID, int guildSN, string battleDate, int inning, int atkVal, int ranking, int rewardGold, int rewardGC, int rewardCardSN1, int rewardCardSN2, int rewardCardSN3, int rewardSN1, int rewardValue1, int rewardSN2, int rewardValue2, int rewardSN3, int rewardValue3, int rewardTime)
		{
			this.sn = sn;
			this.usn = usn;
			this.userID = userID;
			this.guildSN = guildSN;
			this.battleDate = battleDate;
			this.inning = inning;
			this.atkVal = atkVal;
			this.ranking = ranking;
			this.rewardGold = rewardGold;
			this.rewardGC = rewardGC;
			this.rewardCardSN1 = rewardCardSN1;
			this.rewardCardSN2 = rewardCardSN2;
			this.rewardCardSN3 = rewardCardSN3;
			this.rewardSN1 = rewardSN1;
			this.rewardValue1 = rewardValue1;
			this.rewardSN2 = rewardSN2;
			this.rewardValue2 = rewardValue2;
			this.rewardSN3 = rewardSN3;
			this.rewardValue3 = rewardValue3;
			this.rewardTime = rewardTime;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each static Get_ helper below returns the named field, or the default when the record is
		/// null: 0 for int fields and null for string fields. Callers can therefore read straight
		/// from a lookup that found nothing.
		/// </summary>
		public static int Get_sn(GuardianBattleReward value)
		{
			if (value != null) {
				return value.sn;
			}
			return 0;
		}

		public static int Get_usn(GuardianBattleReward value)
		{
			if (value != null) {
				return value.usn;
			}
			return 0;
		}

		public static string Get_userID(GuardianBattleReward value)
		{
			if (value != null) {
				return value.userID;
			}
			return null;
		}

		public static int Get_guildSN(GuardianBattleReward value)
		{
			if (value != null) {
				return value.guildSN;
			}
			return 0;
		}

		public static string Get_battleDate(GuardianBattleReward value)
		{
			if (value != null) {
				return value.battleDate;
			}
			return null;
		}

		public static int Get_inning(GuardianBattleReward value)
		{
			if (value != null) {
				return value.inning;
			}
			return 0;
		}

		public static int Get_atkVal(GuardianBattleReward value)
		{
			if (value != null) {
				return value.atkVal;
			}
			return 0;
		}

		public static int Get_ranking(GuardianBattleReward value)
		{
			if (value != null) {
				return value.ranking;
			}
			return 0;
		}

		public static int Get_rewardGold(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardGold;
			}
			return 0;
		}

		public static int Get_rewardGC(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardGC;
			}
			return 0;
		}

		public static int Get_rewardCardSN1(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardCardSN1;
			}
			return 0;
		}

		public static int Get_rewardCardSN2(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardCardSN2;
			}
			return 0;
		}

		public static int Get_rewardCardSN3(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardCardSN3;
			}
			return 0;
		}

		public static int Get_rewardSN1(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardSN1;
			}
			return 0;
		}

		public static int Get_rewardValue1(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardValue1;
			}
			return 0;
		}

		public static int Get_rewardSN2(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardSN2;
			}
			return 0;
		}

		public static int Get_rewardValue2(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardValue2;
			}
			return 0;
		}

		public static int Get_rewardSN3(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardSN3;
			}
			return 0;
		}

		public static int Get_rewardValue3(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardValue3;
			}
			return 0;
		}

		public static int Get_rewardTime(GuardianBattleReward value)
		{
			if (value != null) {
				return value.rewardTime;
			}
			return 0;
		}

		/// <summary>
		/// Returns null for null, empty or the literal text "null". Any other input produces a new
		/// instance, because the result of Load is not checked. Text that fails to parse therefore
		/// yields a record with every field cleared rather than null.
		/// </summary>
		public static GuardianBattleReward Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			GuardianBattleReward dataObj = new GuardianBattleReward();
			dataObj.Load(jsonText);
			return dataObj;
		}

		/// <summary>
		/// A null JObject gives null. Any other JObject gives a new record filled from the
		/// properties it contains, with absent fields left at 0 or null.
		/// </summary>
		public static GuardianBattleReward Parse(JObject json)
		{
			if (json == null) {
				return null;
			}
			GuardianBattleReward dataObj = new GuardianBattleReward();
			dataObj.Load(json);
			return dataObj;
		}

		public void Clear()
		{
			this.sn = 0;
			this.usn = 0;
			this.userID = null;
			this.guildSN = 0;
			this.battleDate = null;
			this.inning = 0;
			this.atkVal = 0;
			this.ranking = 0;
			this.rewardGold = 0;
			this.rewardGC = 0;
			this.rewardCardSN1 = 0;
			this.rewardCardSN2 = 0;
			this.rewardCardSN3 = 0;
			this.rewardSN1 = 0;
			this.rewardValue1 = 0;
			this.rewardSN2 = 0;
			this.rewardValue2 = 0;
			this.rewardSN3 = 0;
			this.rewardValue3 = 0;
			this.rewardTime = 0;
		}

		/// <summary>
		/// Returns sn as the record's single primary-key value.
		/// </summary>
		public int GetPK1()
		{
			return this.sn;
		}

		/// <summary>
		/// For null, empty or "null" text, returns false without touching any field. A parse
		/// failure is only logged as a warning, so json stays null and the call falls through to
		/// Load(JObject), which logs again and returns false.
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
		/// Assigns only the properties present and skips unknown keys, so fields missing from the
		/// JSON keep whatever value this instance already held. For example, loading {"sn":5} onto
		/// a record with ranking 2 leaves ranking at 2; call Clear first for a fresh load. Returns
		/// true for any non-null object, even one with no recognised keys.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning("GuardianBattleReward.Load : Cannot load JObject(null)!");
				return false;
			}
			for (JToken jt = json.First; jt != null; jt = jt.Next) {
				// Guards the cast below by skipping any child token that is not a property.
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
				case "userID":
					userID = JsonClassUtil.ToString(token);
					break;
				case "guildSN":
					guildSN = JsonClassUtil.ToInteger(token);
					break;
				case "battleDate":
					battleDate = JsonClassUtil.ToString(token);
					break;
				case "inning":
					inning = JsonClassUtil.ToInteger(token);
					break;
				case "atkVal":
					atkVal = JsonClassUtil.ToInteger(token);
					break;
				case "ranking":
					ranking = JsonClassUtil.ToInteger(token);
					break;
				case "rewardGold":
					rewardGold = JsonClassUtil.ToInteger(token);
					break;
				case "rewardGC":
					rewardGC = JsonClassUtil.ToInteger(token);
					break;
				case "rewardCardSN1":
					rewardCardSN1 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardCardSN2":
					rewardCardSN2 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardCardSN3":
					rewardCardSN3 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardSN1":
					rewardSN1 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardValue1":
					rewardValue1 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardSN2":
					rewardSN2 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardValue2":
					rewardValue2 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardSN3":
					rewardSN3 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardValue3":
					rewardValue3 = JsonClassUtil.ToInteger(token);
					break;
				case "rewardTime":
					rewardTime = JsonClassUtil.ToTimestamp(token);
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Compact output with no indentation.
		/// </summary>
		public string Store()
		{
			return this.Store(Formatting.None);
		}

		/// <summary>
		/// Returns null when ToJObject fails, otherwise the JSON text in the requested formatting.
		/// </summary>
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
		/// Writes all twenty fields in declaration order under the same key names Load reads. Any
		/// exception while building discards the partial object, and the method returns null
		/// instead.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				json.Add("sn", sn);
				json.Add("usn", usn);
				json.Add("userID", userID);
				json.Add("guildSN", guildSN);
				json.Add("battleDate", battleDate);
				json.Add("inning", inning);
				json.Add("atkVal", atkVal);
				json.Add("ranking", ranking);
				json.Add("rewardGold", rewardGold);
				json.Add("rewardGC", rewardGC);
				json.Add("rewardCardSN1", rewardCardSN1);
				json.Add("rewardCardSN2", rewardCardSN2);
				json.Add("rewardCardSN3", rewardCardSN3);
				json.Add("rewardSN1", rewardSN1);
				json.Add("rewardValue1", rewardValue1);
				json.Add("rewardSN2", rewardSN2);
				json.Add("rewardValue2", rewardValue2);
				json.Add("rewardSN3", rewardSN3);
				json.Add("rewardValue3", rewardValue3);
				json.Add("rewardTime", rewardTime);
			}
			catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// Returns false for null or any other type, otherwise delegates to the typed overload.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is GuardianBattleReward) {
				return this.CopyFrom((GuardianBattleReward)value);
			}
			return false;
		}

		/// <summary>
		/// Overwrites every field, including sn, so the target also takes the source's key. Returns
		/// false and leaves this instance untouched when the source is null.
		/// </summary>
		public bool CopyFrom(GuardianBattleReward value)
		{
			if (value == null) {
				return false;
			}
			this.sn = value.sn;
			this.usn = value.usn;
			this.userID = value.userID;
			this.guildSN = value.guildSN;
			this.battleDate = value.battleDate;
			this.inning = value.inning;
			this.atkVal = value.atkVal;
			this.ranking = value.ranking;
			this.rewardGold = value.rewardGold;
			this.rewardGC = value.rewardGC;
			this.rewardCardSN1 = value.rewardCardSN1;
			this.rewardCardSN2 = value.rewardCardSN2;
			this.rewardCardSN3 = value.rewardCardSN3;
			this.rewardSN1 = value.rewardSN1;
			this.rewardValue1 = value.rewardValue1;
			this.rewardSN2 = value.rewardSN2;
			this.rewardValue2 = value.rewardValue2;
			this.rewardSN3 = value.rewardSN3;
			this.rewardValue3 = value.rewardValue3;
			this.rewardTime = value.rewardTime;
			return true;
		}
	}
}
