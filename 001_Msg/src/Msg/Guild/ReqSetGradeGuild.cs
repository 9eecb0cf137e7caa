/*
 * Carries two integers, usn and role, as a JSON message object. Text enters through Parse or
 * Load(string), which parse it with JObject.Parse and delegate to Load(JObject) to fill the
 * fields. Store serializes the JObject built by ToJObject. Get_usn and Get_role read the fields
 * and return 0 for a null instance.
 */
namespace Msg.Guild
{
	[System.Serializable]
	public class ReqSetGradeGuild : NullCheck, IJsonClass {
		public const string ClassName = "ReqSetGradeGuild";
		public System.Int32 usn;
		public System.Int32 role;
	
		public ReqSetGradeGuild()
		{
			Clear();
		}
		
		public ReqSetGradeGuild(System.Int32 usn, System.Int32 role)
		{
			this.usn = usn;
			this.role = role;
		}
		
		public string GetClassName() {
			return ClassName;
		}
		
		public static System.Int32 Get_usn(ReqSetGradeGuild value) {
			return value != null ? value.usn : 0;
		}
		
		public static System.Int32 Get_role(ReqSetGradeGuild value) {
			return value != null ? value.role : 0;
		}
		
		/// <summary>
		/// Returns null only for null, empty or "null" text. A failed load still returns a new
		/// instance with usn and role at 0.
		/// </summary>
		public static ReqSetGradeGuild Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			ReqSetGradeGuild obj = new ReqSetGradeGuild();
			obj.Load(jsonText);
			return obj;
		}
		
		public static ReqSetGradeGuild Parse(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) return null;

			ReqSetGradeGuild	obj = new ReqSetGradeGuild();
			obj.Load(json);
			return obj;
		}
		
		public void Clear() {
			usn = 0;
			role = 0;
		}
		
		/// <summary>
		/// Returns false for null, empty or "null" text, and also when JObject.Parse throws. In
		/// both cases the fields are left untouched.
		/// </summary>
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
				UnityEngine.Debug.LogWarning("ReqSetGradeGuild.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Only top-level properties named "usn" or "role" are read. For {"role":3} on a fresh
			// object, role becomes 3 and usn stays 0.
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
						case "role": {
							role = JsonClassUtil.ToInteger(value);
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
				json.Add("usn", usn);
				json.Add("role", role);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// A null argument, or any object that is not a ReqSetGradeGuild, fails the type test and
		/// returns false without changing the fields.
		/// </summary>
		public bool CopyFrom(object value) {
			if (value is ReqSetGradeGuild) {
				return CopyFrom((ReqSetGradeGuild)value);
			}
			else {
				return false;
			}
		}
			
		public bool CopyFrom(ReqSetGradeGuild value) {
			if (value == null) {
				return false;
			}
			
			usn = value.usn;
			role = value.role;
			return true;
		}
	}
}
