namespace Msg.Friend
{
	using System;
	
	using UnityEngine;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Data;
	
	/// <summary>
	/// 친구 요청 수락 응답 AnsRequestAcceptFriend
	/// </summary>
	[Serializable]
	public class AnsRequestAcceptFriend : NullCheck, IJsonClass
	{
		/// <summary>자신의 클래스 명칭(AnsRequestAcceptFriend)</summary>
		public const string				ClassName = "AnsRequestAcceptFriend";	
	    #region Member
		/// <summary>메세지 번호</summary>
		public	int						msgCode	= 0;
		/// <summary>메세지 문자열</summary>
		public	string					msgStr	= null;
		/// <summary>친구의 USN(게임서비스식별용인덱스)</summary>
		public	int						f_usn	= 0;
		/// <summary>업적 데이터 맵</summary>
		public	AchieveDataMap			aDataMap	= null;
		/// <summary>받은 편지함 맵</summary>
		public	Mail2Map				mDataMap	= null;
		
		#endregion // Member
		
		// Constructor ------------------------------------------------------------
		#region Constructor
		
		/// <summary>
		/// 생성자
		/// </summary>        
		public AnsRequestAcceptFriend() 
		{
			// Starts from the cleared defaults, so any field missing from a later Load keeps 0 or
			// null.
			Clear();
		}
		
