/*
 * Defines five arena request messages, each a flat set of int or string fields carried as JSON. A
 * message is either built with its field constructor and turned into text by Store, which goes
 * through ToJObject, or read back by Parse, which creates a cleared instance and hands the text or
 * JObject to Load. Load walks the object's properties and assigns only the names it knows, so JSON
 * keys must match the field names exactly. The static Get_ helpers and CopyFrom let callers read
 * or copy fields from instances that may be null or of another type.
 */
using System;
using System.Collections.Generic;



using Data;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Msg.Arena
{
	#region Request 요청

	// 시즌 기사단 명성 획득 내역 요청
	[Serializable]
	public class ReqGetArenaHonor : NullCheck, IJsonClass
	{
		/// <summary>
		/// Returned by GetClassName as this message's type name.
		/// </summary>
		public const string ClassName = "ReqGetArenaHonor";

		/// 시즌
		public int season;

		static Dictionary<string, int> dicField = null;

		/// <summary>
		/// Starts from the Clear defaults (season 0), which is the state Parse loads into.
		/// </summary>
		public ReqGetArenaHonor ()
		{
			Clear ();
		}

		/// <summary>
		/// Skips Clear but assigns the only field, so the result is fully defined.
		/// </summary>
		public ReqGetArenaHonor ( int season)
		{

			this.season = season;
		}

		public string GetClassName ()
		{
			return ClassName;
		}

		/// <summary>
		/// Lets callers read season without their own null check: a null message yields 0, which
		/// looks the same as a real season of 0.
		/// </summary>
		public static int Get_season ( ReqGetArenaHonor value)
		{
			return value != null ? value.season : 0;
		}
	
		/// <summary>
		/// Returns null only for empty text or the literal "null"; any other text yields an
		/// instance even when Load fails, so malformed JSON gives a message with season still 0.
		/// </summary>
		static public ReqGetArenaHonor Parse(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;

			ReqGetArenaHonor state = new ReqGetArenaHonor ();
			state.Load (jsonText);
			return state;
		}

		static public ReqGetArenaHonor Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqGetArenaHonor data = new ReqGetArenaHonor ();
			data.Load (json);
			return data;
		}

		public void Clear()
		{		
			season = 0;
		}
		
		/// <summary>
		/// On a parse error the exception is logged and json stays null, so the following
		/// Load(JObject) logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;

			JObject json = null;
 
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
           
			return Load(json);
		}
		
		/// <summary>
		/// Does not Clear first: fields whose keys are absent keep their current values and unknown
		/// keys are ignored. If a key repeats, the last occurrence wins because properties are
		/// visited in document order.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetArenaHonor.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
			{
				if (jtoken is JProperty)
				{
					JProperty jproperty = jtoken as JProperty;

					switch(jproperty.Name)
					{
					case "season" :
						season = JsonClassUtil.ToInteger(jproperty.Value);
						break;
					}
			   }
			}       
		
			return true;
		}
		
		public string Store()
		{
			// Formatting.None gives compact single-line JSON, for example {"season":3} for season
			// 3.
			return Store (Formatting.None);
		}

		/// <summary>
		/// Returns null instead of throwing when ToJObject could not build the object.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string storeString = null;
          
			JObject jsonNodes = ToJObject();
			if (jsonNodes != null)
			{
				storeString = jsonNodes.ToString(formatting);
			}
			
			return storeString;
		}
		
		/// <summary>
		/// Writes the same key Load reads, so Store output fed to Parse restores an equal message;
		/// any exception while building yields null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("season", season );
			}
			catch
			{
				return null;
			}
			return json;
		}

		/// <summary>
		/// Copies only when value is a ReqGetArenaHonor; null or any other type returns false and
		/// leaves the fields unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is ReqGetArenaHonor)
				return CopyFrom ((ReqGetArenaHonor)value);

			return false;
		}

		/// <summary>
		/// Plain field copy; a null source returns false without touching the current state.
		/// </summary>
		public bool CopyFrom(ReqGetArenaHonor value)
		{
			if (value == null)
				return false;

			season = value.season;

			return true;
		}
	}




	// 시즌 명예의 전당 요청
	[Serializable]
	public class ReqGetArenaRanking : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqGetArenaRanking";

		/// 시즌
		public int season;
		/// 시작 옵셋
		public int offset;
		/// 가져오는 개수
		public int count;
		/// 명예의 전당 최초 조회 여부, 최초 조회서버 출력기준시간5분
		public string is_first;

		static Dictionary<string, int> dicField = null;

		public ReqGetArenaRanking ()
		{
			Clear ();
		}

		/// <summary>
		/// Skips Clear but assigns all four fields, so nothing is left undefined.
		/// </summary>
		public ReqGetArenaRanking ( int season, int offset, int count, string is_first)
		{

			this.season = season;
			this.offset = offset;
			this.count = count;
			this.is_first = is_first;
		}

		public string GetClassName ()
		{
			return ClassName;
		}

		public static int Get_season ( ReqGetArenaRanking value)
		{
			return value != null ? value.season : 0;
		}
	
		public static int Get_offset ( ReqGetArenaRanking value)
		{
			return value != null ? value.offset : 0;
		}
	
		public static int Get_count ( ReqGetArenaRanking value)
		{
			return value != null ? value.count : 0;
		}
	
		/// <summary>
		/// Returns null both for a null message and for one whose is_first was never set.
		/// </summary>
		public static string Get_is_first ( ReqGetArenaRanking value)
		{
			return value != null ? value.is_first : null;
		}
	
		/// <summary>
		/// Any non-empty text other than "null" yields an instance; fields stay at the Clear
		/// defaults wherever parsing failed or keys are missing.
		/// </summary>
		static public ReqGetArenaRanking Parse(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;

			ReqGetArenaRanking state = new ReqGetArenaRanking ();
			state.Load (jsonText);
			return state;
		}

		static public ReqGetArenaRanking Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqGetArenaRanking data = new ReqGetArenaRanking ();
			data.Load (json);
			return data;
		}

		public void Clear()
		{		
			season = 0;
			offset = 0;
			count = 0;
			is_first = null;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;

			JObject json = null;
 
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
           
			return Load(json);
		}
		
		/// <summary>
		/// Three keys are read as integers and is_first as a string; for example
		/// {"season":2,"offset":20,"count":10} sets those three and leaves is_first as it was.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetArenaRanking.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
			{
				if (jtoken is JProperty)
				{
					JProperty jproperty = jtoken as JProperty;

					switch(jproperty.Name)
					{
					case "season" :
						season = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "offset" :
						offset = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "count" :
						count = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "is_first" :
						is_first = JsonClassUtil.ToString(jproperty.Value);
						break;
					}
			   }
			}       
		
			return true;
		}
		
		public string Store()
		{
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string storeString = null;
          
			JObject jsonNodes = ToJObject();
			if (jsonNodes != null)
			{
				storeString = jsonNodes.ToString(formatting);
			}
			
			return storeString;
		}
		
		/// <summary>
		/// All four keys are always written, is_first included even when it is null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("season", season );
				json.Add("offset", offset );
				json.Add("count", count );
				json.Add("is_first", is_first );
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqGetArenaRanking)
				return CopyFrom ((ReqGetArenaRanking)value);

			return false;
		}

		/// <summary>
		/// Copies the is_first reference; strings are immutable, so the two messages cannot change
		/// each other through it.
		/// </summary>
		public bool CopyFrom(ReqGetArenaRanking value)
		{
			if (value == null)
				return false;

			season = value.season;
			offset = value.offset;
			count = value.count;
			is_first = value.is_first;

			return true;
		}
	}




	// 시즌 전투기록 요청
	[Serializable]
	public class ReqGetArenaRecord : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqGetArenaRecord";

		/// 시즌
		public int season;

		static Dictionary<string, int> dicField = null;

		/// <summary>
		/// Starts from season 0, the state Parse loads into.
		/// </summary>
		public ReqGetArenaRecord ()
		{
			Clear ();
		}

		public ReqGetArenaRecord ( int season)
		{

			this.season = season;
		}

		public string GetClassName ()
		{
			return ClassName;
		}

		public static int Get_season ( ReqGetArenaRecord value)
		{
			return value != null ? value.season : 0;
		}
	
		/// <summary>
		/// Same contract as the other Parse overloads: non-empty text other than "null" always
		/// yields an instance, possibly still at defaults.
		/// </summary>
		static public ReqGetArenaRecord Parse(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;

			ReqGetArenaRecord state = new ReqGetArenaRecord ();
			state.Load (jsonText);
			return state;
		}

		static public ReqGetArenaRecord Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqGetArenaRecord data = new ReqGetArenaRecord ();
			data.Load (json);
			return data;
		}

		public void Clear()
		{		
			season = 0;
		}
		
		/// <summary>
		/// A parse exception is only logged; the false result comes from the null check in
		/// Load(JObject).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;

			JObject json = null;
 
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
           
			return Load(json);
		}
		
		/// <summary>
		/// Recognises only the season key; other keys are ignored and an absent season keeps its
		/// current value.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetArenaRecord.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
			{
				if (jtoken is JProperty)
				{
					JProperty jproperty = jtoken as JProperty;

					switch(jproperty.Name)
					{
					case "season" :
						season = JsonClassUtil.ToInteger(jproperty.Value);
						break;
					}
			   }
			}       
		
			return true;
		}
		
		public string Store()
		{
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string storeString = null;
          
			JObject jsonNodes = ToJObject();
			if (jsonNodes != null)
			{
				storeString = jsonNodes.ToString(formatting);
			}
			
			return storeString;
		}
		
		/// <summary>
		/// The single season key matches what Load reads, so the round trip through Store and Parse
		/// is lossless.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("season", season );
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqGetArenaRecord)
				return CopyFrom ((ReqGetArenaRecord)value);

			return false;
		}

		public bool CopyFrom(ReqGetArenaRecord value)
		{
			if (value == null)
				return false;

			season = value.season;

			return true;
		}
	}




	// 시즌 전투류를 보여준다.
	[Serializable]
	public class ReqGetLogArenaBattle : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqGetLogArenaBattle";

		/// 0 은 기본값.
		public int season;
		/// 몇개를 가져올 것인가 0 보낼 경우 모두를 가져온다.
		public int maxCount;

		static Dictionary<string, int> dicField = null;

		public ReqGetLogArenaBattle ()
		{
			Clear ();
		}

		/// <summary>
		/// Skips Clear but assigns both fields.
		/// </summary>
		public ReqGetLogArenaBattle ( int season, int maxCount)
		{

			this.season = season;
			this.maxCount = maxCount;
		}

		public string GetClassName ()
		{
			return ClassName;
		}

		public static int Get_season ( ReqGetLogArenaBattle value)
		{
			return value != null ? value.season : 0;
		}
	
		/// <summary>
		/// A null message yields 0, which under the field's own rule requests every entry rather
		/// than none.
		/// </summary>
		public static int Get_maxCount ( ReqGetLogArenaBattle value)
		{
			return value != null ? value.maxCount : 0;
		}
	
		static public ReqGetLogArenaBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;

			ReqGetLogArenaBattle state = new ReqGetLogArenaBattle ();
			state.Load (jsonText);
			return state;
		}

		static public ReqGetLogArenaBattle Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqGetLogArenaBattle data = new ReqGetLogArenaBattle ();
			data.Load (json);
			return data;
		}

		public void Clear()
		{		
			season = 0;
			maxCount = 0;
		}
		
		/// <summary>
		/// Malformed text is logged and then reported as false by Load(JObject).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;

			JObject json = null;
 
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
           
			return Load(json);
		}
		
		/// <summary>
		/// Reads season and maxCount independently, so {"maxCount":5} changes only maxCount.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetLogArenaBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
			{
				if (jtoken is JProperty)
				{
					JProperty jproperty = jtoken as JProperty;

					switch(jproperty.Name)
					{
					case "season" :
						season = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "maxCount" :
						maxCount = JsonClassUtil.ToInteger(jproperty.Value);
						break;
					}
			   }
			}       
		
			return true;
		}
		
		public string Store()
		{
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string storeString = null;
          
			JObject jsonNodes = ToJObject();
			if (jsonNodes != null)
			{
				storeString = jsonNodes.ToString(formatting);
			}
			
			return storeString;
		}
		
		/// <summary>
		/// Writes both keys, including zeros, so a stored message always carries an explicit
		/// maxCount.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("season", season );
				json.Add("maxCount", maxCount );
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqGetLogArenaBattle)
				return CopyFrom ((ReqGetLogArenaBattle)value);

			return false;
		}

		/// <summary>
		/// Copies both fields; a null source returns false and changes nothing.
		/// </summary>
		public bool CopyFrom(ReqGetLogArenaBattle value)
		{
			if (value == null)
				return false;

			season = value.season;
			maxCount = value.maxCount;

			return true;
		}
	}




	// 시즌 편성을 설정합니다.
	[Serializable]
	public class ReqSetArenaParty : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqSetArenaParty";

		///  슬롯번호 1
		public int uhsn1;
		///  슬롯번호 2
		public int uhsn2;
		///  슬롯번호 3
		public int uhsn3;
		///  슬롯번호 4
		public int uhsn4;

		static Dictionary<string, int> dicField = null;

		public ReqSetArenaParty ()
		{
			Clear ();
		}

		/// <summary>
		/// Skips Clear but assigns all four slots, so no slot is left undefined.
		/// </summary>
		public ReqSetArenaParty ( int uhsn1, int uhsn2, int uhsn3, int uhsn4)
		{

			this.uhsn1 = uhsn1;
			this.uhsn2 = uhsn2;
			this.uhsn3 = uhsn3;
			this.uhsn4 = uhsn4;
		}

		public string GetClassName ()
		{
			return ClassName;
		}

		public static int Get_uhsn1 ( ReqSetArenaParty value)
		{
			return value != null ? value.uhsn1 : 0;
		}
	
		public static int Get_uhsn2 ( ReqSetArenaParty value)
		{
			return value != null ? value.uhsn2 : 0;
		}
	
		public static int Get_uhsn3 ( ReqSetArenaParty value)
		{
			return value != null ? value.uhsn3 : 0;
		}
	
		public static int Get_uhsn4 ( ReqSetArenaParty value)
		{
			return value != null ? value.uhsn4 : 0;
		}
	
		static public ReqSetArenaParty Parse(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;

			ReqSetArenaParty state = new ReqSetArenaParty ();
			state.Load (jsonText);
			return state;
		}

		static public ReqSetArenaParty Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqSetArenaParty data = new ReqSetArenaParty ();
			data.Load (json);
			return data;
		}

		/// <summary>
		/// Zero in every slot is the default state that Parse starts from and that absent keys
		/// leave in place.
		/// </summary>
		public void Clear()
		{		
			uhsn1 = 0;
			uhsn2 = 0;
			uhsn3 = 0;
			uhsn4 = 0;
		}
		
		/// <summary>
		/// As in the other requests, malformed text is logged here and reported as false by
		/// Load(JObject).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;

			JObject json = null;
 
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
           
			return Load(json);
		}
		
		/// <summary>
		/// Each slot key is read on its own, so an object with only uhsn2 updates that slot and
		/// leaves the other three as they were.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqSetArenaParty.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
			{
				if (jtoken is JProperty)
				{
					JProperty jproperty = jtoken as JProperty;

					switch(jproperty.Name)
					{
					case "uhsn1" :
						uhsn1 = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "uhsn2" :
						uhsn2 = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "uhsn3" :
						uhsn3 = JsonClassUtil.ToInteger(jproperty.Value);
						break;

					case "uhsn4" :
						uhsn4 = JsonClassUtil.ToInteger(jproperty.Value);
						break;
					}
			   }
			}       
		
			return true;
		}
		
		public string Store()
		{
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string storeString = null;
          
			JObject jsonNodes = ToJObject();
			if (jsonNodes != null)
			{
				storeString = jsonNodes.ToString(formatting);
			}
			
			return storeString;
		}
		
		/// <summary>
		/// All four slots are always written, zeros included, in slot order 1 to 4.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("uhsn1", uhsn1 );
				json.Add("uhsn2", uhsn2 );
				json.Add("uhsn3", uhsn3 );
				json.Add("uhsn4", uhsn4 );
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqSetArenaParty)
				return CopyFrom ((ReqSetArenaParty)value);

			return false;
		}

		/// <summary>
		/// Copies all four slots; a null source returns false and leaves the current party
		/// unchanged.
		/// </summary>
		public bool CopyFrom(ReqSetArenaParty value)
		{
			if (value == null)
				return false;

			uhsn1 = value.uhsn1;
			uhsn2 = value.uhsn2;
			uhsn3 = value.uhsn3;
			uhsn4 = value.uhsn4;

			return true;
		}
	}




	#endregion


	#region Answer 응답

	#endregion


}
