/*
 * Carries six integer fields as a JSON message object. Parse and Load(string) turn text into a
 * JObject and pass it to Load(JObject), which matches property names one by one against the field
 * names. ToJObject and Store write all six back in declaration order. Clear, the static Get_
 * accessors, CopyFrom and both JSON key lists each name the same six fields, so adding a field
 * means updating every one of them.
 */
namespace Msg.Guild
{
	[System.Serializable]
	public class ReqSetGuildEmblem : NullCheck, IJsonClass {
		public const string ClassName = "ReqSetGuildEmblem";
		public System.Int32 igefsn;
		public System.Int32 igefcsn;
		public System.Int32 igebsn;
		public System.Int32 igebcsn;
		public System.Int32 igessn;
		public System.Int32 igescsn;
	
		public ReqSetGuildEmblem()
		{
			Clear();
		}
		
		/// <summary>
		/// Arguments map to fields by position, and because all six are int, swapped arguments
		/// still compile.
		/// </summary>
		public ReqSetGuildEmblem(System.Int32 igefsn, System.Int32 igefcsn, System.Int32 igebsn, System.Int32 igebcsn, System.Int32 igessn, System.Int32 igescsn)
		{
			this.igefsn = igefsn;
			this.igefcsn = igefcsn;
			this.igebsn = igebsn;
			this.igebcsn = igebcsn;
			this.igessn = igessn;
			this.igescsn = igescsn;
		}
		
		public string GetClassName() {
			return ClassName;
		}
		
		/// <summary>
		/// Returns 0 for a null instance, so a caller cannot tell a null message from a stored 0.
		/// </summary>
		public static System.Int32 Get_igefsn(ReqSetGuildEmblem value) {
			return value != null ? value.igefsn : 0;
		}
		
		public static System.Int32 Get_igefcsn(ReqSetGuildEmblem value) {
			return value != null ? value.igefcsn : 0;
		}
		
		public static System.Int32 Get_igebsn(ReqSetGuildEmblem value) {
			return value != null ? value.igebsn : 0;
		}
		
		public static System.Int32 Get_igebcsn(ReqSetGuildEmblem value) {
			return value != null ? value.igebcsn : 0;
		}
		
		public static System.Int32 Get_igessn(ReqSetGuildEmblem value) {
			return value != null ? value.igessn : 0;
		}
		
		public static System.Int32 Get_igescsn(ReqSetGuildEmblem value) {
			return value != null ? value.igescsn : 0;
		}
		
		/// <summary>
		/// Null, empty or "null" text gives null. Malformed text still gives an object with all six
		/// fields at 0.
		/// </summary>
		public static ReqSetGuildEmblem Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			ReqSetGuildEmblem obj = new ReqSetGuildEmblem();
			obj.Load(jsonText);
			return obj;
		}
		
		public static ReqSetGuildEmblem Parse(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) return null;

			ReqSetGuildEmblem	obj = new ReqSetGuildEmblem();
			obj.Load(json);
			return obj;
		}
		
		public void Clear() {
			igefsn = 0;
			igefcsn = 0;
			igebsn = 0;
			igebcsn = 0;
			igessn = 0;
			igescsn = 0;
		}
		
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
			}
			catch (System.Exception e) {
				// The parse error is logged here, then Load(null) logs a second warning and
				// returns false.
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		public bool Load(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("ReqSetGuildEmblem.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Each top-level property is matched by exact name and unknown names are ignored. A
			// field whose key is absent keeps its current value rather than being reset.
			for (Newtonsoft.Json.Linq.JToken token = json.First; token != null; token = token.Next) {
				if (token is Newtonsoft.Json.Linq.JProperty) {
					Newtonsoft.Json.Linq.JProperty prop = token as Newtonsoft.Json.Linq.JProperty;
					string name = prop.Name;
					Newtonsoft.Json.Linq.JToken value = prop.Value;

					switch(name) {
						case "igefsn": {
							igefsn = JsonClassUtil.ToInteger(value);
							break;
						}
						case "igefcsn": {
							igefcsn = JsonClassUtil.ToInteger(value);
							break;
						}
						case "igebsn": {
							igebsn = JsonClassUtil.ToInteger(value);
							break;
						}
						case "igebcsn": {
							igebcsn = JsonClassUtil.ToInteger(value);
							break;
						}
						case "igessn": {
							igessn = JsonClassUtil.ToInteger(value);
							break;
						}
						case "igescsn": {
							igescsn = JsonClassUtil.ToInteger(value);
							break;
						}
					}
				}
			}
			return true;
		}
		
		public string Store() {
			// Formatting.None writes compact JSON with no whitespace, e.g.
			// {"igefsn":1,"igefcsn":0,...}.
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
		/// An exception while building the object makes this method return null, which Store passes
		/// on as a null string.
		/// </summary>
		public Newtonsoft.Json.Linq.JObject ToJObject() {
			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = new Newtonsoft.Json.Linq.JObject();
				json.Add("igefsn", igefsn);
				json.Add("igefcsn", igefcsn);
				json.Add("igebsn", igebsn);
				json.Add("igebcsn", igebcsn);
				json.Add("igessn", igessn);
				json.Add("igescsn", igescsn);
			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is ReqSetGuildEmblem) {
				return CopyFrom((ReqSetGuildEmblem)value);
			}
			else {
				return false;
			}
		}
			
		/// <summary>
		/// Copies all six fields. Returns false and changes nothing when value is null.
		/// </summary>
		public bool CopyFrom(ReqSetGuildEmblem value) {
			if (value == null) {
				return false;
			}
			
			igefsn = value.igefsn;
			igefcsn = value.igefcsn;
			igebsn = value.igebsn;
			igebcsn = value.igebcsn;
			igessn = value.igessn;
			igescsn = value.igescsn;
			return true;
		}
	}
}