		/// <summary>
		/// 생성자
		/// </summary>        
		public AnsRequestAcceptFriend(int msgCode, string msgStr, int f_usn, AchieveDataMap aDataMap, Mail2Map mDataMap)
		{
			this.msgCode		= msgCode;
			this.msgStr		    = msgStr;
			this.f_usn		    = f_usn;
			this.aDataMap	    = aDataMap;
			this.mDataMap	    = mDataMap;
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
		/// AnsRequestAcceptFriend 내부의 msgCode 값을 반환한다.
		/// </summary>
		public static int Get_msgCode(AnsRequestAcceptFriend value) 
		{
			// A null reply reads as code 0 instead of throwing.
			return (value != null) ? value.msgCode : 0;
		}

		/// <summary>
		/// AnsRequestAcceptFriend 내부의 msgStr 값을 반환한다.
		/// </summary>
		public static string Get_msgStr(AnsRequestAcceptFriend value) 
		{
			return (value != null) ? value.msgStr : null;
		}

		/// <summary>
		/// AnsRequestAcceptFriend 내부의 f_usn 값을 반환한다.
		/// </summary>
		public static int Get_f_usn(AnsRequestAcceptFriend value) 
		{
			return (value != null) ? value.f_usn : 0;
		}

		/// <summary>
		/// AnsRequestAcceptFriend 내부의 aDataMap 값을 반환한다.
		/// </summary>
		public static AchieveDataMap Get_aDataMap(AnsRequestAcceptFriend value) 
		{
			return (value != null) ? value.aDataMap : null;
		}

		/// <summary>
		/// AnsRequestAcceptFriend 내부의 mDataMap 값을 반환한다.
		/// </summary>
		public static Mail2Map Get_mDataMap(AnsRequestAcceptFriend value) 
		{
			return (value != null) ? value.mDataMap : null;
		}

		/// <summary>
		/// AnsRequestAcceptFriend 타입으로 파싱
		/// </summary>
		public static AnsRequestAcceptFriend Parse(string jsonText) 
		{
			// The literal text "null" counts as no reply, so the caller gets null rather than an
			// empty instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
			{
				return null;
			}
			
			AnsRequestAcceptFriend instance = new AnsRequestAcceptFriend();
			// The result of Load is ignored, so a reply that failed to parse still comes back as
			// an instance carrying the error code and message set by Load.
			instance.Load(jsonText);
			return instance;
		}
		
		/// <summary>
		/// AnsRequestAcceptFriend 타입으로 파싱
		/// </summary>
		public static AnsRequestAcceptFriend Parse(JObject json) 
		{
			if (json == null) 
			{
				return null;
			}
			AnsRequestAcceptFriend instance = new AnsRequestAcceptFriend();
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
			f_usn		    = 0;
			aDataMap	    = null;
			mDataMap	    = null;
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
				// into the fields. Load(null) below then logs and returns false, so the caller
				// sees false, but the fields still describe the failure.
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
				Debug.LogWarning("AnsRequestAcceptFriend.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks only the top-level properties in document order. Unknown names are skipped,
			// and a repeated name overwrites the earlier value.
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
					case "f_usn":
						f_usn		= JsonClassUtil.ToInteger(jval);
						break;
					case "aDataMap":
						// An existing map is reused and loaded into, not replaced. Whether older
						// entries survive depends on the map's own Load.
						if (aDataMap == null)
						{
							aDataMap = new AchieveDataMap();
						}
						// The map accepts either an object or an array. Any other token, such as
						// null, leaves the map created but unloaded.
						if(jval is JObject) 
						{
							aDataMap.Load(jval as JObject);
						}
						else if(jval is JArray) 
						{
							aDataMap.Load(jval as JArray);
						}
						break;
					case "mDataMap":
						if (mDataMap == null)
						{
							mDataMap = new Mail2Map();
						}
						if(jval is JObject) 
						{
							mDataMap.Load(jval as JObject);
						}
						else if(jval is JArray) 
						{
							mDataMap.Load(jval as JArray);
						}
						break;
					// Names not listed here are ignored, so extra server fields are harmless.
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
			// Compact output with no indentation.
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
			// Any exception while building, including from a map's ToJArray, makes this return
			// null, and Store then returns null too.
			JObject jobj = null;
			try 
			{
				jobj					= new JObject();

			jobj.Add("msgCode", msgCode);
			jobj.Add("msgStr", msgStr);
			jobj.Add("f_usn", f_usn);
			// The maps are added as nested JSON (their ToJArray). A null map is left out.
			if (aDataMap != null) jobj.Add("aDataMap", aDataMap.ToJArray());
			if (mDataMap != null) jobj.Add("mDataMap", mDataMap.ToJArray());

			} 
			catch 
			{
				return null;
			}
			return jobj;
		}
		
		/// <summary>
		/// 간접 복사를 지원한다.
		/// value는 AnsRequestAcceptFriend 타입이어야 한다.
		/// </summary>
		public bool CopyFrom(object value) 
		{
			// Anything other than this exact type, null included, returns false and leaves the
			// fields untouched.
			if (value is AnsRequestAcceptFriend) 
			{
				return CopyFrom((AnsRequestAcceptFriend)value);
			}
			return false;
		}
		
		/// <summary>
		/// 간접 복사를 지원한다.
		/// value의 멤버변수 값들을 "현재 객체"로 복사한다.
		/// </summary>
		public bool CopyFrom(AnsRequestAcceptFriend value) 
		{
			if (value == null) 
			{
				return false;
			}
			msgCode		= value.msgCode;
			msgStr		    = value.msgStr;
			f_usn		    = value.f_usn;
			// A map that already exists is filled through its own CopyFrom. A null map takes the
			// source's reference, so both replies then share one map object.
			if (aDataMap is IJsonClass)
			{
				if (aDataMap == null)
				{
					aDataMap = new AchieveDataMap();
				}
				((aDataMap as IJsonClass)).CopyFrom(value.aDataMap);
			}
			else
			{
				aDataMap	    = value.aDataMap;
			}
			if (mDataMap is IJsonClass)
			{
				if (mDataMap == null)
				{
					mDataMap = new Mail2Map();
				}
				((mDataMap as IJsonClass)).CopyFrom(value.mDataMap);
			}
			else
			{
				mDataMap	    = value.mDataMap;
			}
			return true;
		}
		#endregion // Methods
		
	}  // end of AnsRequestAcceptFriend
} // end of namespace
