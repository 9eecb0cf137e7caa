namespace Msg.Character
{
	using System;
	using System.Collections.Generic;
	using Msg.Character;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[System.Serializable]
	public class ReqGetCharacterData : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqGetCharacterData";

		//  Public
		/// <summary>
		/// 캐릭터 정보 요청
		/// </summary>
		public int usn;

		//  Store
		private static Dictionary<string, int> keyIndexMap = new Dictionary<string, int>()
		{
		};

		/// <summary>
		/// Base constructor
		/// </summary>
		public ReqGetCharacterData()
		{
			Clear();
		}
		/// <summary>
		/// Constructor with parameters
		/// </summary>
		public ReqGetCharacterData( int usn )
		{
			this.usn = usn;
		}
		public string GetClassName() { return ClassName; }
		public static int Get_usn(ReqGetCharacterData value) { return value != null ? value.usn : 0; }
		public static ReqGetCharacterData Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var newObject = new ReqGetCharacterData();
			newObject.Load(jsonText);

			return newObject;
		}
		public static ReqGetCharacterData Parse(JObject json)
		{
			if (json == null) return null;

			var newObject = new ReqGetCharacterData();
			newObject.Load(json);

			return newObject;
		}

		/// <summary>
		/// 멤버 변수 초기화
		/// </summary>
		public void Clear()
		{
			this.usn = 0;
		}

		/// <summary>
		/// In Case of "not nested class"
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;

			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
#if UNITY_EDITOR || UNITY_STANDALONE
				UnityEngine.Debug.LogWarning(e.ToString());
#endif // #if UNITY_EDITOR || UNITY_STANDALONE
			}

			return Load(json);
		}

		/// <summary>
		/// In Case of "nested class"
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
#if UNITY_EDITOR || UNITY_STANDALONE
				UnityEngine.Debug.LogWarning("ReqGetCharacterData.Load : Cannot load JObject(null)!");
#endif // #if UNITY_EDITOR || UNITY_STANDALONE
				return false;
			}
			for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
			{
				if( jtoken is JProperty )
				{
					var jp = jtoken as JProperty;
					string key = jp.Name;
					var jv = jp.Value;

					switch (key)
					{
						case "usn": this.usn = JsonClassUtil.ToInteger(jv); break;
					}
				}
			}
			
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;

			var json = this.ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add("usn", this.usn);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqGetCharacterData) return CopyFrom((ReqGetCharacterData)value);
			return false;
		}

		public bool CopyFrom(ReqGetCharacterData value)
		{
			if (value == null) return false;

			this.usn = value.usn;

			return true;
		}
	}
} // namespace Msg.Character
