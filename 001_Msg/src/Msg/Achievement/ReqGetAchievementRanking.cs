/*
 * Request message holding one user serial, usn, which it converts to and from JSON under the key
 * "usn". Parse and Load(string) go through Load(JObject), which sets usn only when that key is
 * present, while Store builds its text from ToJObject. Clear and the parameterless constructor set
 * usn to 0, which is also what Get_usn returns for a null request.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using UnityEngine;

namespace Msg.Achievement {
	/**
	 * @brief 업적 랭킹 획득 요청 메시지
	 *
	 * @see Msg.Achievement.AnsGetAchievementRanking
	 */
	[Serializable]
	public class ReqGetAchievementRanking : NullCheck, IJsonClass {
		public const string ClassName = "ReqGetAchievementRanking";
		/**
		 * @brief 친구 업적 포인트의 기준이 될 유저 시리얼
		 */
		public int                         usn                            ;
		
		public ReqGetAchievementRanking() {
			Clear();
		}
		
		/// <summary>
		/// Stores the serial as given, without a range check.
		/// </summary>
		public ReqGetAchievementRanking( int usn ) {
			this.usn                         = usn                        ;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		public static int Get_usn( ReqGetAchievementRanking value )
		{
			return value != null ? value.usn : 0;
		}
		
		/// <summary>
		/// Returns null for null, empty or "null" text; any other text gives a new request, with
		/// usn 0 if the text fails to parse or has no "usn" key.
		/// </summary>
		public static ReqGetAchievementRanking Parse(string jsonText) {
			if( string.IsNullOrEmpty(jsonText) == true || jsonText == "null" )
				return null;
			
			ReqGetAchievementRanking value = new ReqGetAchievementRanking();
			value.Load(jsonText);
			return value;
		}
		
		public static ReqGetAchievementRanking Parse(JObject json) {
			if( json == null )
				return null;
			
			ReqGetAchievementRanking value = new ReqGetAchievementRanking();
			value.Load(json);
			return value;
		}
		
		public void Clear()
		{
			this.usn                         = 0;
		}
		
		/// <summary>
		/// Malformed text is logged and leaves json null, so the JObject overload logs again and
		/// returns false with usn unchanged.
		/// </summary>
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
				Debug.LogWarning( e.ToString() );
			}
			return Load(json);
		}
		
		/// <summary>
		/// Does not reset usn first, so loading "{}" returns true and keeps the current value.
		/// </summary>
		public bool Load(JObject json)
		{
			if( json == null )
			{
				Debug.LogWarning("ReqGetAchievementRanking.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if(jt is JProperty)
				{
					switch( ((JProperty)jt).Name )
					{
						case "usn"                     : this.usn                      = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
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
		/// Builds an object with the single "usn" key; the catch returns null if building it
		/// throws.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add( "usn"                      , this.usn );
			}
			catch {
				return null;
			}
			
			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if(value is ReqGetAchievementRanking)
			{
				return CopyFrom((ReqGetAchievementRanking)value);
			}
			return false;
		}
		
		/// <summary>
		/// A null source returns false and leaves usn as it was.
		/// </summary>
		public bool CopyFrom( ReqGetAchievementRanking value )
		{
			if( value == null )
				return false;
			
			this.usn                      = value.usn                      ;
			
			return true;
		}
	}
}
