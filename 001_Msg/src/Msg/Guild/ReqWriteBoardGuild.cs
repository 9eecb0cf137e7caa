/*
 * Holds a message string and a page number and converts them to and from JSON through
 * Newtonsoft.Json's JObject. Parse and Load(string) parse text into a JObject and delegate to
 * Load(JObject) to fill the fields. Store writes out the JObject built by ToJObject as text.
 * Get_msg and Get_page read the fields and return null or 0 for a null instance.
 */
namespace Msg.Guild
{
	[System.Serializable]
	public class ReqWriteBoardGuild : NullCheck, IJsonClass {
		public const string ClassName = "ReqWriteBoardGuild";
		public System.String msg;
		public System.Int32 page;
	
		public ReqWriteBoardGuild()
		{
			Clear();
		}
		
		public ReqWriteBoardGuild(System.String msg, System.Int32 page)
		{
			this.msg = msg;
			this.page = page;
		}
		
		public string GetClassName() {
			return ClassName;
		}
		
		public static System.String Get_msg(ReqWriteBoardGuild value) {
			return value != null ? value.msg : null;
		}
		
		public static System.Int32 Get_page(ReqWriteBoardGuild value) {
			return value != null ? value.page : 0;
		}
		
		public static ReqWriteBoardGuild Parse(string jsonText) {
			// Only null, empty or "null" text yields null. Malformed text yields an object with
			// msg null and page 0.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			ReqWriteBoardGuild obj = new ReqWriteBoardGuild();
			obj.Load(jsonText);
			return obj;
		}
		
		public static ReqWriteBoardGuild Parse(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) return null;

			ReqWriteBoardGuild	obj = new ReqWriteBoardGuild();
			obj.Load(json);
			return obj;
		}
		
		public void Clear() {
			msg = null;
			page = 0;
		}
		
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
			}
			catch (System.Exception e) {
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		public bool Load(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("ReqWriteBoardGuild.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Unknown property names are ignored, and the fields are not reset first. A reused
			// instance therefore keeps its old msg when the JSON carries only "page".
			for (Newtonsoft.Json.Linq.JToken token = json.First; token != null; token = token.Next) {
				if (token is Newtonsoft.Json.Linq.JProperty) {
					Newtonsoft.Json.Linq.JProperty prop = token as Newtonsoft.Json.Linq.JProperty;
					string name = prop.Name;
					Newtonsoft.Json.Linq.JToken value = prop.Value;

					switch(name) {
						case "msg": {
							msg = JsonClassUtil.ToString(value);
							break;
						}
						case "page": {
							page = JsonClassUtil.ToInteger(value);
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

		public Newtonsoft.Json.Linq.JObject ToJObject() {
			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = new Newtonsoft.Json.Linq.JObject();
				// Both keys are always written, e.g. ("hi", 1) gives {"msg":"hi","page":1} from
				// Store(). An exception here makes ToJObject and Store return null.
				json.Add("msg", msg);
				json.Add("page", page);
			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is ReqWriteBoardGuild) {
				return CopyFrom((ReqWriteBoardGuild)value);
			}
			else {
				return false;
			}
		}
			
		/// <summary>
		/// Returns false for a null argument; otherwise copies msg and page and returns true.
		/// </summary>
		public bool CopyFrom(ReqWriteBoardGuild value) {
			if (value == null) {
				return false;
			}
			
			msg = value.msg;
			page = value.page;
			return true;
		}
	}
}
