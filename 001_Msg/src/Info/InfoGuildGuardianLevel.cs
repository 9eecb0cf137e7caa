/*
 * Holds one level row of three integers, keyed by level, and moves it between Newtonsoft JSON and
 * fields. Load(string) parses text into a JObject and passes it to Load(JObject), which copies
 * each recognised property through JsonClassUtil.ToInteger. ToJObject and Store do the reverse.
 * Parse starts from a zeroed instance, so missing properties come out as 0.
 */
namespace Info
{
	using System;
	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// InfoGuildGuardianLevel
	/// </summary>
	[Serializable]
	public class InfoGuildGuardianLevel : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildGuardianLevel";

		public int level;
		public int req_exp;
		public int accreq_exp;

		public InfoGuildGuardianLevel() : base()
		{
			Clear();
		}

		public InfoGuildGuardianLevel(int level, int req_exp, int accreq_exp) : base()
		{
			this.level = level;
			this.req_exp = req_exp;
			this.accreq_exp = accreq_exp;
		}

		public string GetClassName() { return ClassName; }
		/// <summary>
		/// The static getters give 0 when the instance is null.
		/// </summary>
		public static int Get_level(InfoGuildGuardianLevel value) { return (value == null) ? 0 : value.level; }
		public static int Get_req_exp(InfoGuildGuardianLevel value) { return (value == null) ? 0 : value.req_exp; }
		public static int Get_accreq_exp(InfoGuildGuardianLevel value) { return (value == null) ? 0 : value.accreq_exp; }

		public static InfoGuildGuardianLevel Parse(string jsonText)
		{
			// Text that is non-empty but invalid still returns an instance, its fields left at the
			// zeros set by the constructor.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			InfoGuildGuardianLevel value = new InfoGuildGuardianLevel();
			value.Load(jsonText);
			return value;
		}

		public static InfoGuildGuardianLevel Parse(JObject json)
		{
			if (json == null)
				return null;

			InfoGuildGuardianLevel value = new InfoGuildGuardianLevel();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.level = 0;
			this.req_exp = 0;
			this.accreq_exp = 0;
		}

		public int GetPK1()
		{
			return this.level;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			// A parse exception is logged and leaves json null, which makes the following Load
			// return false with its own warning.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoGuildGuardianLevel.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only level, req_exp and accreq_exp are read; for {"level":3,"req_exp":100} req_exp
			// becomes 100 and accreq_exp keeps whatever value it already had.
			for (var itr = json.First; itr != null; itr = itr.Next)
			{
				if (itr is JProperty)
				{
					JProperty prop = itr as JProperty;

					string key = prop.Name;
					JToken val = prop.Value;

					switch (key)
					{
						case "level": { this.level = JsonClassUtil.ToInteger(val); } break;
						case "req_exp": { this.req_exp = JsonClassUtil.ToInteger(val); } break;
						case "accreq_exp": { this.accreq_exp = JsonClassUtil.ToInteger(val); } break;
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

			JObject json = this.ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add("level", this.level);
				json.Add("req_exp", this.req_exp);
				json.Add("accreq_exp", this.accreq_exp);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is InfoGuildGuardianLevel)
				return CopyFrom((InfoGuildGuardianLevel)value);
			return false;
		}

		/// <summary>
		/// Copies all three fields, level included, so this instance also takes the source's key; a
		/// null source leaves it unchanged and returns false.
		/// </summary>
		public bool CopyFrom(InfoGuildGuardianLevel value)
		{
			if (value == null)
				return false;

			this.level = value.level;
			this.req_exp = value.req_exp;
			this.accreq_exp = value.accreq_exp;

			return true;
		}
	}
}
