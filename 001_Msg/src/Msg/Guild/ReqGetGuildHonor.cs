namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGetGuildHonor : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "ReqGetGuildHonor";
		public int igbsn;
		public ReqGetGuildHonor()
		{
			this.Clear();
		}
		public ReqGetGuildHonor(int igbsn)
		{
			this.igbsn = igbsn;
		}
		public string GetClassName()
		{
			return "ReqGetGuildHonor";
		}
		/// <summary>
		/// Get_igbsn(null) returns 0 instead of throwing.
		/// </summary>
		public static int Get_igbsn(global::Msg.Guild.ReqGetGuildHonor value)
		{
			return (value == null) ? 0 : value.igbsn;
		}
		public static global::Msg.Guild.ReqGetGuildHonor Parse(string jsonText)
		{
			global::Msg.Guild.ReqGetGuildHonor result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuildHonor reqGetGuildHonor = new global::Msg.Guild.ReqGetGuildHonor();
				// A JSON syntax error still produces a non-null object here, because Load's false
				// return is not checked.
				reqGetGuildHonor.Load(jsonText);
				result = reqGetGuildHonor;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGetGuildHonor Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGetGuildHonor result;
			if (json == null)
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuildHonor reqGetGuildHonor = new global::Msg.Guild.ReqGetGuildHonor();
				reqGetGuildHonor.Load(json);
				result = reqGetGuildHonor;
			}
			return result;
		}
		public void Clear()
		{
			this.igbsn = 0;
		}
		public bool Load(string jsonText)
		{
			bool result;
			// The literal text "null" is treated like empty input and returns false before any
			// parsing or logging.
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
				global::UnityEngine.Debug.LogWarning("ReqGetGuildHonor.Load : Cannot load JObject(null)!");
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
						// The comparison is exact: "IGBSN" or "igbsn " would be ignored and leave
						// the field unchanged.
						if (text == "igbsn")
						{
							this.igbsn = global::JsonClassUtil.ToInteger(value);
						}
					}
				}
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
				// igbsn = 3 yields {"igbsn":3}.
				jObject.Add("igbsn", this.igbsn);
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
			// Rejects null and other types with false; only a ReqGetGuildHonor reaches the typed
			// overload.
			return value is global::Msg.Guild.ReqGetGuildHonor && this.CopyFrom((global::Msg.Guild.ReqGetGuildHonor)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGetGuildHonor value)
		{
			bool result;
			if (value == null)
			{
				result = false;
			}
			else
			{
				// igbsn is an int, so after this copy the source and this instance share nothing.
				this.igbsn = value.igbsn;
				result = true;
			}
			return result;
		}
	}
}
