namespace Msg.Character
{
	using System;
	using System.Collections.Generic;
	using Msg.Character;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[System.Serializable]
	public class ReqUseHero : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqUseHero";

		//  Public
		public int ihsn;
		public int uhsn;

		//  Store
		private static Dictionary<string, int> keyIndexMap = new Dictionary<string, int>()
		{
		};

		/// <summary>
		/// Base constructor
		/// </summary>
		public ReqUseHero()
		{
			Clear();
		}
		/// <summary>
		/// Constructor with parameters
		/// </summary>
		public ReqUseHero( int ihsn, int uhsn )
		{
			this.ihsn = ihsn;
			this.uhsn = uhsn;
		}
		public string GetClassName() { return ClassName; }
		public static int Get_ihsn(ReqUseHero value) { return value != null ? value.ihsn : 0; }
		public static int Get_uhsn(ReqUseHero value) { return value != null ? value.uhsn : 0; }
		public static ReqUseHero Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var newObject = new ReqUseHero();
			newObject.Load(jsonText);

			return newObject;
		}
		public static ReqUseHero Parse(JObject json)
		{
			if (json == null) return null;

			var newObject = new ReqUseHero();
			newObject.Load(json);

			return newObject;
		}

		/// <summary>
		/// 멤버 변수 초기화
		/// </summary>
		public void Clear()
		{
			this.ihsn = 0;
			this.uhsn = 0;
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
				UnityEngine.Debug.LogWarning("ReqUseHero.Load : Cannot load JObject(null)!");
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
						case "ihsn": this.ihsn = JsonClassUtil.ToInteger(jv); break;
						case "uhsn": this.uhsn = JsonClassUtil.ToInteger(jv); break;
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
				json.Add("ihsn", this.ihsn);
				json.Add("uhsn", this.uhsn);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqUseHero) return CopyFrom((ReqUseHero)value);
			return false;
		}

		public bool CopyFrom(ReqUseHero value)
		{
			if (value == null) return false;

			this.ihsn = value.ihsn;
			this.uhsn = value.uhsn;

			return true;
		}
	}
} // namespace Msg.Character
