namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGetGuildRank : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "ReqGetGuildRank";
		public int igbsn;
		public int gsn;
		public ReqGetGuildRank()
		{
			this.Clear();
		}
		/// <summary>
		/// Takes the values in igbsn, gsn order, the same order ToJObject writes them.
		/// </summary>
		public ReqGetGuildRank(int igbsn, int gsn)
		{
			this.igbsn = igbsn;
			this.gsn = gsn;
		}
		public string GetClassName()
		{
			return "ReqGetGuildRank";
		}
		public static int Get_igbsn(global::Msg.Guild.ReqGetGuildRank value)
		{
			return (value == null) ? 0 : value.igbsn;
		}
		public static int Get_gsn(global::Msg.Guild.ReqGetGuildRank value)
		{
			return (value == null) ? 0 : value.gsn;
		}
		public static global::Msg.Guild.ReqGetGuildRank Parse(string jsonText)
		{
			global::Msg.Guild.ReqGetGuildRank result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuildRank reqGetGuildRank = new global::Msg.Guild.ReqGetGuildRank();
				// For input {"gsn":5} the result has gsn = 5 and igbsn = 0; the 0 comes from Clear
				// in the default constructor.
				reqGetGuildRank.Load(jsonText);
				result = reqGetGuildRank;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGetGuildRank Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGetGuildRank result;
			if (json == null)
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuildRank reqGetGuildRank = new global::Msg.Guild.ReqGetGuildRank();
				reqGetGuildRank.Load(json);
				result = reqGetGuildRank;
			}
			return result;
		}
		public void Clear()
		{
			// Resets both fields to 0. Load does not call this, so call Clear first when loading
			// afresh into a reused instance.
			this.igbsn = 0;
			this.gsn = 0;
		}
		public bool Load(string jsonText)
		{
			bool result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = false;
			}
			else
			{
				global::Newtonsoft.Json.Linq.JObject json = null;
				try
				{
					json = global::Newtonsoft.Json.Linq.JObject.Parse(jsonText);
				}
				catch (global::System.Exception exception)
				{
					global::UnityEngine.Debug.LogWarning(exception.ToString());
				}
				result = this.Load(json);
			}
			return result;
		}
		public bool Load(global::Newtonsoft.Json.Linq.JObject json)
		{
			bool result;
			if (json == null)
			{
				global::UnityEngine.Debug.LogWarning("ReqGetGuildRank.Load : Cannot load JObject(null)!");
				result = false;
			}
			else
			{
				foreach (global::Newtonsoft.Json.Linq.JProperty current in json.Properties())
				{
					string name = current.Name;
					global::Newtonsoft.Json.Linq.JToken value = current.Value;
					string text = name;
					if (text != null)
					{
						// The outer test catches "igbsn"; everything else drops to the inner test
						// for "gsn", and any other key ends in the empty branch.
						if (!(text == "igbsn"))
						{
							if (!(text == "gsn"))
							{
							}
							else
							{
								this.gsn = global::JsonClassUtil.ToInteger(value);
							}
						}
						else
						{
							this.igbsn = global::JsonClassUtil.ToInteger(value);
						}
					}
				}
				// Loading {"igbsn":9} into an instance holding gsn = 4 gives igbsn = 9 and keeps
				// gsn = 4, because absent keys are never cleared.
				result = true;
			}
			return result;
		}
		public string Store()
		{
			return this.Store(global::Newtonsoft.Json.Formatting.None);
		}
		public string Store(global::Newtonsoft.Json.Formatting formatting)
		{
			string result = null;
			global::Newtonsoft.Json.Linq.JObject jObject = this.ToJObject();
			if (jObject != null)
			{
				result = jObject.ToString(formatting, new global::Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}
		public global::Newtonsoft.Json.Linq.JObject ToJObject()
		{
			global::Newtonsoft.Json.Linq.JObject result;
			try
			{
				global::Newtonsoft.Json.Linq.JObject jObject = new global::Newtonsoft.Json.Linq.JObject();
				// igbsn = 2, gsn = 11 becomes {"igbsn":2,"gsn":11}.
				jObject.Add("igbsn", this.igbsn);
				jObject.Add("gsn", this.gsn);
				result = jObject;
			}
			catch
			{
				result = null;
			}
			return result;
		}
		public bool CopyFrom(object value)
		{
			// The is-check comes before the cast, so no invalid cast can occur; a mismatched type
			// simply returns false.
			return value is global::Msg.Guild.ReqGetGuildRank && this.CopyFrom((global::Msg.Guild.ReqGetGuildRank)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGetGuildRank value)
		{
			bool result;
			if (value == null)
			{
				// A null source returns false and leaves both fields untouched.
				result = false;
			}
			else
			{
				this.igbsn = value.igbsn;
				this.gsn = value.gsn;
				result = true;
			}
			return result;
		}
	}
}
