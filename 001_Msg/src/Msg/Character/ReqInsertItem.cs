namespace Msg.Character
{
	using System;
	using System.Collections.Generic;
	using Msg.Character;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[System.Serializable]
	public class ReqInsertItem : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqInsertItem";

		//  Public
		public int uhsn;
		public int iisn;

		//  Store
		private static Dictionary<string, int> keyIndexMap = new Dictionary<string, int>()
		{
		};

		/// <summary>
		/// Base constructor
		/// </summary>
		public ReqInsertItem()
		{
			Clear();
		}
		/// <summary>
		/// Constructor with parameters
		/// </summary>
		public ReqInsertItem( int uhsn, int iisn )
		{
			this.uhsn = uhsn;
			this.iisn = iisn;
		}
		public string GetClassName() { return ClassName; }
		public static int Get_uhsn(ReqInsertItem value) { return value != null ? value.uhsn : 0; }
		public static int Get_iisn(ReqInsertItem value) { return value != null ? value.iisn : 0; }
		public static ReqInsertItem Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var newObject = new ReqInsertItem();
			newObject.Load(jsonText);

			return newObject;
		}
		public static ReqInsertItem Parse(JObject json)
		{
			if (json == null) return null;

			var newObject = new ReqInsertItem();
			newObject.Load(json);

			return newObject;
		}

		/// <summary>
		/// 멤버 변수 초기화
		/// </summary>
		public void Clear()
		{
			this.uhsn = 0;
			this.iisn = 0;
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
				UnityEngine.Debug.LogWarning("ReqInsertItem.Load : Cannot load JObject(null)!");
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
						case "uhsn": this.uhsn = JsonClassUtil.ToInteger(jv); break;
						case "iisn": this.iisn = JsonClassUtil.ToInteger(jv); break;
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
				json.Add("uhsn", this.uhsn);
				json.Add("iisn", this.iisn);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqInsertItem) return CopyFrom((ReqInsertItem)value);
			return false;
		}

		public bool CopyFrom(ReqInsertItem value)
		{
			if (value == null) return false;

			this.uhsn = value.uhsn;
			this.iisn = value.iisn;

			return true;
		}
	}
} // namespace Msg.Character
