/*
 * Carries the answer to an achievement ranking request: a result code and message, an achievement
 * point map and a rank, and converts it to and from JSON. Text passes through Load(string) into
 * Load(JObject), which fills the scalar fields and loads the nested map in place. ToJObject writes
 * the map using the map's own Store result. When the text cannot be parsed, Load(string) writes an
 * error code and a formatted message into msgCode and msgStr before failing, so a caller that
 * ignores the bool can still detect the failure from those fields.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using UnityEngine;

namespace Msg.Achievement {
	/**
	 * @brief 업적 랭킹 획득 응답 메시지
	 *
	 * @see Msg.Achievement.ReqGetAchievementRanking
	 */
	[Serializable]
	public class AnsGetAchievementRanking : NullCheck, IJsonClass {
		public const string ClassName = "AnsGetAchievementRanking";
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
		/// Null after Clear; Load creates it the first time a "uarDataMap" key appears.
		/// </summary>
		public Data.AchievementPointMap    uarDataMap                     ;
		public int                         rank                           ;
		
		public AnsGetAchievementRanking() {
			Clear();
		}
		
		/// <summary>
		/// Keeps the given map reference itself, so later changes to that map show up in this
		/// message.
		/// </summary>
		public AnsGetAchievementRanking( int msgCode, string msgStr, Data.AchievementPointMap uarDataMap, int rank ) {
			this.msgCode                     = msgCode                    ;
			this.msgStr                      = msgStr                     ;
			this.uarDataMap                  = uarDataMap                 ;
			this.rank                        = rank                       ;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		public static int Get_msgCode( AnsGetAchievementRanking value )
		{
			return value != null ? value.msgCode : 0;
		}
		
		public static string Get_msgStr( AnsGetAchievementRanking value )
		{
			return value != null ? value.msgStr : null;
		}
		
		public static Data.AchievementPointMap Get_uarDataMap( AnsGetAchievementRanking value )
		{
			return value != null ? value.uarDataMap : null;
		}
		
		public static int Get_rank( AnsGetAchievementRanking value )
		{
			return value != null ? value.rank : 0;
		}
		
		/// <summary>
		/// Returns a non-null answer for any text other than null, empty or "null"; if that text
		/// fails to parse, the returned object carries the error code and message set by Load.
		/// </summary>
		public static AnsGetAchievementRanking Parse(string jsonText) {
			if( string.IsNullOrEmpty(jsonText) == true || jsonText == "null" )
				return null;
			
			AnsGetAchievementRanking value = new AnsGetAchievementRanking();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsGetAchievementRanking Parse(JObject json) {
			if( json == null )
				return null;
			
			AnsGetAchievementRanking value = new AnsGetAchievementRanking();
			value.Load(json);
			return value;
		}
		
		/// <summary>
		/// Clears the map reference to null rather than emptying it, so ToJObject on a cleared
		/// answer has no map to store.
		/// </summary>
		public void Clear()
		{
			this.msgCode                     = 0;
			this.msgStr                      = null;
			this.uarDataMap                  = null;
			this.rank                        = 0;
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
				// Sets the parse-failure code and a message formatted from the "COMMON_ERROR_MSG"
				// key. Load(null) then returns false without clearing them, so they remain on the
				// object.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning( e.ToString() );
			}
			return Load(json);
		}
		
		/// <summary>
		/// Does not reset fields first, so keys absent from json keep their previous values.
		/// Unknown keys are ignored, and it returns true once the walk ends.
		/// </summary>
		public bool Load(JObject json)
		{
			if( json == null )
			{
				Debug.LogWarning("AnsGetAchievementRanking.Load : Cannot load JObject(null)!");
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
						// Reuses an existing map and loads into it instead of replacing it. If the
						// value is neither an object nor an array, for example JSON null, the map
						// is created but left unloaded.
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
						case "rank"                    : this.rank                     = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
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
		/// With uarDataMap null, as after Clear or the parameterless constructor, the Store call
		/// throws and the catch returns null, so Store() on such an answer returns null.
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
				json.Add( "rank"                     , this.rank );
			}
			catch {
				return null;
			}
			
			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if(value is AnsGetAchievementRanking)
			{
				return CopyFrom((AnsGetAchievementRanking)value);
			}
			return false;
		}
		
		public bool CopyFrom( AnsGetAchievementRanking value )
		{
			if( value == null )
				return false;
			
			this.msgCode                  = value.msgCode                  ;
			this.msgStr                   = value.msgStr                   ;
			// When the current map is non-null and is an IJsonClass, the source map's contents are
			// copied into it. When it is null the test fails, and the source's map reference is
			// shared instead of copied.
			if( this.uarDataMap is IJsonClass ) {
				if( this.uarDataMap == null ) this.uarDataMap = new Data.AchievementPointMap();
				(this.uarDataMap as IJsonClass).CopyFrom(value.uarDataMap);
			} else {
				this.uarDataMap               = value.uarDataMap               ;
			}
			this.rank                     = value.rank                     ;
			
			return true;
		}
	}
}
