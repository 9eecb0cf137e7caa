/*
 * Holds a reply made of a result code, a message string and two integer amounts, d_cash and
 * c_cash, and converts it to and from JSON through Newtonsoft.Json's JObject. Parse and
 * Load(string) feed a JObject to Load(JObject), which assigns the recognised properties. Store
 * serializes the JObject built by ToJObject. Unlike the other message classes here, a text parse
 * failure also writes a fixed error code and a formatted message into msgCode and msgStr.
 */
namespace Msg.ItemShop
{
	[System.Serializable]
	public class AnsBattleContinue : NullCheck, IJsonClass {
		public const string ClassName = "AnsBattleContinue";
		public System.Int32 msgCode;
		public System.String msgStr;
		public System.Int32 d_cash;
		public System.Int32 c_cash;
	
		public AnsBattleContinue()
		{
			Clear();
		}
		
		public AnsBattleContinue(System.Int32 msgCode, System.String msgStr, System.Int32 d_cash, System.Int32 c_cash)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
		}
		
		public string GetClassName() {
			return ClassName;
		}
		
		public static System.Int32 Get_msgCode(AnsBattleContinue value) {
			return value != null ? value.msgCode : 0;
		}
		
		public static System.String Get_msgStr(AnsBattleContinue value) {
			return value != null ? value.msgStr : null;
		}
		
		public static System.Int32 Get_d_cash(AnsBattleContinue value) {
			return value != null ? value.d_cash : 0;
		}
		
		public static System.Int32 Get_c_cash(AnsBattleContinue value) {
			return value != null ? value.c_cash : 0;
		}
		
		public static AnsBattleContinue Parse(string jsonText) {
			// Null, empty or "null" text yields null. Malformed text yields an object carrying the
			// error code that Load(string) sets.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			AnsBattleContinue obj = new AnsBattleContinue();
			obj.Load(jsonText);
			return obj;
		}
		
		public static AnsBattleContinue Parse(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) return null;

			AnsBattleContinue	obj = new AnsBattleContinue();
			obj.Load(json);
			return obj;
		}
		
		public void Clear() {
			msgCode = 0;
			msgStr = null;
			d_cash = 0;
			c_cash = 0;
		}
		
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
			}
			catch (System.Exception e) {
				// The error code and message are set before Load(null) returns false, and because
				// that Load exits at its null check they are not overwritten. Parse("{bad")
				// therefore returns msgCode -7296 with d_cash and c_cash at 0.
				msgCode = -7296;
				// The message text comes from JsonClassUtil.FormatScript, with the code passed in
				// as its argument.
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		public bool Load(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("AnsBattleContinue.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Recognised properties overwrite their fields and other names are ignored. A reply
			// missing "msgStr" leaves msgStr at whatever it held before, which is null on a fresh
			// object.
			for (Newtonsoft.Json.Linq.JToken token = json.First; token != null; token = token.Next) {
				if (token is Newtonsoft.Json.Linq.JProperty) {
					Newtonsoft.Json.Linq.JProperty prop = token as Newtonsoft.Json.Linq.JProperty;
					string name = prop.Name;
					Newtonsoft.Json.Linq.JToken value = prop.Value;

					switch(name) {
						case "msgCode": {
							msgCode = JsonClassUtil.ToInteger(value);
							break;
						}
						case "msgStr": {
							msgStr = JsonClassUtil.ToString(value);
							break;
						}
						case "d_cash": {
							d_cash = JsonClassUtil.ToInteger(value);
							break;
						}
						case "c_cash": {
							c_cash = JsonClassUtil.ToInteger(value);
							break;
						}
					}
				}
			}
			return true;
		}
		
		public string Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(Newtonsoft.Json.Formatting formatting) {
			string jsonText = null;
			Newtonsoft.Json.Linq.JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		/// <summary>
		/// All four keys are written in field order. Any exception while building returns null, and
		/// Store then returns null too.
		/// </summary>
		public Newtonsoft.Json.Linq.JObject ToJObject() {
			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = new Newtonsoft.Json.Linq.JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("d_cash", d_cash);
				json.Add("c_cash", c_cash);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// Returns false for null or a non-AnsBattleContinue argument without touching the fields.
		/// </summary>
		public bool CopyFrom(object value) {
			if (value is AnsBattleContinue) {
				return CopyFrom((AnsBattleContinue)value);
			}
			else {
				return false;
			}
		}
			
		public bool CopyFrom(AnsBattleContinue value) {
			if (value == null) {
				return false;
			}
			
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			return true;
		}
	}
}
