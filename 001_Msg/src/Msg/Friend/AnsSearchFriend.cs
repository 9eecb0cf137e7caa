namespace Msg.Friend
{
	using System;
	
	using UnityEngine;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Data;
	
	/// <summary>
	/// 친구 검색 응답 AnsSearchFriend
	/// </summary>
	[Serializable]
	public class AnsSearchFriend : NullCheck, IJsonClass
	{
		/// <summary>자신의 클래스 명칭(AnsSearchFriend)</summary>
		public const string				ClassName = "AnsSearchFriend";	
	    #region Member
		/// <summary>메세지 번호</summary>
		public	int						msgCode	= 0;
		/// <summary>메세지 문자열</summary>
		public	string					msgStr	= null;
		/// <summary>친구 데이터 맵</summary>
		public	FriendDataMap			fDataMap	= null;
		
		#endregion // Member
		
		// Constructor ------------------------------------------------------------
		#region Constructor
		
		/// <summary>
		/// 생성자
		/// </summary>        
		public AnsSearchFriend() 
		{
			// Starts from the cleared defaults, so a field missing from a later Load keeps 0 or
			// null.
			Clear();
		}
		
		/// <summary>
		/// 생성자
		/// </summary>        
		public AnsSearchFriend(int msgCode, string msgStr, FriendDataMap fDataMap)
		{
			this.msgCode		= msgCode;
			this.msgStr		    = msgStr;
			this.fDataMap	    = fDataMap;
		}
		#endregion // Constructor
		
		// Methods  -----------------------------------------------------------------
		#region Methods
		/// <summary>
		/// 자신의 클래스 명칭 얻어오기
		/// </summary>        
		public string GetClassName() 
		{
			return ClassName;
		}
		
		/// <summary>
		/// AnsSearchFriend 내부의 msgCode 값을 반환한다.
		/// </summary>
		public static int Get_msgCode(AnsSearchFriend value) 
		{
			// A null reply reads as code 0 instead of throwing.
			return (value != null) ? value.msgCode : 0;
		}

		/// <summary>
		/// AnsSearchFriend 내부의 msgStr 값을 반환한다.
		/// </summary>
		public static string Get_msgStr(AnsSearchFriend value) 
		{
			return (value != null) ? value.msgStr : null;
		}

		/// <summary>
		/// AnsSearchFriend 내부의 fDataMap 값을 반환한다.
		/// </summary>
		public static FriendDataMap Get_fDataMap(AnsSearchFriend value) 
		{
			return (value != null) ? value.fDataMap : null;
		}

		/// <summary>
		/// AnsSearchFriend 타입으로 파싱
		/// </summary>
		public static AnsSearchFriend Parse(string jsonText) 
		{
			// The literal text "null" counts as no reply, so the caller gets null rather than an
			// empty instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
			{
				return null;
			}
			
			AnsSearchFriend instance = new AnsSearchFriend();
			// The result of Load is ignored, so a reply that failed to parse still comes back as
			// an instance carrying the error code and message.
			instance.Load(jsonText);
			return instance;
		}
		
		/// <summary>
		/// AnsSearchFriend 타입으로 파싱
		/// </summary>
		public static AnsSearchFriend Parse(JObject json) 
		{
			if (json == null) 
			{
				return null;
			}
			AnsSearchFriend instance = new AnsSearchFriend();
			instance.Load(json);
			return instance;
		}
		
		/// <summary>
		/// 멤버 변수를 초기화 한다.
		/// </summary>
		public void Clear() 
		{
			msgCode		= 0;
			msgStr		    = null;
			fDataMap	    = null;
		}
		
		/// <summary>
		/// Json 문자열로 객체를 Load한다.
		/// </summary>
		public bool Load(string jsonText) 
		{
			// Empty input or the text "null" returns false before anything is touched, so the
			// fields keep their previous values.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
			{
				return false;
			}
			JObject json = null;
			try 
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e) 
			{
				// On a parse failure the error code and a formatted common message are written
				// into the fields. Load(null) below then returns false, while the fields still
				// describe the failure.
				msgCode = -7296;
				msgStr   = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}
		
		/// <summary>
		/// JObject으로 객체를 Load한다.
		/// </summary>
		public bool Load(JObject json) 
		{
			if (json == null) 
			{
				Debug.LogWarning("AnsSearchFriend.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks only the top-level properties in order. Unknown names are skipped, and a
			// repeated name overwrites the earlier value.
			JToken tok = json.First;
			while(tok != null) 
			{
				if (tok is JProperty) 
				{
					JProperty jpro = tok as JProperty;
					string propName = jpro.Name;
					JToken jval = jpro.Value;
					switch(propName) 
					{
					case "msgCode":
						msgCode		= JsonClassUtil.ToInteger(jval);
						break;
					case "msgStr":
						msgStr		= JsonClassUtil.ToString(jval);
						break;
					case "fDataMap":
						// An existing map is reused and loaded into, not replaced. Whether earlier
						// search results survive depends on the map's own Load.
						if (fDataMap == null)
						{
							fDataMap = new FriendDataMap();
						}
						// The map accepts either an object or an array. Any other token leaves the
						// map created but unloaded.
						if(jval is JObject) 
						{
							fDataMap.Load(jval as JObject);
						}
						else if(jval is JArray) 
						{
							fDataMap.Load(jval as JArray);
						}
						break;
					default:
						break;
					}
				}
				tok = tok.Next;
			} // while
			return true;
		}
		
		/// <summary>
		/// 객체의 멤버 변수들을 Json 문자열로 변환한다.
		/// </summary>
		public string Store() 
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		/// <summary>
		/// 객체의 멤버 변수들을 Json 문자열로 변환한다.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting) 
		{
			string jsonText = null;
			JObject jobject = ToJObject();
			if (jobject != null) 
			{
				jsonText = jobject.ToString(formatting);
			}
			return jsonText;
		}
		
		/// <summary>
		/// 객체의 멤버 변수들을 Json 객체(JObject)로 작성하여 반환한다.
		/// </summary>
		public JObject ToJObject() 
		{
			// Any exception while building, including from fDataMap.Store, makes this return null,
			// and Store then returns null too.
			JObject jobj = null;
			try 
			{
				jobj					= new JObject();

			jobj.Add("msgCode", msgCode);
			jobj.Add("msgStr", msgStr);
			// The map is added as its stored JSON string, not as a nested object.
			jobj.Add("fDataMap", (fDataMap != null) ? fDataMap.Store() : null);

			} 
			catch 
			{
				return null;
			}
			return jobj;
		}
		
		/// <summary>
		/// 간접 복사를 지원한다.
		/// value는 AnsSearchFriend 타입이어야 한다.
		/// </summary>
		public bool CopyFrom(object value) 
		{
			// Anything other than this exact type, null included, returns false and leaves the
			// fields untouched.
			if (value is AnsSearchFriend) 
			{
				return CopyFrom((AnsSearchFriend)value);
			}
			return false;
		}
		
		/// <summary>
		/// 간접 복사를 지원한다.
		/// value의 멤버변수 값들을 "현재 객체"로 복사한다.
		/// </summary>
		public bool CopyFrom(AnsSearchFriend value) 
		{
			if (value == null) 
			{
				return false;
			}
			msgCode		= value.msgCode;
			msgStr		    = value.msgStr;
			// An existing map is filled through its own CopyFrom. A null map takes the source's
			// reference, so both replies then share one map.
			if (fDataMap is IJsonClass)
			{
				if (fDataMap == null)
				{
					fDataMap = new FriendDataMap();
				}
				((fDataMap as IJsonClass)).CopyFrom(value.fDataMap);
			}
			else
			{
				fDataMap	    = value.fDataMap;
			}
			return true;
		}
		#endregion // Methods
		
	}  // end of AnsSearchFriend
} // end of namespace
