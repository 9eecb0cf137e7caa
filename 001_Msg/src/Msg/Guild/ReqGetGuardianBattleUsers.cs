/*
 * Carries one integer, usn, and converts it to and from JSON through Newtonsoft's JObject.
 * Incoming text goes through Parse or Load(string) into Load(JObject), which copies matching
 * properties into the field. Outgoing data goes through ToJObject into Store, which renders the
 * string. Bad input shows up as Unity warnings and false or null results, not as exceptions from
 * the parse step.
 */
namespace Msg.Guild
{
	[System.Serializable]
	public class ReqGetGuardianBattleUsers : global::NullCheck, global::IJsonClass
	{
		/// <summary>
		/// Must match the literal that GetClassName returns; the two are written separately.
		/// </summary>
		public const string ClassName = "ReqGetGuardianBattleUsers";
		public int usn;
		public ReqGetGuardianBattleUsers()
		{
			this.Clear();
		}
		public ReqGetGuardianBattleUsers(int usn)
		{
			this.usn = usn;
		}
		public string GetClassName()
		{
			return "ReqGetGuardianBattleUsers";
		}
		/// <summary>
		/// A null message yields 0, the same value an unset usn has, so the result alone cannot
		/// tell the two apart.
		/// </summary>
		public static int Get_usn(global::Msg.Guild.ReqGetGuardianBattleUsers value)
		{
			return (value == null) ? 0 : value.usn;
		}
		public static global::Msg.Guild.ReqGetGuardianBattleUsers Parse(string jsonText)
		{
			global::Msg.Guild.ReqGetGuardianBattleUsers result;
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuardianBattleUsers reqGetGuardianBattleUsers = new global::Msg.Guild.ReqGetGuardianBattleUsers();
				// The bool from Load is dropped, so text that is not valid JSON still returns a
				// new object with usn 0. Only null, empty or the literal "null" give null.
				reqGetGuardianBattleUsers.Load(jsonText);
				result = reqGetGuardianBattleUsers;
			}
			return result;
		}
		public static global::Msg.Guild.ReqGetGuardianBattleUsers Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			global::Msg.Guild.ReqGetGuardianBattleUsers result;
			if (json == null)
			{
				result = null;
			}
			else
			{
				global::Msg.Guild.ReqGetGuardianBattleUsers reqGetGuardianBattleUsers = new global::Msg.Guild.ReqGetGuardianBattleUsers();
				reqGetGuardianBattleUsers.Load(json);
				result = reqGetGuardianBattleUsers;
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
				// A parse failure is only logged, including valid JSON that is not an object, such
				// as an array. json then stays null, and the call below logs a second warning and
				// returns false.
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
				global::UnityEngine.Debug.LogWarning("ReqGetGuardianBattleUsers.Load : Cannot load JObject(null)!");
				result = false;
			}
			else
			{
				// Keys are matched case-sensitively and unknown ones are skipped. A missing "usn"
				// leaves the current value, so loading into a used instance does not reset it.
				foreach (global::Newtonsoft.Json.Linq.JProperty current in json.Properties())
				{
					string name = current.Name;
					global::Newtonsoft.Json.Linq.JToken value = current.Value;
					string text = name;
					if (text != null)
					{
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
				// With usn = 42 this produces {"usn":42}, which Store() prints without whitespace.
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
			return value is global::Msg.Guild.ReqGetGuardianBattleUsers && this.CopyFrom((global::Msg.Guild.ReqGetGuardianBattleUsers)value);
		}
		public bool CopyFrom(global::Msg.Guild.ReqGetGuardianBattleUsers value)
		{
			bool result;
			if (value == null)
			{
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
