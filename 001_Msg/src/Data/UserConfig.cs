/*
 * Holds one member's notification settings, keyed by usn, and moves them between JSON and fields.
 * Parse builds a cleared instance and hands the text or JObject to Load, which fills only the
 * fields whose keys appear. Store goes the other way through ToJObject. The static Get_ helpers
 * return a field, or its default when the instance is null, and CopyFrom overwrites every field
 * from another instance. Flags are read through JsonClassUtil.ToBoolean but written back as the
 * strings Y and N.
 */
namespace Data
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Converters;


	/// <summary>
	/// Implements IJsonClass, and GetPK1 exposes usn as the record's key.
	/// </summary>
	[System.SerializableAttribute]
	public class UserConfig : NullCheck, IJsonClass
	{
		public const string ClassName = "UserConfig";


		///<summary>회원일련번호 (usn)</summary>
		public int usn;//usn
		///<summary>카카오 알림설정 (1:허용, 0:거부) (is_kakao_notify)</summary>
		public bool is_kakao_notify;//is_kakao_notify
		///<summary>My 자동드랍 알림설정 (1:허용, 0:거부) (is_push_notify1)</summary>
		public bool is_push_notify1;//is_push_notify1
		///<summary>
		///<para>친선전 승리보상 알림 (1:허용, 0:거부) (is_push_notify2)</para>
		///<para>(default : 0)</para>
		///</summary>
		public bool is_push_notify2;//is_push_notify2
		///<summary>길드전 승리보상 알림 (1:허용, 0:거부) (is_push_notify3)</summary>
		public bool is_push_notify3;//is_push_notify3
		///<summary>
		///<para>우편수신 알림 (1:허용, 0:거부) (is_push_notify4)</para>
		///<para>(default : 0)</para>
		///</summary>
		public bool is_push_notify4;//is_push_notify4
		///<summary>쿠폰 수령 푸시 알림 (1:허용, 0:거부) (is_push_notify5)</summary>
		public bool is_push_notify5;//is_push_notify5


		private static Dictionary<string, int> __ModelPropertyMap;

		public UserConfig()
		{
			// Every instance starts from the Clear defaults, zero and false, so a Load on a new
			// object leaves absent keys at those values.
			Clear();
		}

		public UserConfig
		(
			int usn,
			bool is_kakao_notify,
			bool is_push_notify1,
			bool is_push_notify2,
			bool is_push_notify3,
			bool is_push_notify4,
			bool is_push_notify5
		)
		{
			this.usn = usn;
			this.is_kakao_notify = is_kakao_notify;
			this.is_push_notify1 = is_push_notify1;
			this.is_push_notify2 = is_push_notify2;
			this.is_push_notify3 = is_push_notify3;
			this.is_push_notify4 = is_push_notify4;
			this.is_push_notify5 = is_push_notify5;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_usn(UserConfig value)
		{
			// A null instance yields 0, the same value Clear assigns, so a result of 0 does not
			// show whether the config itself was missing.
			return value != null ? value.usn : 0;
		}

		public static bool Get_is_kakao_notify(UserConfig value)
		{
			return value != null ? value.is_kakao_notify : false;
		}

		public static bool Get_is_push_notify1(UserConfig value)
		{
			return value != null ? value.is_push_notify1 : false;
		}

		public static bool Get_is_push_notify2(UserConfig value)
		{
			return value != null ? value.is_push_notify2 : false;
		}

		public static bool Get_is_push_notify3(UserConfig value)
		{
			return value != null ? value.is_push_notify3 : false;
		}

		public static bool Get_is_push_notify4(UserConfig value)
		{
			return value != null ? value.is_push_notify4 : false;
		}

		public static bool Get_is_push_notify5(UserConfig value)
		{
			return value != null ? value.is_push_notify5 : false;
		}

		public static UserConfig Parse(string jsonText)
		{
			// Empty text and the literal null both return null rather than an empty object. Any
			// other text returns an instance even if Load fails, so malformed text gives an object
			// left at its Clear defaults.
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return null;

			UserConfig value = new UserConfig();
			value.Load(jsonText);
			return value;
		}

		public static UserConfig Parse(JObject json)
		{
			if (json == null) return null;

			UserConfig value = new UserConfig();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			usn = 0;
			is_kakao_notify = false;
			is_push_notify1 = false;
			is_push_notify2 = false;
			is_push_notify3 = false;
			is_push_notify4 = false;
			is_push_notify5 = false;
		}
		public int GetPK1()
		{
			return usn;
		}


		public bool Load(string jsonText)
		{
			// Returns false for empty or "null" text without touching any field.
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return false;

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception exception)
			{
				// A parse failure is logged, not thrown. json stays null, and the call below then
				// logs a second warning and returns false.
				Debug.LogWarning(exception.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("UserConfig.Load : Cannot load JObject(null)!");
				return false;
			}

			// Fields are assigned only for keys present in the object, and keys not named in the
			// switch are ignored. Load does not call Clear, so a field whose key is absent keeps
			// its current value.
			foreach (JToken token in json.Children())
			{
				JProperty property = token as JProperty;
				if (property == null) continue;
				string key = property.Name;
				JToken value = property.Value;

				switch (key)
				{
				case "usn": usn = JsonClassUtil.ToInteger(value); break;
				case "is_kakao_notify": is_kakao_notify = JsonClassUtil.ToBoolean(value); break;
				case "is_push_notify1": is_push_notify1 = JsonClassUtil.ToBoolean(value); break;
				case "is_push_notify2": is_push_notify2 = JsonClassUtil.ToBoolean(value); break;
				case "is_push_notify3": is_push_notify3 = JsonClassUtil.ToBoolean(value); break;
				case "is_push_notify4": is_push_notify4 = JsonClassUtil.ToBoolean(value); break;
				case "is_push_notify5": is_push_notify5 = JsonClassUtil.ToBoolean(value); break;
				}
			}
			return true;
		}

		public string Store()
		{
			// Formatting.None gives the compact single-line text.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string text = null;
			var json = ToJObject();
			if (json != null)
			{
				text = json.ToString(formatting);
			}
			return text;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("usn", usn);
				// Each flag is written as the string "Y" or "N", not as a JSON boolean. For
				// example, is_kakao_notify true is stored as "is_kakao_notify":"Y".
				json.Add("is_kakao_notify", is_kakao_notify ? "Y" : "N");
				json.Add("is_push_notify1", is_push_notify1 ? "Y" : "N");
				json.Add("is_push_notify2", is_push_notify2 ? "Y" : "N");
				json.Add("is_push_notify3", is_push_notify3 ? "Y" : "N");
				json.Add("is_push_notify4", is_push_notify4 ? "Y" : "N");
				json.Add("is_push_notify5", is_push_notify5 ? "Y" : "N");
			}
			catch
			{
				// An exception while building discards the partial object, and Store then returns
				// null instead of text.
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is UserConfig)
			{
				// An argument that is not a UserConfig, including null, returns false and leaves
				// this instance unchanged.
				return CopyFrom((UserConfig)value);
			}
			return false;
		}

		public bool CopyFrom(UserConfig value)
		{
			if (value == null) return false;

			// All seven fields are copied, usn included, so the target takes on the source's key.
			this.usn = value.usn;
			this.is_kakao_notify = value.is_kakao_notify;
			this.is_push_notify1 = value.is_push_notify1;
			this.is_push_notify2 = value.is_push_notify2;
			this.is_push_notify3 = value.is_push_notify3;
			this.is_push_notify4 = value.is_push_notify4;
			this.is_push_notify5 = value.is_push_notify5;
			return true;
		}
	}
}
