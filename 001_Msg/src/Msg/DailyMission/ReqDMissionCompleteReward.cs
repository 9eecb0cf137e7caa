/*
 * Carries a single usn number as a JSON message. Parse creates a cleared instance and passes the
 * text or JObject to Load, which sets usn only when that key is present. Store and ToJObject write
 * usn back under the same key, and CopyFrom copies it from another instance. Get_usn reads usn
 * from a message that may be null and returns zero for null.
 */
namespace Msg.DailyMission { 
	using System;
	using Newtonsoft.Json.Linq;
	using Data;

	[System.Serializable]
	public class ReqDMissionCompleteReward : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqDMissionCompleteReward";

		public int usn;

		public ReqDMissionCompleteReward()
		{
			Clear();
		}

		/// <summary>
		/// Sets usn directly without calling Clear. With only one field, the result matches the
		/// default constructor followed by assigning usn.
		/// </summary>
		public ReqDMissionCompleteReward(int usn)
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
		public static int Get_usn(ReqDMissionCompleteReward value)
		{
			return (value != null) ? value.usn : 0;
		}

		//
		// String 값을 파싱하여 ReqDMissionCompleteReward 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static ReqDMissionCompleteReward Parse(string jsonText)
		{
			// The literal null counts as empty input and yields null. Any other text yields an
			// instance even if it fails to parse, and in that case usn stays zero from Clear.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqDMissionCompleteReward value = new ReqDMissionCompleteReward();
			value.Load(jsonText);
			return value;
		}

		//
		// JObject 로드하여 ReqDMissionCompleteReward 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static ReqDMissionCompleteReward Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqDMissionCompleteReward value = new ReqDMissionCompleteReward();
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
				// Unlike the reply class, no error code is kept here. json stays null, so the
				// Load(JObject) call below logs a second warning and returns false.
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
				UnityEngine.Debug.LogWarning("ReqDMissionCompleteReward.Load : Cannot load JObject(null)!");
				return false;
			}

			// A missing usn key leaves the current value, so loading into a used instance keeps
			// its old usn. Other keys are ignored, and any non-null object returns true.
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
				// Written under the same key name that Load reads.
				json.Add("usn", usn);
			}
			catch
			{
				// Any exception while building the object returns null, which makes Store return
				// null too.
				return null;
			}
			return json;
		}

		//============================================================
		// <T>값 복제.</T>
		//============================================================
		public bool CopyFrom(object value)
		{
			// Returns false for null or any other type, leaving usn unchanged.
			if (value is ReqDMissionCompleteReward)
				return CopyFrom((ReqDMissionCompleteReward)value);
			return false;
		}

		public bool CopyFrom(ReqDMissionCompleteReward value)
		{
			if (value == null)
				return false;

			usn = value.usn;
			return true;
		}
	}
}
