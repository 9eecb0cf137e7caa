/*
 * Carries a single idmsn number as a JSON message. Parse builds a cleared instance and passes the
 * input to Load, which assigns idmsn only when that key appears. ToJObject and Store write idmsn
 * back under the same key, and CopyFrom copies it from another instance. Get_idmsn returns zero
 * when given a null message.
 */
namespace Msg.DailyMission { 
	using System;
	using Newtonsoft.Json.Linq;
	using Data;

	[System.Serializable]
	public class ReqDMissionReward : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqDMissionReward";

		public int idmsn;

		public ReqDMissionReward()
		{
			Clear();
		}

		/// <summary>
		/// Assigns idmsn without calling Clear, which gives the same state as a cleared instance
		/// with idmsn set.
		/// </summary>
		public ReqDMissionReward(int idmsn)
		{
			this.idmsn = idmsn;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		//============================================================
		// <T>임무 식별 번호</T>
		//============================================================
		public static int Get_idmsn(ReqDMissionReward value)
		{
			return (value != null) ? value.idmsn : 0;
		}

		//
		// String 값을 파싱하여 ReqDMissionReward 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static ReqDMissionReward Parse(string jsonText)
		{
			// Empty text and the literal null both return null. Other text always returns an
			// instance, and unparseable text leaves idmsn at zero.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqDMissionReward value = new ReqDMissionReward();
			value.Load(jsonText);
			return value;
		}

		//
		// JObject 로드하여 ReqDMissionReward 객체로 반환. (단건)
		// 입력이 없으면 null 반환.
		//
		public static ReqDMissionReward Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqDMissionReward value = new ReqDMissionReward();
			value.Load(json);
			return value;
		}

		//
		// 초기화
		//
		public void Clear()
		{
			idmsn = 0;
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
				// No error code exists in this class, so a parse failure only logs a warning.
				// Load(JObject) then receives null, logs again and returns false.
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
				UnityEngine.Debug.LogWarning("ReqDMissionReward.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only the idmsn key is read and any other key is skipped. When idmsn is absent, the
			// current value is kept rather than reset.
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
						case "idmsn": idmsn = JsonClassUtil.ToInteger(val); break;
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
				// Uses the key name that Load reads.
				json.Add("idmsn", idmsn);
			}
			catch
			{
				// Any failure here makes both ToJObject and Store return null.
				return null;
			}
			return json;
		}

		//============================================================
		// <T>값 복제.</T>
		//============================================================
		public bool CopyFrom(object value)
		{
			// Returns false for null or any other type, leaving idmsn unchanged.
			if (value is ReqDMissionReward)
				return CopyFrom((ReqDMissionReward)value);
			return false;
		}

		public bool CopyFrom(ReqDMissionReward value)
		{
			if (value == null)
				return false;

			idmsn = value.idmsn;
			return true;
		}
	}
}
