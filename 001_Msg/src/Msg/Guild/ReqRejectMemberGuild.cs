/*
 * Wraps a single integer, usn, as a JSON message object using Newtonsoft.Json's JObject. Text
 * comes in through Parse or Load(string), which parse it into a JObject and hand it to
 * Load(JObject) to copy matching properties. Data goes out through Store, which serializes the
 * JObject built by ToJObject. The static Get_usn reads the field and tolerates a null instance,
 * and CopyFrom copies from another instance.
 */
namespace Msg.Guild
{
	[System.Serializable]
	public class ReqRejectMemberGuild : NullCheck, IJsonClass {
		public const string ClassName = "ReqRejectMemberGuild";
		public System.Int32 usn;
	
		public ReqRejectMemberGuild()
		{
			// Starts from usn = 0, which is what remains if JSON loaded later has no "usn"
			// property.
			Clear();
		}
		
		public ReqRejectMemberGuild(System.Int32 usn)
		{
			this.usn = usn;
		}
		
		public string GetClassName() {
			return ClassName;
		}
		
		public static System.Int32 Get_usn(ReqRejectMemberGuild value) {
			return value != null ? value.usn : 0;
		}
		
		public static ReqRejectMemberGuild Parse(string jsonText) {
			// Null, empty or the literal text "null" yields null. Any other text yields a new
			// object even when Load fails, so malformed input gives usn = 0.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			ReqRejectMemberGuild obj = new ReqRejectMemberGuild();
			obj.Load(jsonText);
			return obj;
		}
		
		public static ReqRejectMemberGuild Parse(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) return null;

			ReqRejectMemberGuild	obj = new ReqRejectMemberGuild();
			obj.Load(json);
			return obj;
		}
		
		public void Clear() {
			usn = 0;
		}
		
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
			}
			catch (System.Exception e) {
				// A parse error is only logged. json stays null, and the Load(JObject) call below
				// logs again and returns false.
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		public bool Load(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("ReqRejectMemberGuild.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the top-level properties in order and ignores names other than "usn". Fields
			// are not cleared first, so a missing "usn" keeps the previous value.
			for (Newtonsoft.Json.Linq.JToken token = json.First; token != null; token = token.Next) {
				if (token is Newtonsoft.Json.Linq.JProperty) {
					Newtonsoft.Json.Linq.JProperty prop = token as Newtonsoft.Json.Linq.JProperty;
					string name = prop.Name;
					Newtonsoft.Json.Linq.JToken value = prop.Value;

					switch(name) {
						case "usn": {
							usn = JsonClassUtil.ToInteger(value);
							break;
						}
					}
				}
			}
			return true;
		}
		
		public string Store() {
			// Formatting.None gives compact text, e.g. usn 42 becomes {"usn":42}.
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
				json.Add("usn", usn);
			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is ReqRejectMemberGuild) {
				return CopyFrom((ReqRejectMemberGuild)value);
			}
			else {
				return false;
			}
		}
			
		public bool CopyFrom(ReqRejectMemberGuild value) {
			if (value == null) {
				return false;
			}
			
			usn = value.usn;
			return true;
		}
	}
}
