/*
 * Carries one gbsn value and four uhsn values, all integers, as a JSON message object. Incoming
 * text passes through Parse or Load(string) into a JObject, and Load(JObject) assigns each
 * recognised property. ToJObject and Store produce JSON with all five keys. The static Get_
 * accessors return 0 for a null instance, and CopyFrom overwrites all five fields from another
 * instance.
 */
namespace Msg.Guild
{
	[System.Serializable]
	public class ReqStartGuildBattle : NullCheck, IJsonClass {
		public const string ClassName = "ReqStartGuildBattle";
		public System.Int32 gbsn;
		public System.Int32 uhsn1;
		public System.Int32 uhsn2;
		public System.Int32 uhsn3;
		public System.Int32 uhsn4;
	
		public ReqStartGuildBattle()
		{
			Clear();
		}
		
		/// <summary>
		/// Values are assigned by position, so uhsn1 to uhsn4 follow the argument order.
		/// </summary>
		public ReqStartGuildBattle(System.Int32 gbsn, System.Int32 uhsn1, System.Int32 uhsn2, System.Int32 uhsn3, System.Int32 uhsn4)
		{
			this.gbsn = gbsn;
			this.uhsn1 = uhsn1;
			this.uhsn2 = uhsn2;
			this.uhsn3 = uhsn3;
			this.uhsn4 = uhsn4;
		}
		
		public string GetClassName() {
			return ClassName;
		}
		
		public static System.Int32 Get_gbsn(ReqStartGuildBattle value) {
			return value != null ? value.gbsn : 0;
		}
		
		public static System.Int32 Get_uhsn1(ReqStartGuildBattle value) {
			return value != null ? value.uhsn1 : 0;
		}
		
		public static System.Int32 Get_uhsn2(ReqStartGuildBattle value) {
			return value != null ? value.uhsn2 : 0;
		}
		
		public static System.Int32 Get_uhsn3(ReqStartGuildBattle value) {
			return value != null ? value.uhsn3 : 0;
		}
		
		public static System.Int32 Get_uhsn4(ReqStartGuildBattle value) {
			return value != null ? value.uhsn4 : 0;
		}
		
		/// <summary>
		/// Null, empty or "null" text yields null. Other text yields a new object even if parsing
		/// fails, and in that case all five fields stay at 0.
		/// </summary>
		public static ReqStartGuildBattle Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			ReqStartGuildBattle obj = new ReqStartGuildBattle();
			obj.Load(jsonText);
			return obj;
		}
		
		public static ReqStartGuildBattle Parse(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) return null;

			ReqStartGuildBattle	obj = new ReqStartGuildBattle();
			obj.Load(json);
			return obj;
		}
		
		public void Clear() {
			gbsn = 0;
			uhsn1 = 0;
			uhsn2 = 0;
			uhsn3 = 0;
			uhsn4 = 0;
		}
		
		/// <summary>
		/// Returns false for null, empty or "null" text, and also when JObject.Parse throws, after
		/// logging the exception.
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
				UnityEngine.Debug.LogWarning("ReqStartGuildBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Loading {"gbsn":3,"uhsn2":7} into a fresh object sets gbsn to 3 and uhsn2 to 7,
			// while uhsn1, uhsn3 and uhsn4 stay 0. On a reused object those three keep their old
			// values.
			for (Newtonsoft.Json.Linq.JToken token = json.First; token != null; token = token.Next) {
				if (token is Newtonsoft.Json.Linq.JProperty) {
					Newtonsoft.Json.Linq.JProperty prop = token as Newtonsoft.Json.Linq.JProperty;
					string name = prop.Name;
					Newtonsoft.Json.Linq.JToken value = prop.Value;

					switch(name) {
						case "gbsn": {
							gbsn = JsonClassUtil.ToInteger(value);
							break;
						}
						case "uhsn1": {
							uhsn1 = JsonClassUtil.ToInteger(value);
							break;
						}
						case "uhsn2": {
							uhsn2 = JsonClassUtil.ToInteger(value);
							break;
						}
						case "uhsn3": {
							uhsn3 = JsonClassUtil.ToInteger(value);
							break;
						}
						case "uhsn4": {
							uhsn4 = JsonClassUtil.ToInteger(value);
							break;
						}
					}
				}
			}
			// True means the input was a JObject, not that any of the five keys was present.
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
		/// Keys go out in the order gbsn, then uhsn1 through uhsn4. Any exception returns null.
		/// </summary>
		public Newtonsoft.Json.Linq.JObject ToJObject() {
			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = new Newtonsoft.Json.Linq.JObject();
				json.Add("gbsn", gbsn);
				json.Add("uhsn1", uhsn1);
				json.Add("uhsn2", uhsn2);
				json.Add("uhsn3", uhsn3);
				json.Add("uhsn4", uhsn4);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// A null or differently typed argument fails the is test and returns false.
		/// </summary>
		public bool CopyFrom(object value) {
			if (value is ReqStartGuildBattle) {
				return CopyFrom((ReqStartGuildBattle)value);
			}
			else {
				return false;
			}
		}
			
		public bool CopyFrom(ReqStartGuildBattle value) {
			if (value == null) {
				return false;
			}
			
			gbsn = value.gbsn;
			uhsn1 = value.uhsn1;
			uhsn2 = value.uhsn2;
			uhsn3 = value.uhsn3;
			uhsn4 = value.uhsn4;
			return true;
		}
	}
}
