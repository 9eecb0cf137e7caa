/*
 * Carries a single usn number as a JSON message, with the same Parse, Load, Store and CopyFrom
 * flow as the other single-field messages. Parse builds a cleared instance and loads it from text
 * or a JObject, setting usn only when its key is present. ToJObject writes usn back under that
 * key, and Get_usn returns zero for a null message.
 */
namespace Msg.DailyMission { 
	using System;
	using Newtonsoft.Json.Linq;
	using Data;

	[System.Serializable]
	public class ReqDMissionRewardAll : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqDMissionRewardAll";

		public int usn;

		public ReqDMissionRewardAll()
		{
			Clear();
		}

		/// <summary>
		/// Sets usn without calling Clear. With one field, this equals a cleared instance with usn
		/// assigned.
		/// </summary>
		public ReqDMissionRewardAll(int usn)
		{
			this.usn = usn;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		//============================================================
		// <T>유저 SN</T>
		//============================================================
		public static int Get_usn(ReqDMissionRewardAll value)
		{
			return (value != null) ? value.usn : 0;
		}

		//
		// String 값을 파싱하여 ReqDMissionRewardAll 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static ReqDMissionRewardAll Parse(string jsonText)
		{
			// The literal null is treated as empty and returns null. Any other text returns an
			// instance, and unparseable text leaves usn at zero.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqDMissionRewardAll value = new ReqDMissionRewardAll();
			value.Load(jsonText);
			return value;
		}

		//
		// JObject 로드하여 ReqDMissionRewardAll 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static ReqDMissionRewardAll Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqDMissionRewardAll value = new ReqDMissionRewardAll();
			value.Load(json);
			return value;
		}

		//
		// 초기화
		//
		public void Clear()
		{
			usn = 0;
		}

		//
		// json 문자열 로드 수행
		//
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// A parse failure is only logged here, with no error code recorded. Load(JObject)
				// then gets null, warns again and returns false.
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		//
		// json 객체 로드 수행
		//
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqDMissionRewardAll.Load : Cannot load JObject(null)!");
				return false;
			}

			// Assigns usn only when its key is present and ignores every other key. A second Load
			// on the same instance therefore keeps the earlier usn when the key is missing.
			var itor = json.First;
			while(itor != null)
			{
				if (itor is JProperty)
				{
					JProperty prop = itor as JProperty;
					string name = prop.Name;
					JToken val = prop.Value;

					switch(name)
					{
						case "usn": usn = JsonClassUtil.ToInteger(val); break;
					}
				}

				itor = itor.Next;
			}
			return true;
		}

		//
		// Json 문자열 얻기
		//
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		//
		// Json 문자열 얻기
		//
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);

			return jsonText;
		}

		//
		// JObject 얻기
		//
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				// Stored under the key name that Load reads.
				json.Add("usn", usn);
			}
			catch
			{
				// On any exception, ToJObject returns null and Store then returns null as well.
				return null;
			}
			return json;
		}

		//============================================================
		// <T>값 복제.</T>
		//============================================================
		public bool CopyFrom(object value)
		{
			// Null or an object of another type returns false and leaves usn as it was.
			if (value is ReqDMissionRewardAll)
				return CopyFrom((ReqDMissionRewardAll)value);
			return false;
		}

		public bool CopyFrom(ReqDMissionRewardAll value)
		{
			if (value == null)
				return false;

			usn = value.usn;
			return true;
		}
	}
}
