/*
 * Represents one mail record as flat integer and string fields and converts it to and from JSON by
 * exact property name. Parse builds a fresh record and hands it to Load, which walks the JSON
 * properties and fills only the fields whose names match. ToJObject and Store write all fields
 * back under those same names. CopyFrom overwrites one record with another's values, which is how
 * Mail2Map updates an entry it already holds. msn is the key under which such a map stores the
 * record.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data
{
	[Serializable]
	public class Mail2: NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName	= "Mail2";

		/// <summary>
		/// msn identifies the mail: GetPK1 returns it and Mail2Map uses it as the dictionary key,
		/// so two records with the same msn collapse into one entry in a map.
		/// </summary>
		public int msn;
		public int usn;
		public int sender_usn;
		public string sender_nick;
		public int sender_ihsn;
		public int sender_ihsn_lv;
		public int msgtype;
		public int ucsn;
		public int ucsn_cnt;
		public int icsn;
		public int icsn_lv;
		public int icsn_issn;
		public int icsn_skill_lv;
		public int icsn_rank;
		public int iisn;
		public int iisn_cnt;
		public string rstr;
		/// <summary>
		/// create_time and limit_time are read through JsonClassUtil.ToTimestamp rather than
		/// ToInteger, but ToJObject writes them back as plain integers.
		/// </summary>
		public int create_time;
		public int limit_time;
		public int sender_arena_iagsn;
		/// <summary>
		/// is_unlimit is a string, read through JsonClassUtil.ToString and written back unchanged;
		/// no bool conversion takes place in this class.
		/// </summary>
		public string is_unlimit;

		/// <summary>
		/// Starts with every field at its default, integers 0 and strings null.
		/// </summary>
		public Mail2()
		{
			Clear();
		}

		/// <summary>
		/// Assigns each argument to the field of the same name, with no checks on any value.
		/// </summary>
		public Mail2(int msn, int usn, int sender_usn, string sender_nick, int sender_ihsn, int sender_ihsn_lv, int msgtype, int ucsn, int ucsn_cnt, int icsn, int icsn_lv, int icsn_issn, int icsn_skill_lv, int icsn_rank, int iisn, int iisn_cnt, string rstr, int create_time, int limit_time, int sender_arena_iagsn, string is_unlimit)
		{
			this.msn	= msn;
			this.usn	= usn;
			this.sender_usn	= sender_usn;
			this.sender_nick	= sender_nick;
			this.sender_ihsn	= sender_ihsn;
			this.sender_ihsn_lv	= sender_ihsn_lv;
			this.msgtype	= msgtype;
			this.ucsn	= ucsn;
			this.ucsn_cnt	= ucsn_cnt;
			this.icsn	= icsn;
			this.icsn_lv	= icsn_lv;
			this.icsn_issn	= icsn_issn;
			this.icsn_skill_lv	= icsn_skill_lv;
			this.icsn_rank	= icsn_rank;
			this.iisn	= iisn;
			this.iisn_cnt	= iisn_cnt;
			this.rstr	= rstr;
			this.create_time	= create_time;
			this.limit_time	= limit_time;
			this.sender_arena_iagsn	= sender_arena_iagsn;
			this.is_unlimit	= is_unlimit;
		}

		////////////////////////////////////////////////////////////////
		// IJsonClass
		//
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// These static getters accept a null record and then return the field type's default, 0 or
		/// null, so a caller can read a field without testing the record first.
		/// </summary>
		public static int Get_msn(Mail2 value)
		{
			return (value!=null? value.msn: default(int));
		}

		public static int Get_usn(Mail2 value)
		{
			return (value!=null? value.usn: default(int));
		}

		public static int Get_sender_usn(Mail2 value)
		{
			return (value!=null? value.sender_usn: default(int));
		}

		public static string Get_sender_nick(Mail2 value)
		{
			return (value!=null? value.sender_nick: default(string));
		}

		public static int Get_sender_ihsn(Mail2 value)
		{
			return (value!=null? value.sender_ihsn: default(int));
		}

		public static int Get_sender_ihsn_lv(Mail2 value)
		{
			return (value!=null? value.sender_ihsn_lv: default(int));
		}

		public static int Get_msgtype(Mail2 value)
		{
			return (value!=null? value.msgtype: default(int));
		}

		public static int Get_ucsn(Mail2 value)
		{
			return (value!=null? value.ucsn: default(int));
		}

		public static int Get_ucsn_cnt(Mail2 value)
		{
			return (value!=null? value.ucsn_cnt: default(int));
		}

		public static int Get_icsn(Mail2 value)
		{
			return (value!=null? value.icsn: default(int));
		}

		public static int Get_icsn_lv(Mail2 value)
		{
			return (value!=null? value.icsn_lv: default(int));
		}

		public static int Get_icsn_issn(Mail2 value)
		{
			return (value!=null? value.icsn_issn: default(int));
		}

		public static int Get_icsn_skill_lv(Mail2 value)
		{
			return (value!=null? value.icsn_skill_lv: default(int));
		}

		public static int Get_icsn_rank(Mail2 value)
		{
			return (value!=null? value.icsn_rank: default(int));
		}

		public static int Get_iisn(Mail2 value)
		{
			return (value!=null? value.iisn: default(int));
		}

		public static int Get_iisn_cnt(Mail2 value)
		{
			return (value!=null? value.iisn_cnt: default(int));
		}

		public static string Get_rstr(Mail2 value)
		{
			return (value!=null? value.rstr: default(string));
		}

		public static int Get_create_time(Mail2 value)
		{
			return (value!=null? value.create_time: default(int));
		}

		public static int Get_limit_time(Mail2 value)
		{
			return (value!=null? value.limit_time: default(int));
		}

		public static int Get_sender_arena_iagsn(Mail2 value)
		{
			return (value!=null? value.sender_arena_iagsn: default(int));
		}

		public static string Get_is_unlimit(Mail2 value)
		{
			return (value!=null? value.is_unlimit: default(string));
		}

		/// <summary>
		/// Returns null only for null, empty, or the literal text null. Any other text gives a new
		/// instance even when Load fails, for example on malformed JSON or a JSON array, which
		/// JObject.Parse rejects. In that case every field stays at its default.
		/// </summary>
		public static Mail2 Parse(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
				return null;
			var value	= new Mail2();
			value.Load(jsonText);
			return value;
		}

		/// <summary>
		/// Loads into a new record, so no earlier values carry over; fields the object lacks stay
		/// at their defaults.
		/// </summary>
		public static Mail2 Parse(JObject json)
		{
			if(json==null)
				return null;
			var value	= new Mail2();
			value.Load(json);
			return value;
		}

		/// <summary>
		/// Load does not call this, so an instance reused for a second Load keeps any field the new
		/// JSON does not mention unless Clear runs first.
		/// </summary>
		public void Clear()
		{
			msn	= default(int);
			usn	= default(int);
			sender_usn	= default(int);
			sender_nick	= default(string);
			sender_ihsn	= default(int);
			sender_ihsn_lv	= default(int);
			msgtype	= default(int);
			ucsn	= default(int);
			ucsn_cnt	= default(int);
			icsn	= default(int);
			icsn_lv	= default(int);
			icsn_issn	= default(int);
			icsn_skill_lv	= default(int);
			icsn_rank	= default(int);
			iisn	= default(int);
			iisn_cnt	= default(int);
			rstr	= default(string);
			create_time	= default(int);
			limit_time	= default(int);
			sender_arena_iagsn	= default(int);
			is_unlimit	= default(string);
		}

		/// <summary>
		/// Returns msn, the same field Mail2Map keys on.
		/// </summary>
		public int GetPK1()
		{
			return this.msn;
		}

		/// <summary>
		/// A parse failure is logged as a warning and leaves json null. The call then reaches
		/// Load(JObject) with null, which logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
				return false;

			JObject json			= null;
			try
			{
				json				= JObject.Parse(jsonText);
			}
			catch(Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Walks the object's properties in order and sets only fields whose names match exactly,
		/// since the switch is case-sensitive. Unknown names are ignored and absent ones keep their
		/// current values. Any non-null object returns true, so {} gives true and changes nothing.
		/// </summary>
		public bool Load(JObject json)
		{
			if(json==null)
			{
				Debug.LogWarning("Mail2.Load : Cannot load JObject(null)!");
				return false;
			}
			for(var jtok=json.First; jtok!=null; jtok=jtok.Next)
			{
				if(jtok is JProperty)
				{
					var jp	= jtok as JProperty;
					var name= jp.Name;
					var value= jp.Value;
					switch(name)
					{
					case "msn":
						msn		= JsonClassUtil.ToInteger(value);
						break;
					case "usn":
						usn		= JsonClassUtil.ToInteger(value);
						break;
					case "sender_usn":
						sender_usn		= JsonClassUtil.ToInteger(value);
						break;
					case "sender_nick":
						sender_nick		= JsonClassUtil.ToString(value);
						break;
					case "sender_ihsn":
						sender_ihsn		= JsonClassUtil.ToInteger(value);
						break;
					case "sender_ihsn_lv":
						sender_ihsn_lv		= JsonClassUtil.ToInteger(value);
						break;
					case "msgtype":
						msgtype		= JsonClassUtil.ToInteger(value);
						break;
					case "ucsn":
						ucsn		= JsonClassUtil.ToInteger(value);
						break;
					case "ucsn_cnt":
						ucsn_cnt		= JsonClassUtil.ToInteger(value);
						break;
					case "icsn":
						icsn		= JsonClassUtil.ToInteger(value);
						break;
					case "icsn_lv":
						icsn_lv		= JsonClassUtil.ToInteger(value);
						break;
					case "icsn_issn":
						icsn_issn		= JsonClassUtil.ToInteger(value);
						break;
					case "icsn_skill_lv":
						icsn_skill_lv		= JsonClassUtil.ToInteger(value);
						break;
					case "icsn_rank":
						icsn_rank		= JsonClassUtil.ToInteger(value);
						break;
					case "iisn":
						iisn		= JsonClassUtil.ToInteger(value);
						break;
					case "iisn_cnt":
						iisn_cnt		= JsonClassUtil.ToInteger(value);
						break;
					case "rstr":
						rstr		= JsonClassUtil.ToString(value);
						break;
					case "create_time":
						create_time		= JsonClassUtil.ToTimestamp(value);
						break;
					case "limit_time":
						limit_time		= JsonClassUtil.ToTimestamp(value);
						break;
					case "sender_arena_iagsn":
						sender_arena_iagsn		= JsonClassUtil.ToInteger(value);
						break;
					case "is_unlimit":
						is_unlimit		= JsonClassUtil.ToString(value);
						break;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Formatting.None gives the compact one-line form.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// The result is null only when ToJObject caught an exception and returned null.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string result			= null;

			var json				= ToJObject();
			if(json != null)
				result				= json.ToString(formatting);

			return result;
		}

		/// <summary>
		/// Writes every field under the same name Load reads. Any exception abandons the whole
		/// object and returns null, never a partly filled one.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json			= null;
			try
			{
				json				= new JObject();
				json.Add("msn", msn);
				json.Add("usn", usn);
				json.Add("sender_usn", sender_usn);
				json.Add("sender_nick", sender_nick);
				json.Add("sender_ihsn", sender_ihsn);
				json.Add("sender_ihsn_lv", sender_ihsn_lv);
				json.Add("msgtype", msgtype);
				json.Add("ucsn", ucsn);
				json.Add("ucsn_cnt", ucsn_cnt);
				json.Add("icsn", icsn);
				json.Add("icsn_lv", icsn_lv);
				json.Add("icsn_issn", icsn_issn);
				json.Add("icsn_skill_lv", icsn_skill_lv);
				json.Add("icsn_rank", icsn_rank);
				json.Add("iisn", iisn);
				json.Add("iisn_cnt", iisn_cnt);
				json.Add("rstr", rstr);
				json.Add("create_time", create_time);
				json.Add("limit_time", limit_time);
				json.Add("sender_arena_iagsn", sender_arena_iagsn);
				json.Add("is_unlimit", is_unlimit);
			}
			catch
			{
				return null;
			}
			return json;
		}

		/// <summary>
		/// The is check is false both for null and for any other type, so both return false.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is Mail2)
				return CopyFrom((Mail2)value);

			return false;
		}

		/// <summary>
		/// Overwrites every field, strings by reference, and returns true. Only a null source
		/// returns false, and this record is then left untouched.
		/// </summary>
		public bool CopyFrom(Mail2 value)
		{
			if(value==null)
				return false;

			this.msn	= value.msn;
			this.usn	= value.usn;
			this.sender_usn	= value.sender_usn;
			this.sender_nick	= value.sender_nick;
			this.sender_ihsn	= value.sender_ihsn;
			this.sender_ihsn_lv	= value.sender_ihsn_lv;
			this.msgtype	= value.msgtype;
			this.ucsn	= value.ucsn;
			this.ucsn_cnt	= value.ucsn_cnt;
			this.icsn	= value.icsn;
			this.icsn_lv	= value.icsn_lv;
			this.icsn_issn	= value.icsn_issn;
			this.icsn_skill_lv	= value.icsn_skill_lv;
			this.icsn_rank	= value.icsn_rank;
			this.iisn	= value.iisn;
			this.iisn_cnt	= value.iisn_cnt;
			this.rstr	= value.rstr;
			this.create_time	= value.create_time;
			this.limit_time	= value.limit_time;
			this.sender_arena_iagsn	= value.sender_arena_iagsn;
			this.is_unlimit	= value.is_unlimit;
			return true;
		}
	}
}
