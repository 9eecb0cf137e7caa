namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGetMonthRanking : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "ReqGetMonthRanking";
		public int usn;
		public ReqGetMonthRanking()
		{
			this.Clear();
		}
		public ReqGetMonthRanking(int usn)
		{
			this.usn = usn;
		}
		public string GetClassName()
		{
			return "ReqGetMonthRanking";
		}
		/// <summary>
		/// Returns 0 for null, so callers need no null check before reading usn.
		/// </summary>
		public static int Get_usn(global::Msg.Guild.ReqGetMonthRanking value)
		{
			return (value == null) ? 0 : value.usn;
		}
		public static global::Msg.Guild.ReqGetMonthRanking Parse(string jsonText)
		{
			global::Msg.Guild.ReqGetMonthRanking result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetMonthRanking reqGetMonthRanking = new global::Msg.Guild.ReqGetMonthRanking();
				reqGetMonthRanking.Load(jsonText);
				result = reqGetMonthRanking;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGetMonthRanking Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGetMonthRanking result;
			if (json == null)
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetMonthRanking reqGetMonthRanking = new global::Msg.Guild.ReqGetMonthRanking();
				reqGetMonthRanking.Load(json);
				result = reqGetMonthRanking;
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
			// Returns false for null, empty or "null" without logging, unlike a parse failure
			// below, which logs.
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
				// Reached directly when a caller passes null, or indirectly when Load(string)
				// failed to parse.
				global::UnityEngine.Debug.LogWarning("ReqGetMonthRanking.Load : Cannot load JObject(null)!");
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
						if (text == "usn")
						{
							// The value token is handed to JsonClassUtil.ToInteger; its handling
							// of strings, floats or JSON null is defined there.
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
			// Same as Store(Formatting.None): no indentation or line breaks.
			return this.Store(global::Newtonsoft.Json.Formatting.None);
		}
		public string Store(global::Newtonsoft.Json.Formatting formatting)
		{
			string result = null;
			global::Newtonsoft.Json.Linq.JObject jObject = this.ToJObject();
			if (jObject != null)
			{
				// With usn = 8 and Formatting.Indented the output spans several lines; with None
				// it is {"usn":8}.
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
				// Any exception while building the object is swallowed here; callers see only a
				// null return.
				result = null;
			}
			return result;
		}
		public bool CopyFrom(object value)
		{
			return value is global::Msg.Guild.ReqGetMonthRanking && this.CopyFrom((global::Msg.Guild.ReqGetMonthRanking)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGetMonthRanking value)
		{
			bool result;
			if (value == null)
			{
				// Null input returns false and usn keeps its value.
				result = false;
			}
			else
			{
				this.usn = value.usn;
				result = true;
			}
			return result;
		}
	}
}
