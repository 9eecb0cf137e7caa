/*
 * Holds one guardian-battle configuration record of 25 fields keyed by guardianStepSN. The fields
 * are twelve integer settings, five float battleGCRank values, and four numbered pairs of an
 * integer comboAtkBonusNMember and a float comboAtkBonusNRatio. Load fills the fields from a JSON
 * object by property name, reading integers with JsonClassUtil.ToInteger and floats with
 * JsonClassUtil.ToFloat. ToJObject and Store write the fields back under the same names, and
 * CopyFrom copies all of them from another instance. Static Get_ methods read a single field from
 * a record that may be null.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoGuardianBattle : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuardianBattle";

		/// <summary>
		/// This is the primary key for the record, and GetPK1 returns it.
		/// </summary>
		public int guardianStepSN;
		public int battleCost;
		public int matchingFailReward;
		public int battleTimeLimit;
		public int battleGC;
		public int rewardEXP;
		public int rewardGold;
		public int rewardGC;
		public int winRewardEXP;
		public int winRewardGold;
		public int losePenaltyEXP;
		public int loseRewardGold;
		/// <summary>
		/// These five float values, numbered 1 to 5, are loaded with ToFloat and written back as
		/// JSON numbers.
		/// </summary>
		public float battleGCRank1;
		public float battleGCRank2;
		public float battleGCRank3;
		public float battleGCRank4;
		public float battleGCRank5;
		/// <summary>
		/// There are four numbered pairs, each an integer Member field followed by its float Ratio
		/// field. Every method in this class handles the fields one by one; nothing here ties a
		/// Member to its Ratio.
		/// </summary>
		public int comboAtkBonus1Member;
		public float comboAtkBonus1Ratio;
		public int comboAtkBonus2Member;
		public float comboAtkBonus2Ratio;
		public int comboAtkBonus3Member;
		public float comboAtkBonus3Ratio;
		public int comboAtkBonus4Member;
		public float comboAtkBonus4Ratio;

		public InfoGuardianBattle()
		{
			// Starts every field at zero through Clear, the same values a fresh object would
			// already hold.
			this.Clear();
		}

		/// <summary>
		/// Parameters follow field declaration order. Argument order matters: many neighbouring
		/// parameters share the int or float type, so a swapped pair would compile without error.
		/// </summary>
		public InfoGuardianBattle( int guardianStepSN, int battleCost, int matchingFailReward, int battleTimeLimit, int battleGC, int rewardEXP, int rewardGold, int rewardGC, int winRewardEXP, int winRewardGold, int losePenaltyEXP, int loseRewardGold, float battleGCRank1, float battleGCRank2, float battleGCRank3, float battleGCRank4, float battleGCRank5, int comboAtkBonus1Member, float comboAtkBonus1Ratio, int comboAtkBonus2Member, float comboAtkBonus2Ratio, int comboAtkBonus3Member, float comboAtkBonus3Ratio, int comboAtkBonus4Member, float comboAtkBonus4Ratio )
		{
			this.guardianStepSN = guardianStepSN;
			this.battleCost = battleCost;
			this.matchingFailReward = matchingFailReward;
			this.battleTimeLimit = battleTimeLimit;
			this.battleGC = battleGC;
			this.rewardEXP = rewardEXP;
			this.rewardGold = rewardGold;
			this.rewardGC = rewardGC;
			this.winRewardEXP = winRewardEXP;
			this.winRewardGold = winRewardGold;
			this.losePenaltyEXP = losePenaltyEXP;
			this.loseRewardGold = loseRewardGold;
			this.battleGCRank1 = battleGCRank1;
			this.battleGCRank2 = battleGCRank2;
			this.battleGCRank3 = battleGCRank3;
			this.battleGCRank4 = battleGCRank4;
			this.battleGCRank5 = battleGCRank5;
			this.comboAtkBonus1Member = comboAtkBonus1Member;
			this.comboAtkBonus1Ratio = comboAtkBonus1Ratio;
			this.comboAtkBonus2Member = comboAtkBonus2Member;
			this.comboAtkBonus2Ratio = comboAtkBonus2Ratio;
			this.comboAtkBonus3Member = comboAtkBonus3Member;
			this.comboAtkBonus3Ratio = comboAtkBonus3Ratio;
			this.comboAtkBonus4Member = comboAtkBonus4Member;
			this.comboAtkBonus4Ratio = comboAtkBonus4Ratio;
		}

		public string GetClassName()
		{
			return ClassName;
		}
		
		/// <summary>
		/// Each static Get_ returns the field, or the type's default (0 or 0f) when the record is
		/// null. For example, Get_battleCost(null) is 0, which cannot be told apart from a record
		/// whose battleCost really is 0.
		/// </summary>
		public static int Get_guardianStepSN( InfoGuardianBattle value )
		{
			return value != null ? value.guardianStepSN : default(int);
		}

		public static int Get_battleCost( InfoGuardianBattle value )
		{
			return value != null ? value.battleCost : default(int);
		}

		public static int Get_matchingFailReward( InfoGuardianBattle value )
		{
			return value != null ? value.matchingFailReward : default(int);
		}

		public static int Get_battleTimeLimit( InfoGuardianBattle value )
		{
			return value != null ? value.battleTimeLimit : default(int);
		}

		public static int Get_battleGC( InfoGuardianBattle value )
		{
			return value != null ? value.battleGC : default(int);
		}

		public static int Get_rewardEXP( InfoGuardianBattle value )
		{
			return value != null ? value.rewardEXP : default(int);
		}

		public static int Get_rewardGold( InfoGuardianBattle value )
		{
			return value != null ? value.rewardGold : default(int);
		}

		public static int Get_rewardGC( InfoGuardianBattle value )
		{
			return value != null ? value.rewardGC : default(int);
		}

		public static int Get_winRewardEXP( InfoGuardianBattle value )
		{
			return value != null ? value.winRewardEXP : default(int);
		}

		public static int Get_winRewardGold( InfoGuardianBattle value )
		{
			return value != null ? value.winRewardGold : default(int);
		}

		public static int Get_losePenaltyEXP( InfoGuardianBattle value )
		{
			return value != null ? value.losePenaltyEXP : default(int);
		}

		public static int Get_loseRewardGold( InfoGuardianBattle value )
		{
			return value != null ? value.loseRewardGold : default(int);
		}

		/// <summary>
		/// The rank getters return floats and fall back to 0f, unlike the integer getters above.
		/// </summary>
		public static float Get_battleGCRank1( InfoGuardianBattle value )
		{
			return value != null ? value.battleGCRank1 : default(float);
		}

		public static float Get_battleGCRank2( InfoGuardianBattle value )
		{
			return value != null ? value.battleGCRank2 : default(float);
		}

		public static float Get_battleGCRank3( InfoGuardianBattle value )
		{
			return value != null ? value.battleGCRank3 : default(float);
		}

		public static float Get_battleGCRank4( InfoGuardianBattle value )
		{
			return value != null ? value.battleGCRank4 : default(float);
		}

		public static float Get_battleGCRank5( InfoGuardianBattle value )
		{
			return value != null ? value.battleGCRank5 : default(float);
		}

		public static int Get_comboAtkBonus1Member( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus1Member : default(int);
		}

		public static float Get_comboAtkBonus1Ratio( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus1Ratio : default(float);
		}

		public static int Get_comboAtkBonus2Member( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus2Member : default(int);
		}

		public static float Get_comboAtkBonus2Ratio( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus2Ratio : default(float);
		}

		public static int Get_comboAtkBonus3Member( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus3Member : default(int);
		}

		public static float Get_comboAtkBonus3Ratio( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus3Ratio : default(float);
		}

		public static int Get_comboAtkBonus4Member( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus4Member : default(int);
		}

		public static float Get_comboAtkBonus4Ratio( InfoGuardianBattle value )
		{
			return value != null ? value.comboAtkBonus4Ratio : default(float);
		}

		public static InfoGuardianBattle Parse( string jsonText)
		{
			// Only empty text or "null" gives null. Malformed text still yields an instance with
			// every field at zero, because the result of Load is ignored here.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var instance = new InfoGuardianBattle();
			instance.Load(jsonText);
			return instance;
		}

		public static InfoGuardianBattle Parse( JObject json )
		{
			// A null object gives null; otherwise the new instance is returned whatever Load
			// reports.
			if( null == json )
				return null;
			var instance = new InfoGuardianBattle();
			instance.Load( json );
			return instance;
		}

		public void Clear()
		{
			// Resets all 25 fields. A field added to the class needs a line here, in Load, in
			// ToJObject and in CopyFrom so that all four stay in step.
			this.guardianStepSN = default(int);
			this.battleCost = default(int);
			this.matchingFailReward = default(int);
			this.battleTimeLimit = default(int);
			this.battleGC = default(int);
			this.rewardEXP = default(int);
			this.rewardGold = default(int);
			this.rewardGC = default(int);
			this.winRewardEXP = default(int);
			this.winRewardGold = default(int);
			this.losePenaltyEXP = default(int);
			this.loseRewardGold = default(int);
			this.battleGCRank1 = default(float);
			this.battleGCRank2 = default(float);
			this.battleGCRank3 = default(float);
			this.battleGCRank4 = default(float);
			this.battleGCRank5 = default(float);
			this.comboAtkBonus1Member = default(int);
			this.comboAtkBonus1Ratio = default(float);
			this.comboAtkBonus2Member = default(int);
			this.comboAtkBonus2Ratio = default(float);
			this.comboAtkBonus3Member = default(int);
			this.comboAtkBonus3Ratio = default(float);
			this.comboAtkBonus4Member = default(int);
			this.comboAtkBonus4Ratio = default(float);
		}
		
		public int GetPK1()
		{
			// The record's key is its guardianStepSN, so a record loaded without that property
			// reports key 0.
			return guardianStepSN;
		}

		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// The warning is logged and json stays null, so Load(JObject) below logs its own
				// warning and returns false.
				Debug.LogWarning( ex.ToString() );
			}
			return this.Load(json);
		}

		public bool Load(JObject json)
		{

			if (null == json)
			{
				Debug.LogWarning( "InfoGuardianBattle.Load : Cannot load JObject(null)!" );
				return false;
			}

			// Iterates the object's direct children in order and skips names not listed in the
			// switch. Fields that are not named keep their values: loading {"battleCost":5} into a
			// record with guardianStepSN 7 leaves the key at 7 and changes only battleCost to 5.
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					var jprop = token as JProperty;
					var name = jprop.Name;
					var value = jprop.Value;
					switch (name)
					{
						case "guardianStepSN":
							this.guardianStepSN = JsonClassUtil.ToInteger(value);
							break;
						case "battleCost":
							this.battleCost = JsonClassUtil.ToInteger(value);
							break;
						case "matchingFailReward":
							this.matchingFailReward = JsonClassUtil.ToInteger(value);
							break;
						case "battleTimeLimit":
							this.battleTimeLimit = JsonClassUtil.ToInteger(value);
							break;
						case "battleGC":
							this.battleGC = JsonClassUtil.ToInteger(value);
							break;
						case "rewardEXP":
							this.rewardEXP = JsonClassUtil.ToInteger(value);
							break;
						case "rewardGold":
							this.rewardGold = JsonClassUtil.ToInteger(value);
							break;
						case "rewardGC":
							this.rewardGC = JsonClassUtil.ToInteger(value);
							break;
						case "winRewardEXP":
							this.winRewardEXP = JsonClassUtil.ToInteger(value);
							break;
						case "winRewardGold":
							this.winRewardGold = JsonClassUtil.ToInteger(value);
							break;
						case "losePenaltyEXP":
							this.losePenaltyEXP = JsonClassUtil.ToInteger(value);
							break;
						case "loseRewardGold":
							this.loseRewardGold = JsonClassUtil.ToInteger(value);
							break;
						// From here on, the rank fields and every Ratio field use ToFloat, while
						// the Member fields use ToInteger. A new field must use the converter that
						// matches its declared type.
						case "battleGCRank1":
							this.battleGCRank1 = JsonClassUtil.ToFloat(value);
							break;
						case "battleGCRank2":
							this.battleGCRank2 = JsonClassUtil.ToFloat(value);
							break;
						case "battleGCRank3":
							this.battleGCRank3 = JsonClassUtil.ToFloat(value);
							break;
						case "battleGCRank4":
							this.battleGCRank4 = JsonClassUtil.ToFloat(value);
							break;
						case "battleGCRank5":
							this.battleGCRank5 = JsonClassUtil.ToFloat(value);
							break;
						case "comboAtkBonus1Member":
							this.comboAtkBonus1Member = JsonClassUtil.ToInteger(value);
							break;
						case "comboAtkBonus1Ratio":
							this.comboAtkBonus1Ratio = JsonClassUtil.ToFloat(value);
							break;
						case "comboAtkBonus2Member":
							this.comboAtkBonus2Member = JsonClassUtil.ToInteger(value);
							break;
						case "comboAtkBonus2Ratio":
							this.comboAtkBonus2Ratio = JsonClassUtil.ToFloat(value);
							break;
						case "comboAtkBonus3Member":
							this.comboAtkBonus3Member = JsonClassUtil.ToInteger(value);
							break;
						case "comboAtkBonus3Ratio":
							this.comboAtkBonus3Ratio = JsonClassUtil.ToFloat(value);
							break;
						case "comboAtkBonus4Member":
							this.comboAtkBonus4Member = JsonClassUtil.ToInteger(value);
							break;
						case "comboAtkBonus4Ratio":
							this.comboAtkBonus4Ratio = JsonClassUtil.ToFloat(value);
							break;
					}
				}
			}
			// Returns true even when nothing matched; an empty object {} changes no field.
			return true;
		}

		public string Store()
		{
			// Formatting.None produces compact text with no indentation.
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = this.ToJObject();
			// A null from ToJObject gives null text instead of an exception.
			if( null != json )
				jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				// Writes every field under its own name in declaration order. Integers and floats
				// become JSON numbers, so a battleGCRank1 of 1.5 is written as
				// "battleGCRank1":1.5.
				json = new JObject();
				json.Add("guardianStepSN", guardianStepSN);
				json.Add("battleCost", battleCost);
				json.Add("matchingFailReward", matchingFailReward);
				json.Add("battleTimeLimit", battleTimeLimit);
				json.Add("battleGC", battleGC);
				json.Add("rewardEXP", rewardEXP);
				json.Add("rewardGold", rewardGold);
				json.Add("rewardGC", rewardGC);
				json.Add("winRewardEXP", winRewardEXP);
				json.Add("winRewardGold", winRewardGold);
				json.Add("losePenaltyEXP", losePenaltyEXP);
				json.Add("loseRewardGold", loseRewardGold);
				json.Add("battleGCRank1", battleGCRank1);
				json.Add("battleGCRank2", battleGCRank2);
				json.Add("battleGCRank3", battleGCRank3);
				json.Add("battleGCRank4", battleGCRank4);
				json.Add("battleGCRank5", battleGCRank5);
				json.Add("comboAtkBonus1Member", comboAtkBonus1Member);
				json.Add("comboAtkBonus1Ratio", comboAtkBonus1Ratio);
				json.Add("comboAtkBonus2Member", comboAtkBonus2Member);
				json.Add("comboAtkBonus2Ratio", comboAtkBonus2Ratio);
				json.Add("comboAtkBonus3Member", comboAtkBonus3Member);
				json.Add("comboAtkBonus3Ratio", comboAtkBonus3Ratio);
				json.Add("comboAtkBonus4Member", comboAtkBonus4Member);
				json.Add("comboAtkBonus4Ratio", comboAtkBonus4Ratio);
			}
			catch
			{
				// Any exception while building the object returns null.
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// Any other type, including null, returns false and leaves this record untouched.
			if( value is InfoGuardianBattle)
				return this.CopyFrom((InfoGuardianBattle)value);
			return false;
		}

		public bool CopyFrom(InfoGuardianBattle value)
		{
			if( null == value )
				return false;
			// The key is copied as well, so this record takes the source's guardianStepSN. A
			// record held elsewhere under its old key would then no longer match GetPK1.
			this.guardianStepSN = value.guardianStepSN;
			this.battleCost = value.battleCost;
			this.matchingFailReward = value.matchingFailReward;
			this.battleTimeLimit = value.battleTimeLimit;
			this.battleGC = value.battleGC;
			this.rewardEXP = value.rewardEXP;
			this.rewardGold = value.rewardGold;
			this.rewardGC = value.rewardGC;
			this.winRewardEXP = value.winRewardEXP;
			this.winRewardGold = value.winRewardGold;
			this.losePenaltyEXP = value.losePenaltyEXP;
			this.loseRewardGold = value.loseRewardGold;
			this.battleGCRank1 = value.battleGCRank1;
			this.battleGCRank2 = value.battleGCRank2;
			this.battleGCRank3 = value.battleGCRank3;
			this.battleGCRank4 = value.battleGCRank4;
			this.battleGCRank5 = value.battleGCRank5;
			this.comboAtkBonus1Member = value.comboAtkBonus1Member;
			this.comboAtkBonus1Ratio = value.comboAtkBonus1Ratio;
			this.comboAtkBonus2Member = value.comboAtkBonus2Member;
			this.comboAtkBonus2Ratio = value.comboAtkBonus2Ratio;
			this.comboAtkBonus3Member = value.comboAtkBonus3Member;
			this.comboAtkBonus3Ratio = value.comboAtkBonus3Ratio;
			this.comboAtkBonus4Member = value.comboAtkBonus4Member;
			this.comboAtkBonus4Ratio = value.comboAtkBonus4Ratio;
			// Returns true whenever the value is non-null, since each step is a plain field
			// assignment.
			return true;
		}
	}

}
