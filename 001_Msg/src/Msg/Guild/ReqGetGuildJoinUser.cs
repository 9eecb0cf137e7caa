namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGetGuildJoinUser : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "ReqGetGuildJoinUser";
		public int usn;
		public ReqGetGuildJoinUser()
		{
			this.Clear();
		}
		/// <summary>
		/// Sets usn directly without calling Clear; with only one field, the effect matches the
		/// default constructor plus an assignment.
		/// </summary>
		public ReqGetGuildJoinUser(int usn)
		{
			this.usn = usn;
		}
		public string GetClassName()
		{
			return "ReqGetGuildJoinUser";
		}
		public static int Get_usn(global::Msg.Guild.ReqGetGuildJoinUser value)
		{
			return (value == null) ? 0 : value.usn;
		}
		public static global::Msg.Guild.ReqGetGuildJoinUser Parse(string jsonText)
		{
			global::Msg.Guild.ReqGetGuildJoinUser result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuildJoinUser reqGetGuildJoinUser = new global::Msg.Guild.ReqGetGuildJoinUser();
				reqGetGuildJoinUser.Load(jsonText);
				result = reqGetGuildJoinUser;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGetGuildJoinUser Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGetGuildJoinUser result;
			if (json == null)
			{
				// A null JObject returns null here without a warning; Load(JObject) is the path
				// that logs.
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuildJoinUser reqGetGuildJoinUser = new global::Msg.Guild.ReqGetGuildJoinUser();
				reqGetGuildJoinUser.Load(json);
				result = reqGetGuildJoinUser;
			}
			return result;
		}
		public void Clear()
		{
			this.usn = 0;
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
				// Starts as null so that a failed parse below falls through to the null check in
				// Load(JObject).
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
				global::UnityEngine.Debug.LogWarning("ReqGetGuildJoinUser.Load : Cannot load JObject(null)!");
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
						// Only this key is read; other properties, including nested objects, are
						// skipped without error.
						if (text == "usn")
						{
							this.usn = global::JsonClassUtil.ToInteger(value);
						}
					}
				}
				// Returned whenever json is non-null, so {} loads successfully and leaves usn
				// unchanged.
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
			// Store depends on ToJObject; a null there becomes a null string rather than an
			// exception.
			global::Newtonsoft.Json.Linq.JObject jObject = this.ToJObject();
			if (jObject != null)
			{
				// The empty converter array means default conversion. With usn = 12 and
				// Formatting.None, the text is {"usn":12}.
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
				jObject.Add("usn", this.usn);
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
			return value is global::Msg.Guild.ReqGetGuildJoinUser && this.CopyFrom((global::Msg.Guild.ReqGetGuildJoinUser)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGetGuildJoinUser value)
		{
			bool result;
			if (value == null)
			{
				result = false;
			}
			else
			{
				// Returns true after copying; the source object is not modified.
				this.usn = value.usn;
				result = true;
			}
			return result;
		}
	}
}
