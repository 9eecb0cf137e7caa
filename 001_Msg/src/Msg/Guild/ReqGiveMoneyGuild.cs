namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGiveMoneyGuild : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "ReqGiveMoneyGuild";
		public int d_gold;
		public ReqGiveMoneyGuild()
		{
			this.Clear();
		}
		public ReqGiveMoneyGuild(int d_gold)
		{
			this.d_gold = d_gold;
		}
		public string GetClassName()
		{
			return "ReqGiveMoneyGuild";
		}
		/// <summary>
		/// Returns 0 for a null message, which reads the same as an amount of zero.
		/// </summary>
		public static int Get_d_gold(global::Msg.Guild.ReqGiveMoneyGuild value)
		{
			return (value == null) ? 0 : value.d_gold;
		}
		public static global::Msg.Guild.ReqGiveMoneyGuild Parse(string jsonText)
		{
			global::Msg.Guild.ReqGiveMoneyGuild result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGiveMoneyGuild reqGiveMoneyGuild = new global::Msg.Guild.ReqGiveMoneyGuild();
				// Only null, empty or "null" input returns null; text that fails to parse still
				// returns an instance with d_gold 0.
				reqGiveMoneyGuild.Load(jsonText);
				result = reqGiveMoneyGuild;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGiveMoneyGuild Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGiveMoneyGuild result;
			if (json == null)
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGiveMoneyGuild reqGiveMoneyGuild = new global::Msg.Guild.ReqGiveMoneyGuild();
				reqGiveMoneyGuild.Load(json);
				result = reqGiveMoneyGuild;
			}
			return result;
		}
		public void Clear()
		{
			this.d_gold = 0;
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
					// The full exception text is logged, then execution continues with json still
					// null.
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
				global::UnityEngine.Debug.LogWarning("ReqGiveMoneyGuild.Load : Cannot load JObject(null)!");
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
						// The key name must match exactly, including the underscore and lowercase
						// letters.
						if (text == "d_gold")
						{
							this.d_gold = global::JsonClassUtil.ToInteger(value);
						}
					}
				}
				// Returned for any non-null object, whether or not "d_gold" was present.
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
				// d_gold = -5 is written as {"d_gold":-5}; the sign is kept as stored.
				jObject.Add("d_gold", this.d_gold);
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
			// Checks the type before casting, so a wrong type returns false rather than throwing.
			return value is global::Msg.Guild.ReqGiveMoneyGuild && this.CopyFrom((global::Msg.Guild.ReqGiveMoneyGuild)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGiveMoneyGuild value)
		{
			bool result;
			if (value == null)
			{
				// A null source returns false, and d_gold keeps its current value.
				result = false;
			}
			else
			{
				this.d_gold = value.d_gold;
				result = true;
			}
			return result;
		}
	}
}
