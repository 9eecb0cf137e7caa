/*
 * Holds one mission-battle start record as fourteen integer fields and moves it between JSON text,
 * JObject trees and other instances. Parse(string) and Load(string) turn text into a JObject and
 * pass it to Load(JObject), which walks the properties and assigns each key it recognizes. Store
 * builds its text through ToJObject using the same key names, so a stored record loads back into
 * equal fields. Clear zeroes every field and is what the parameterless constructor runs, so any
 * field the JSON leaves out of a freshly built object reads 0. The static Get_ helpers read one
 * field and give 0 for a null record.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using UnityEngine;

namespace Log {
	/**
	 * @brief 임무 진행 시 사용된 정보
	 */
	[Serializable]
	public class LogStartMissionBattle : NullCheck, IJsonClass {
		/// <summary>
		/// Returned by GetClassName; it is a constant, so it stays the same if the class is renamed
		/// unless it is edited too.
		/// </summary>
		public const string ClassName = "LogStartMissionBattle";
		/**
		 * @brief 시리얼
		 */
		public int                         sn                             ;
		/**
		 * @brief 캐릭터가 사용된 유저
		 */
		public int                         userSN                         ;
		/**
		 * @brief 임무 지역
		 */
		public int                         infoMisisonAreaSN              ;
		/**
		 * @brief 진행시 배틀피로도
		 */
		public int                         staminaCost                    ;
		/**
		 * @brief 1번 출격 캐릭터
		 */
		public int                         character1SN                   ;
		/**
		 * @brief 1번 출격 캐릭터 진행 전 배틀피로도
		 */
		public int                         character1StaminaFrom          ;
		/**
		 * @brief 1번 출격 캐릭터 진행 후 배틀피로도
		 */
		public int                         character1StaminaTo            ;
		/**
		 * @brief 2번 출격 캐릭터
		 */
		public int                         character2SN                   ;
		/**
		 * @brief 2번 출격 캐릭터 진행 전 배틀피로도
		 */
		public int                         character2StaminaFrom          ;
		/**
		 * @brief 2번 출격 캐릭터 진행 후 배틀피로도
		 */
		public int                         character2StaminaTo            ;
		/**
		 * @brief 3번 출격 캐릭터
		 */
		public int                         character3SN                   ;
		/**
		 * @brief 3번 출격 캐릭터 진행 전 배틀피로도
		 */
		public int                         character3StaminaFrom          ;
		/**
		 * @brief 3번 출격 캐릭터 진행 후 배틀피로도
		 */
		public int                         character3StaminaTo            ;
		/**
		 * @brief 플레이어가 요청한 우정 캐릭터(우정 캐릭터 없으면 0)
		 */
		public int                         friendCharacterSN              ;
		
		/// <summary>
		/// Runs Clear so every field starts at 0; Parse relies on this so that keys absent from the
		/// JSON come out as 0.
		/// </summary>
		public LogStartMissionBattle() {
			Clear();
		}
		
		/// <summary>
		/// Stores each argument in its field exactly as given, with no range checks, so negative or
		/// out-of-range serials and stamina values are kept unchanged.
		/// </summary>
		public LogStartMissionBattle( int sn, int userSN, int infoMisisonAreaSN, int staminaCost, int character1SN, int character1StaminaFrom, int character1StaminaTo, int character2SN, int character2StaminaFrom, int character2StaminaTo, int character3SN, int character3StaminaFrom, int character3StaminaTo, int friendCharacterSN ) {
			this.sn                          = sn                         ;
			this.userSN                      = userSN                     ;
			this.infoMisisonAreaSN           = infoMisisonAreaSN          ;
			this.staminaCost                 = staminaCost                ;
			this.character1SN                = character1SN               ;
			this.character1StaminaFrom       = character1StaminaFrom      ;
			this.character1StaminaTo         = character1StaminaTo        ;
			this.character2SN                = character2SN               ;
			this.character2StaminaFrom       = character2StaminaFrom      ;
			this.character2StaminaTo         = character2StaminaTo        ;
			this.character3SN                = character3SN               ;
			this.character3StaminaFrom       = character3StaminaFrom      ;
			this.character3StaminaTo         = character3StaminaTo        ;
			this.friendCharacterSN           = friendCharacterSN          ;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		/// <summary>
		/// Every static Get_ helper follows this pattern: a null record yields 0, so a caller
		/// cannot tell a missing record from one whose field really is 0.
		/// </summary>
		public static int Get_sn( LogStartMissionBattle value )
		{
			return value != null ? value.sn : 0;
		}
		
		public static int Get_userSN( LogStartMissionBattle value )
		{
			return value != null ? value.userSN : 0;
		}
		
		public static int Get_infoMisisonAreaSN( LogStartMissionBattle value )
		{
			return value != null ? value.infoMisisonAreaSN : 0;
		}
		
		public static int Get_staminaCost( LogStartMissionBattle value )
		{
			return value != null ? value.staminaCost : 0;
		}
		
		public static int Get_character1SN( LogStartMissionBattle value )
		{
			return value != null ? value.character1SN : 0;
		}
		
		public static int Get_character1StaminaFrom( LogStartMissionBattle value )
		{
			return value != null ? value.character1StaminaFrom : 0;
		}
		
		public static int Get_character1StaminaTo( LogStartMissionBattle value )
		{
			return value != null ? value.character1StaminaTo : 0;
		}
		
		public static int Get_character2SN( LogStartMissionBattle value )
		{
			return value != null ? value.character2SN : 0;
		}
		
		public static int Get_character2StaminaFrom( LogStartMissionBattle value )
		{
			return value != null ? value.character2StaminaFrom : 0;
		}
		
		public static int Get_character2StaminaTo( LogStartMissionBattle value )
		{
			return value != null ? value.character2StaminaTo : 0;
		}
		
		public static int Get_character3SN( LogStartMissionBattle value )
		{
			return value != null ? value.character3SN : 0;
		}
		
		public static int Get_character3StaminaFrom( LogStartMissionBattle value )
		{
			return value != null ? value.character3StaminaFrom : 0;
		}
		
		public static int Get_character3StaminaTo( LogStartMissionBattle value )
		{
			return value != null ? value.character3StaminaTo : 0;
		}
		
		/// <summary>
		/// Because 0 also means no friend character here, Get_friendCharacterSN(null) and a record
		/// without a friend character both return 0.
		/// </summary>
		public static int Get_friendCharacterSN( LogStartMissionBattle value )
		{
			return value != null ? value.friendCharacterSN : 0;
		}
		
		/// <summary>
		/// Returns null only for null, empty or the literal text "null". Any other text gives a new
		/// instance even when parsing fails, because Load's bool is ignored; for example,
		/// Parse("{") returns a record with every field still 0.
		/// </summary>
		public static LogStartMissionBattle Parse(string jsonText) {
			if( string.IsNullOrEmpty(jsonText) == true || jsonText == "null" )
				return null;
			
			LogStartMissionBattle value = new LogStartMissionBattle();
			value.Load(jsonText);
			return value;
		}
		
		/// <summary>
		/// Same contract as the string overload: null in gives null out, otherwise a new instance
		/// filled by Load whether or not any key matched.
		/// </summary>
		public static LogStartMissionBattle Parse(JObject json) {
			if( json == null )
				return null;
			
			LogStartMissionBattle value = new LogStartMissionBattle();
			value.Load(json);
			return value;
		}
		
		/// <summary>
		/// Resets all fourteen fields to 0, the same state the parameterless constructor produces.
		/// </summary>
		public void Clear()
		{
			this.sn                          = 0;
			this.userSN                      = 0;
			this.infoMisisonAreaSN           = 0;
			this.staminaCost                 = 0;
			this.character1SN                = 0;
			this.character1StaminaFrom       = 0;
			this.character1StaminaTo         = 0;
			this.character2SN                = 0;
			this.character2StaminaFrom       = 0;
			this.character2StaminaTo         = 0;
			this.character3SN                = 0;
			this.character3StaminaFrom       = 0;
			this.character3StaminaTo         = 0;
			this.friendCharacterSN           = 0;
		}
		
		/// <summary>
		/// Uses sn as the record's primary key value.
		/// </summary>
		public int GetPK1() { return this.sn; }
		
		/// <summary>
		/// For null, empty or "null" text it returns false without touching any field. On malformed
		/// text the parse exception is logged and json stays null, so Load(JObject) logs a second
		/// warning and returns false, leaving the fields as they were.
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
		/// Does not clear first: keys missing from json keep their current values, and they are 0
		/// only on a fresh object. Names are matched case-sensitively and unknown keys are skipped.
		/// It returns true even when nothing matched, so "{}" loads successfully and changes
		/// nothing.
		/// </summary>
		public bool Load(JObject json)
		{
			if( json == null )
			{
				Debug.LogWarning("LogStartMissionBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the object's children from First through Next; only JProperty tokens are
			// examined.
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if(jt is JProperty)
				{
					switch( ((JProperty)jt).Name )
					{
						// Each case string must match the key ToJObject writes for the same field,
						// spelling included, or a stored record will not load back into that
						// field.
						case "sn"                      : this.sn                       = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "userSN"                  : this.userSN                   = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "infoMisisonAreaSN"       : this.infoMisisonAreaSN        = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "staminaCost"             : this.staminaCost              = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character1SN"            : this.character1SN             = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character1StaminaFrom"   : this.character1StaminaFrom    = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character1StaminaTo"     : this.character1StaminaTo      = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character2SN"            : this.character2SN             = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character2StaminaFrom"   : this.character2StaminaFrom    = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character2StaminaTo"     : this.character2StaminaTo      = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character3SN"            : this.character3SN             = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character3StaminaFrom"   : this.character3StaminaFrom    = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "character3StaminaTo"     : this.character3StaminaTo      = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
						case "friendCharacterSN"       : this.friendCharacterSN        = JsonClassUtil.ToInteger( ((JProperty)jt).Value ); break;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Produces compact JSON with no indentation.
		/// </summary>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Returns null whenever ToJObject returns null; otherwise it returns the JSON text in the
		/// requested formatting.
		/// </summary>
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
		/// Adds every field under its key in declaration order. If any Add throws, the catch
		/// returns null rather than a partly filled object.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add( "sn"                       , this.sn );
				json.Add( "userSN"                   , this.userSN );
				json.Add( "infoMisisonAreaSN"        , this.infoMisisonAreaSN );
				json.Add( "staminaCost"              , this.staminaCost );
				json.Add( "character1SN"             , this.character1SN );
				json.Add( "character1StaminaFrom"    , this.character1StaminaFrom );
				json.Add( "character1StaminaTo"      , this.character1StaminaTo );
				json.Add( "character2SN"             , this.character2SN );
				json.Add( "character2StaminaFrom"    , this.character2StaminaFrom );
				json.Add( "character2StaminaTo"      , this.character2StaminaTo );
				json.Add( "character3SN"             , this.character3SN );
				json.Add( "character3StaminaFrom"    , this.character3StaminaFrom );
				json.Add( "character3StaminaTo"      , this.character3StaminaTo );
				json.Add( "friendCharacterSN"        , this.friendCharacterSN );
			}
			catch {
				return null;
			}
			
			return json;
		}
		
		/// <summary>
		/// Returns false for null or for any object of another type, because the is test fails in
		/// both cases.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is LogStartMissionBattle)
			{
				return CopyFrom((LogStartMissionBattle)value);
			}
			return false;
		}
		
		/// <summary>
		/// A null source returns false and leaves this record unchanged; otherwise all fourteen
		/// fields are copied and it returns true.
		/// </summary>
		public bool CopyFrom( LogStartMissionBattle value )
		{
			if( value == null )
				return false;
			
			
			this.sn                       = value.sn                       ;
			this.userSN                   = value.userSN                   ;
			this.infoMisisonAreaSN        = value.infoMisisonAreaSN        ;
			this.staminaCost              = value.staminaCost              ;
			this.character1SN             = value.character1SN             ;
			this.character1StaminaFrom    = value.character1StaminaFrom    ;
			this.character1StaminaTo      = value.character1StaminaTo      ;
			this.character2SN             = value.character2SN             ;
			this.character2StaminaFrom    = value.character2StaminaFrom    ;
			this.character2StaminaTo      = value.character2StaminaTo      ;
			this.character3SN             = value.character3SN             ;
			this.character3StaminaFrom    = value.character3StaminaFrom    ;
			this.character3StaminaTo      = value.character3StaminaTo      ;
			this.friendCharacterSN        = value.friendCharacterSN        ;
			
			return true;
		}
	}
}
