namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGetNewsGuild : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "ReqGetNewsGuild";
		public int usn;
		public ReqGetNewsGuild()
		{
			// Ensures usn starts at 0 before any Load, so a missing key in Parse input reads as 0.
			this.Clear();
		}
		public ReqGetNewsGuild(int usn)
		{
			this.usn = usn;
		}
		public string GetClassName()
		{
			return "ReqGetNewsGuild";
		}
		public static int Get_usn(global::Msg.Guild.ReqGetNewsGuild value)
		{
			return (value == null) ? 0 : value.usn;
		}
		public static global::Msg.Guild.ReqGetNewsGuild Parse(string jsonText)
		{
			global::Msg.Guild.ReqGetNewsGuild result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetNewsGuild reqGetNewsGuild = new global::Msg.Guild.ReqGetNewsGuild();
				// A non-empty but unusable string such as "[]" yields a non-null instance with usn
				// 0, since the bool from Load is not checked.
				reqGetNewsGuild.Load(jsonText);
				result = reqGetNewsGuild;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGetNewsGuild Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGetNewsGuild result;
			if (json == null)
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetNewsGuild reqGetNewsGuild = new global::Msg.Guild.ReqGetNewsGuild();
				// The JObject is read directly with no string step, so no parse warning can occur
				// here.
				reqGetNewsGuild.Load(json);
				result = reqGetNewsGuild;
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
				global::UnityEngine.Debug.LogWarning("ReqGetNewsGuild.Load : Cannot load JObject(null)!");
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
						// A match replaces usn; with {"usn":3,"other":1}, only usn changes, to 3.
						if (text == "usn")
						{
							this.usn = global::JsonClassUtil.ToInteger(value);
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
				jObject.Add("usn", this.usn);
				result = jObject;
			}
			catch
			{
				// Store relies on this null to return null rather than text.
				result = null;
			}
			return result;
		}
		public bool CopyFrom(object value)
		{
			// Null, or any object that is not a ReqGetNewsGuild, is rejected with false.
			return value is global::Msg.Guild.ReqGetNewsGuild && this.CopyFrom((global::Msg.Guild.ReqGetNewsGuild)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGetNewsGuild value)
		{
			bool result;
			if (value == null)
			{
				result = false;
			}
			else
			{
				// usn is an int, so the two instances share nothing after this copy.
				this.usn = value.usn;
				result = true;
			}
			return result;
		}
	}
}
