/*
 * Carries the answer to a friend achievement point request: a result code, a message and an
 * achievement point map, and converts them to and from JSON. Load(string) parses the text and
 * passes it to Load(JObject), which sets the scalar fields and loads the nested map into a map it
 * creates or reuses. ToJObject writes the map through the map's own Store, so it needs a non-null
 * map. If parsing fails, an error code and message are left in msgCode and msgStr while Load
 * returns false.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using UnityEngine;

namespace Msg.Achievement {
	/**
	 * @brief 친구 업적 포인트 획득 응답 메시지
	 *
	 * @see Msg.Achievement.ReqGetFriendAchievementPoint
	 */
	[Serializable]
	public class AnsGetFriendAchievementPoint : NullCheck, IJsonClass {
		public const string ClassName = "AnsGetFriendAchievementPoint";
		/**
		 * @brief 전송 결과 코드
		 *
		 *	<pre>
		 *
		 *  :: 성공
		 *  =============================================================================
		 *	Common.OK
		 *	Common.OVERLAP_EVENT                                  // 중복된 이벤트
		 *	Common.OVERLAP_WINDOW                                 // 중복된 윈도우
		 *
		 *  :: 오류
		 *  =============================================================================
		 *	Common.FAIL
		 *	Common.NOT_ACCESSIBLE_USER_SN
		 *	Common.NOT_ACCESSIBLE_PLATFORM
		 *	Common.NOT_ACCESSIBLE_PLATFORM_ID
		 *	Common.EXCEPTION_SERVER                               // 서버 익셉션 발생
		 *
		 *	</pre>
		 *
		 * @see Common.MSG_CODE
		 */
		public int                         msgCode                        ;
		/**
		 * @brief 전송 결과 메시지
		 */
		public string                      msgStr                         ;
		/// <summary>
		/// Null until Load sees a "uarDataMap" key or a map is passed to the constructor.
		/// </summary>
		public Data.AchievementPointMap    uarDataMap                     ;
		
		public AnsGetFriendAchievementPoint() {
			Clear();
		}
		
		/// <summary>
		/// Keeps the caller's map reference rather than copying the map.
		/// </summary>
		public AnsGetFriendAchievementPoint( int msgCode, string msgStr, Data.AchievementPointMap uarDataMap ) {
			this.msgCode                     = msgCode                    ;
			this.msgStr                      = msgStr                     ;
			this.uarDataMap                  = uarDataMap                 ;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		public static int Get_msgCode( AnsGetFriendAchievementPoint value )
		{
			return value != null ? value.msgCode : 0;
		}
		
		public static string Get_msgStr( AnsGetFriendAchievementPoint value )
		{
			return value != null ? value.msgStr : null;
		}
		
		public static Data.AchievementPointMap Get_uarDataMap( AnsGetFriendAchievementPoint value )
		{
			return value != null ? value.uarDataMap : null;
		}
		
		/// <summary>
		/// Gives null only for null, empty or "null" text; malformed text still yields an instance
		/// whose msgCode and msgStr describe the parse failure.
		/// </summary>
		public static AnsGetFriendAchievementPoint Parse(string jsonText) {
			if( string.IsNullOrEmpty(jsonText) == true || jsonText == "null" )
				return null;
			
			AnsGetFriendAchievementPoint value = new AnsGetFriendAchievementPoint();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsGetFriendAchievementPoint Parse(JObject json) {
			if( json == null )
				return null;
			
			AnsGetFriendAchievementPoint value = new AnsGetFriendAchievementPoint();
			value.Load(json);
			return value;
		}
		
		/// <summary>
		/// Sets the map to null, so an answer that is only cleared cannot be stored until a map is
		/// assigned or loaded.
		/// </summary>
		public void Clear()
		{
			this.msgCode                     = 0;
			this.msgStr                      = null;
			this.uarDataMap                  = null;
		}
		
		public bool Load(string jsonText)
		{
			if( string.IsNullOrEmpty(jsonText) == true || jsonText == "null" )
				return false;
			
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch( Exception e )
			{
				// The error code and formatted "COMMON_ERROR_MSG" text stay on the object after
				// the following Load(null) call returns false.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning( e.ToString() );
			}
			return Load(json);
		}
		
		/// <summary>
		/// Leaves fields untouched for keys that are absent and ignores keys it does not know;
		/// returns true after walking all properties.
		/// </summary>
		public bool Load(JObject json)
		{
			if( json == null )
			{
				Debug.LogWarning("AnsGetFriendAchievementPoint.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if(jt is JProperty)
				{
					switch( ((JProperty)jt).Name )
					{
						case "msgCode"                 : this.msgCode                  = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "msgStr"                  : this.msgStr                   = JsonClassUtil.ToString ( ((JProperty)jt).Value ); break;
						// Loads into the current map when one exists. A value that is neither an
						// object nor an array leaves a newly created, unloaded map.
						case "uarDataMap"              : 
							if( this.uarDataMap == null ) this.uarDataMap = new Data.AchievementPointMap();
							if( ((JProperty)jt).Value is JObject )
							{
								this.uarDataMap.Load( ((JProperty)jt).Value as JObject); 
							}
							else if( ((JProperty)jt).Value is JArray )
							{
								this.uarDataMap.Load( ((JProperty)jt).Value as JArray); 
							}
						break;
					}
				}
			}
			return true;
		}
		
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if( json != null ) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		
		/// <summary>
		/// If uarDataMap is null, the Store call throws, the catch returns null, and Store then
		/// returns null as well.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add( "msgCode"                  , this.msgCode );
				json.Add( "msgStr"                   , this.msgStr );
				json.Add( "uarDataMap"               , this.uarDataMap.Store() );
			}
			catch {
				return null;
			}
			
			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if(value is AnsGetFriendAchievementPoint)
			{
				return CopyFrom((AnsGetFriendAchievementPoint)value);
			}
			return false;
		}
		
		public bool CopyFrom( AnsGetFriendAchievementPoint value )
		{
			if( value == null )
				return false;
			
			this.msgCode                  = value.msgCode                  ;
			this.msgStr                   = value.msgStr                   ;
			// A non-null current map that is an IJsonClass receives a copy of the source map's
			// contents; a null current map fails the test and takes the source's reference
			// directly.
			if( this.uarDataMap is IJsonClass ) {
				if( this.uarDataMap == null ) this.uarDataMap = new Data.AchievementPointMap();
				(this.uarDataMap as IJsonClass).CopyFrom(value.uarDataMap);
			} else {
				this.uarDataMap               = value.uarDataMap               ;
			}
			
			return true;
		}
	}
}
