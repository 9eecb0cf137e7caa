/*
 * Carries two integers, enemy_gsn and atkVal, and moves them between JSON text, a Newtonsoft
 * JObject and this object's fields. Text goes through Parse or Load(string) into JObject.Parse and
 * then Load(JObject), which sets each field whose property is present. ToJObject and Store emit
 * both fields under the same names, and CopyFrom copies both from another instance. Fields persist
 * across loads, so JSON missing one property leaves that field with its earlier value.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class ReqAddGuardianBattleAtkPoint : NullCheck, IJsonClass
	{
		//------------------------------------------------------------------------------------------
		// 멤버 변수
		public int enemy_gsn;
		public int atkVal;

		// 상수
		public const string ClassName = "ReqAddGuardianBattleAtkPoint";

		//------------------------------------------------------------------------------------------
		// 생성 & 파괴
		public ReqAddGuardianBattleAtkPoint()
		{
			Clear();
		}

		/// <summary>
		/// Assigns both fields directly, so Clear is not called.
		/// </summary>
		public ReqAddGuardianBattleAtkPoint(int enemy_gsn, int atkVal)
		{
			this.enemy_gsn = enemy_gsn;
			this.atkVal = atkVal;
		}

		// 멤버 참조
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// The static getters return 0 for a null instance instead of throwing.
		/// </summary>
		public static int Get_enemy_gsn(ReqAddGuardianBattleAtkPoint value)
		{
			return (value != null) ? value.enemy_gsn : 0;
		}

		public static int Get_atkVal(ReqAddGuardianBattleAtkPoint value)
		{
			return (value != null) ? value.atkVal : 0;
		}

		// 파싱
		public static ReqAddGuardianBattleAtkPoint Parse(string jsonText)
		{
			// Only empty text and the literal "null" produce null; malformed text still returns an
			// instance with both fields at 0, because Load's result is not checked here.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			ReqAddGuardianBattleAtkPoint retError = new ReqAddGuardianBattleAtkPoint();
			retError.Load(jsonText);
			return retError;
		}

		public static ReqAddGuardianBattleAtkPoint Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			ReqAddGuardianBattleAtkPoint retError = new ReqAddGuardianBattleAtkPoint();
			retError.Load(json);
			return retError;
		}

		// 초기화
		public void Clear()
		{
			enemy_gsn = default(int);
			atkVal = default(int);
		}

		// 문자열로부터 로딩
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// A parse error is logged and json stays null, so the call below logs a second
				// warning and returns false with the fields unchanged.
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		// JObject로부터 로딩
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqAddGuardianBattleAtkPoint.Load : Cannot load JObject(null)!");
				return false;
			}

			// Each property is matched by exact, case-sensitive name; for example {"atkVal":5}
			// sets atkVal to 5 and leaves enemy_gsn as it was.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					var jp = token as JProperty;
					string name = jp.Name;
					JToken jv = jp.Value;
					switch (name)
					{
						case "enemy_gsn":
						{
							enemy_gsn = JsonClassUtil.ToInteger(jv);
						}
						break;
						case "atkVal":
						{
							atkVal = JsonClassUtil.ToInteger(jv);
						}
						break;
						default:
						{
						}
						break;
					}
				}
			}

			return true;
		}

		// 문자열로 변환
		public string Store()
		{
			// Compact output in insertion order, for example {"enemy_gsn":3,"atkVal":5}.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		// 문자열로 변환
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string retStr = null;
			JObject json = ToJObject();
			if (json != null)
			{
				retStr = json.ToString(formatting);
			}
			return retStr;
		}

		// JObject로 변환
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add("enemy_gsn", enemy_gsn);
				json.Add("atkVal", atkVal);
			}
			catch
			{
				// A failure while building the object makes the whole result null.
				return null;
			}

			return json;
		}

		// 객체 복사
		public bool CopyFrom(System.Object value)
		{
			// Returns false for null or any other type, leaving both fields as they are.
			if(value is ReqAddGuardianBattleAtkPoint)
			{
				return CopyFrom((ReqAddGuardianBattleAtkPoint)value);
			}
			return false;
		}

		// 객체 복사
		public bool CopyFrom(ReqAddGuardianBattleAtkPoint value)
		{
			if (value == null)
			{
				return false;
			}

			enemy_gsn = value.enemy_gsn;
			atkVal = value.atkVal;

			return true;
		}
	}
}
