namespace Msg.Character
{
	using System;
	using System.Collections.Generic;
	using Msg.Character;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[System.Serializable]
	public class ReqInsertCardFromCharCardSlot : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqInsertCardFromCharCardSlot";

		//  Public
		/// <summary>
		/// 카드 슬롯 장착/해제 수정 요청
		/// </summary>
		public int uhsn;
		public int slotNum;
		public int ucsn;

		//  Store
		private static Dictionary<string, int> keyIndexMap = new Dictionary<string, int>()
		{
		};

		/// <summary>
		/// Base constructor
		/// </summary>
		public ReqInsertCardFromCharCardSlot()
		{
			Clear();
		}
		/// <summary>
		/// Constructor with parameters
		/// </summary>
		public ReqInsertCardFromCharCardSlot( int uhsn, int slotNum, int ucsn )
		{
			this.uhsn = uhsn;
			this.slotNum = slotNum;
			this.ucsn = ucsn;
		}
		public string GetClassName() { return ClassName; }
		public static int Get_uhsn(ReqInsertCardFromCharCardSlot value) { return value != null ? value.uhsn : 0; }
		public static int Get_slotNum(ReqInsertCardFromCharCardSlot value) { return value != null ? value.slotNum : 0; }
		public static int Get_ucsn(ReqInsertCardFromCharCardSlot value) { return value != null ? value.ucsn : 0; }
		public static ReqInsertCardFromCharCardSlot Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var newObject = new ReqInsertCardFromCharCardSlot();
			newObject.Load(jsonText);

			return newObject;
		}
		public static ReqInsertCardFromCharCardSlot Parse(JObject json)
		{
			if (json == null) return null;

			var newObject = new ReqInsertCardFromCharCardSlot();
			newObject.Load(json);

			return newObject;
		}

		/// <summary>
		/// 멤버 변수 초기화
		/// </summary>
		public void Clear()
		{
			this.uhsn = 0;
			this.slotNum = 0;
			this.ucsn = 0;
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
				UnityEngine.Debug.LogWarning("ReqInsertCardFromCharCardSlot.Load : Cannot load JObject(null)!");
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
						case "slotNum": this.slotNum = JsonClassUtil.ToInteger(jv); break;
						case "ucsn": this.ucsn = JsonClassUtil.ToInteger(jv); break;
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
				json.Add("slotNum", this.slotNum);
				json.Add("ucsn", this.ucsn);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqInsertCardFromCharCardSlot) return CopyFrom((ReqInsertCardFromCharCardSlot)value);
			return false;
		}

		public bool CopyFrom(ReqInsertCardFromCharCardSlot value)
		{
			if (value == null) return false;

			this.uhsn = value.uhsn;
			this.slotNum = value.slotNum;
			this.ucsn = value.ucsn;

			return true;
		}
	}
} // namespace Msg.Character
