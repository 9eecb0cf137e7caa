namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGetGuardianHP : global::NullCheck, global::IJsonClass
	{
		public const string ClassName = "ReqGetGuardianHP";
		public int usn;
		public int guildSN;
		public int enemyGuildSN;
		public ReqGetGuardianHP()
		{
			this.Clear();
		}
		public ReqGetGuardianHP(int usn, int guildSN, int enemyGuildSN)
		{
			this.usn = usn;
			this.guildSN = guildSN;
			this.enemyGuildSN = enemyGuildSN;
		}
		public string GetClassName()
		{
			return "ReqGetGuardianHP";
		}
		/// <summary>
		/// Each static getter returns 0 for a null message, so a real zero and a missing message
		/// read the same.
		/// </summary>
		public static int Get_usn(global::Msg.Guild.ReqGetGuardianHP value)
		{
			return (value == null) ? 0 : value.usn;
		}
		public static int Get_guildSN(global::Msg.Guild.ReqGetGuardianHP value)
		{
			return (value == null) ? 0 : value.guildSN;
		}
		public static int Get_enemyGuildSN(global::Msg.Guild.ReqGetGuardianHP value)
		{
			return (value == null) ? 0 : value.enemyGuildSN;
		}
		public static global::Msg.Guild.ReqGetGuardianHP Parse(string jsonText)
		{
			global::Msg.Guild.ReqGetGuardianHP result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuardianHP reqGetGuardianHP = new global::Msg.Guild.ReqGetGuardianHP();
				// Load's result is ignored: "{bad" gives a warning and an object with all three
				// fields at 0, not null.
				reqGetGuardianHP.Load(jsonText);
				result = reqGetGuardianHP;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGetGuardianHP Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGetGuardianHP result;
			if (json == null)
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuardianHP reqGetGuardianHP = new global::Msg.Guild.ReqGetGuardianHP();
				reqGetGuardianHP.Load(json);
				result = reqGetGuardianHP;
			}
			return result;
		}
		public void Clear()
		{
			this.usn = 0;
			this.guildSN = 0;
			this.enemyGuildSN = 0;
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
				// Reached even when parsing threw; Load(JObject) then sees null, logs its own
				// warning and returns false.
				result = this.Load(json);
			}
			return result;
		}
		public bool Load(global::Newtonsoft.Json.Linq.JObject json)
		{
			bool result;
			if (json == null)
			{
				global::UnityEngine.Debug.LogWarning("ReqGetGuardianHP.Load : Cannot load JObject(null)!");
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
						// The nested negated tests act as a switch on the key. "usn", "guildSN"
						// and "enemyGuildSN" each set one field, in whatever order they appear.
						// Any other key falls into the empty branch and is ignored.
						if (!(text == "usn"))
						{
							if (!(text == "guildSN"))
							{
								if (!(text == "enemyGuildSN"))
								{
								}
								else
								{
									this.enemyGuildSN = global::JsonClassUtil.ToInteger(value);
								}
							}
							else
							{
								this.guildSN = global::JsonClassUtil.ToInteger(value);
							}
						}
						else
						{
							this.usn = global::JsonClassUtil.ToInteger(value);
						}
					}
				}
				// True means only that an object was given. {} or an object with none of the three
				// keys still returns true and changes nothing.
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
				// Keys are added in this order, so usn = 7, guildSN = 100, enemyGuildSN = 200
				// prints as {"usn":7,"guildSN":100,"enemyGuildSN":200}.
				jObject.Add("usn", this.usn);
				jObject.Add("guildSN", this.guildSN);
				jObject.Add("enemyGuildSN", this.enemyGuildSN);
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
			// A null or a message of another type returns false and leaves all three fields as
			// they were.
			return value is global::Msg.Guild.ReqGetGuardianHP && this.CopyFrom((global::Msg.Guild.ReqGetGuardianHP)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGetGuardianHP value)
		{
			bool result;
			if (value == null)
			{
				result = false;
			}
			else
			{
				this.usn = value.usn;
				this.guildSN = value.guildSN;
				this.enemyGuildSN = value.enemyGuildSN;
				result = true;
			}
			return result;
		}
	}
}
