namespace Msg.Character
{
	using System;
	using System.Collections.Generic;
	using Msg.Character;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[System.Serializable]
	public class ReqInsertCardToSlotAll : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqInsertCardToSlotAll";

		//  Public
		/// <summary>
		/// 캐릭터에 카드 슬롯 장착을 위한 모든 슬롯들 활성화/비활성화 수정 요청
		/// </summary>
		public int uhsn;
		public int ucsn1;
		public int ucsn2;
		public int ucsn3;
		public int ucsn4;
		public int ucsn5;
		public int ucsn6;

		//  Store
		private static Dictionary<string, int> keyIndexMap = new Dictionary<string, int>()
		{
		};

		/// <summary>
		/// Base constructor
		/// </summary>
		public ReqInsertCardToSlotAll()
		{
			Clear();
		}
		/// <summary>
		/// Constructor with parameters
		/// </summary>
		public ReqInsertCardToSlotAll( int uhsn, int ucsn1, int ucsn2, int ucsn3, int ucsn4, int ucsn5, int ucsn6 )
		{
			this.uhsn = uhsn;
			this.ucsn1 = ucsn1;
			this.ucsn2 = ucsn2;
			this.ucsn3 = ucsn3;
			this.ucsn4 = ucsn4;
			this.ucsn5 = ucsn5;
			this.ucsn6 = ucsn6;
		}
		public string GetClassName() { return ClassName; }
		public static int Get_uhsn(ReqInsertCardToSlotAll value) { return value != null ? value.uhsn : 0; }
		public static int Get_ucsn1(ReqInsertCardToSlotAll value) { return value != null ? value.ucsn1 : 0; }
		public static int Get_ucsn2(ReqInsertCardToSlotAll value) { return value != null ? value.ucsn2 : 0; }
		public static int Get_ucsn3(ReqInsertCardToSlotAll value) { return value != null ? value.ucsn3 : 0; }
		public static int Get_ucsn4(ReqInsertCardToSlotAll value) { return value != null ? value.ucsn4 : 0; }
		public static int Get_ucsn5(ReqInsertCardToSlotAll value) { return value != null ? value.ucsn5 : 0; }
		public static int Get_ucsn6(ReqInsertCardToSlotAll value) { return value != null ? value.ucsn6 : 0; }
		public static ReqInsertCardToSlotAll Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var newObject = new ReqInsertCardToSlotAll();
			newObject.Load(jsonText);

			return newObject;
		}
		public static ReqInsertCardToSlotAll Parse(JObject json)
		{
			if (json == null) return null;

			var newObject = new ReqInsertCardToSlotAll();
			newObject.Load(json);

			return newObject;
		}

		/// <summary>
		/// 멤버 변수 초기화
		/// </summary>
		public void Clear()
		{
			this.uhsn = 0;
			this.ucsn1 = 0;
			this.ucsn2 = 0;
			this.ucsn3 = 0;
			this.ucsn4 = 0;
			this.ucsn5 = 0;
			this.ucsn6 = 0;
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
				UnityEngine.Debug.LogWarning("ReqInsertCardToSlotAll.Load : Cannot load JObject(null)!");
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
						case "ucsn1": this.ucsn1 = JsonClassUtil.ToInteger(jv); break;
						case "ucsn2": this.ucsn2 = JsonClassUtil.ToInteger(jv); break;
						case "ucsn3": this.ucsn3 = JsonClassUtil.ToInteger(jv); break;
						case "ucsn4": this.ucsn4 = JsonClassUtil.ToInteger(jv); break;
						case "ucsn5": this.ucsn5 = JsonClassUtil.ToInteger(jv); break;
						case "ucsn6": this.ucsn6 = JsonClassUtil.ToInteger(jv); break;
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
				json.Add("ucsn1", this.ucsn1);
				json.Add("ucsn2", this.ucsn2);
				json.Add("ucsn3", this.ucsn3);
				json.Add("ucsn4", this.ucsn4);
				json.Add("ucsn5", this.ucsn5);
				json.Add("ucsn6", this.ucsn6);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqInsertCardToSlotAll) return CopyFrom((ReqInsertCardToSlotAll)value);
			return false;
		}

		public bool CopyFrom(ReqInsertCardToSlotAll value)
		{
			if (value == null) return false;

			this.uhsn = value.uhsn;
			this.ucsn1 = value.ucsn1;
			this.ucsn2 = value.ucsn2;
			this.ucsn3 = value.ucsn3;
			this.ucsn4 = value.ucsn4;
			this.ucsn5 = value.ucsn5;
			this.ucsn6 = value.ucsn6;

			return true;
		}
	}
} // namespace Msg.Character
