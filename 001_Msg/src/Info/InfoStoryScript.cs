/*
 * Holds one record of eight fields read from JSON, keyed by isgsn and sort. Parse creates an
 * instance, resets it through Clear and fills it with Load, which reads only the properties it
 * recognizes. ToJObject and Store write every field back, and CopyFrom copies all fields from
 * another instance. GetPK1 and GetPK2 return isgsn and sort, the same pair InfoStoryScriptMap uses
 * as keys.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[System.Serializable]
	public class InfoStoryScript : NullCheck, IJsonClass, IJsonClassMapValue
	{
		#region Var
		public const		string		ClassName 				= "InfoStoryScript";

		public				int			isssn					= 0;
		public				int			isgsn					= 0;
		public				int			sort					= 0;
		public				int			npc_id					= 0;
		public				int			look					= 0;
		public				string		msg						= null;
		public				int			position				= 0;
		public				string		acode					= null;

		#endregion
		#region Method
		public InfoStoryScript()
		{
			Clear();
		}

		public InfoStoryScript(int isssn, int isgsn, int sort, int npc_id, int look, string msg, int position, string acode)
		{
			this.isssn							= isssn;
			this.isgsn							= isgsn;
			this.sort							= sort;
			this.npc_id							= npc_id;
			this.look							= look;
			this.msg							= msg;
			this.position						= position;
			this.acode							= acode;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// The static getters return 0 or null when the record itself is null, so callers can read
		/// a field from a lookup that found nothing.
		/// </summary>
		public static int		Get_isssn(InfoStoryScript value)		{ return value == null ? 0 : value.isssn;		}

		public static int		Get_isgsn(InfoStoryScript value)		{ return value == null ? 0 : value.isgsn;		}

		public static int		Get_sort(InfoStoryScript value)		{ return value == null ? 0 : value.sort;		}

		public static int		Get_npc_id(InfoStoryScript value)		{ return value == null ? 0 : value.npc_id;		}

		public static int		Get_look(InfoStoryScript value)		{ return value == null ? 0 : value.look;		}

		public static string	Get_msg(InfoStoryScript value)			{ return value == null ? null : value.msg;		}

		/// <summary>
		/// Builds a label naming this field and the record's keys; for example, isgsn 5 and sort 2
		/// give "InfoStoryScript.msg.isgsn=5,sort=2".
		/// </summary>
		public string GetSource_msg()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(GetClassName());
			sb.Append(".msg");
			sb.Append(".isgsn=");sb.Append(GetPK1());
			sb.Append(",sort=");sb.Append(GetPK2());
			return sb.ToString();
		}

		public static int		Get_position(InfoStoryScript value)	{ return value == null ? 0 : value.position;	}

		public static string	Get_acode(InfoStoryScript value)		{ return value == null ? null : value.acode;	}

		/// <summary>
		/// Same label format as GetSource_msg, with ".acode" in place of ".msg".
		/// </summary>
		public string GetSource_acode()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(GetClassName());
			sb.Append(".acode");
			sb.Append(".isgsn=");sb.Append(GetPK1());
			sb.Append(",sort=");sb.Append(GetPK2());
			return sb.ToString();
		}

		public static InfoStoryScript Parse(string jsonText)
		{
			// Only null, empty or "null" text yields null. Any other text returns an instance even
			// if Load fails, and that instance keeps Clear's zero and null values.
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return null;
			InfoStoryScript info = new InfoStoryScript();
			info.Load(jsonText);
			return info;
		}

		public static InfoStoryScript Parse(JObject json)
		{
			// As with the string overload, a non-null object always produces an instance, whatever
			// Load returns.
			if (json == null) return null;
			InfoStoryScript info = new InfoStoryScript();
			info.Load(json);
			return info;
		}

		public void Clear()
		{
			isssn							= 0;
			isgsn							= 0;
			sort							= 0;
			npc_id							= 0;
			look							= 0;
			msg								= null;
			position						= 0;
			acode							= null;

		}

		public int GetPK1()
		{
			return isgsn;
		}

		public int GetPK2()
		{
			return sort;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return false;
			JObject jObject = null;
			try {
				jObject = JObject.Parse(jsonText);
			} catch (Exception e) {
				// A parse failure is only logged, and this includes text holding a JSON array
				// rather than an object. jObject stays null, so the Load(JObject) call below logs
				// a second warning and returns false.
				Debug.LogWarning(e.ToString());
			}
			return Load(jObject);
		}

		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning("InfoStoryScript.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks the properties in order. Unknown names are skipped and absent ones keep their
			// current values, so loading onto a used instance merges rather than replaces.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (!(token is JProperty)) continue;
				JProperty property = token as JProperty;
				string key = property.Name;
				JToken val = property.Value;

				switch (key) {
				case "isssn":			isssn							= JsonClassUtil.ToInteger(val);							break;
				case "isgsn":			isgsn							= JsonClassUtil.ToInteger(val);							break;
				case "sort":			sort							= JsonClassUtil.ToInteger(val);							break;
				case "npc_id":			npc_id							= JsonClassUtil.ToInteger(val);							break;
				case "look":			look							= JsonClassUtil.ToInteger(val);							break;
				case "msg":				msg								= JsonClassUtil.ToString(val);							break;
				case "position":		position						= JsonClassUtil.ToInteger(val);							break;
				case "acode":			acode							= JsonClassUtil.ToString(val);							break;

				}
			}
			// True even when no property name matched.
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;

			JObject json = ToJObject();
			if ((object) json != null) jsonText = json.ToString(formatting);

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				json.Add("isssn",						isssn);
				json.Add("isgsn",						isgsn);
				json.Add("sort",						sort);
				json.Add("npc_id",						npc_id);
				json.Add("look",						look);
				json.Add("msg",							msg);
				json.Add("position",					position);
				json.Add("acode",						acode);
			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// Any other type, or null, returns false and copies nothing.
			if (value is InfoStoryScript) return CopyFrom((InfoStoryScript) value);
			return false;
		}

		public bool CopyFrom(InfoStoryScript value)
		{
			if (value == null) return false;

			// Copies every field, keys included; the strings are shared references, not
			// duplicated.
			this.isssn								= value.isssn;
			this.isgsn								= value.isgsn;
			this.sort								= value.sort;
			this.npc_id								= value.npc_id;
			this.look								= value.look;
			this.msg								= value.msg;
			this.position							= value.position;
			this.acode								= value.acode;

			return true;
		}

		#endregion
	}
}
