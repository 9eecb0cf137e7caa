/*
 * Holds a search request made of category, keyword and page, and converts it to and from JSON
 * through Newtonsoft.Json's JObject. Parse and Load(string) turn text into a JObject and pass it
 * to Load(JObject), which assigns each recognised property. Store and ToJObject go the other way
 * and write all three keys every time. The static Get_ helpers return null or 0 for a null
 * instance, and CopyFrom copies all three fields from another ReqSearchGuild.
 */
namespace Msg.Guild
{
	[System.Serializable]
	public class ReqSearchGuild : NullCheck, IJsonClass {
		public const string ClassName = "ReqSearchGuild";
		public System.String category;
		public System.String keyword;
		public System.Int32 page;
	
		public ReqSearchGuild()
		{
			Clear();
		}
		
		/// <summary>
		/// Unlike the parameterless constructor it skips Clear, because every field is assigned
		/// here.
		/// </summary>
		public ReqSearchGuild(System.String category, System.String keyword, System.Int32 page)
		{
			this.category = category;
			this.keyword = keyword;
			this.page = page;
		}
		
		public string GetClassName() {
			return ClassName;
		}
		
		public static System.String Get_category(ReqSearchGuild value) {
			return value != null ? value.category : null;
		}
		
		public static System.String Get_keyword(ReqSearchGuild value) {
			return value != null ? value.keyword : null;
		}
		
		public static System.Int32 Get_page(ReqSearchGuild value) {
			return value != null ? value.page : 0;
		}
		
		public static ReqSearchGuild Parse(string jsonText) {
			// Text that is null, empty or "null" yields null. Other text always yields an object,
			// which is left at null, null and 0 if parsing fails.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			ReqSearchGuild obj = new ReqSearchGuild();
			obj.Load(jsonText);
			return obj;
		}
		
		public static ReqSearchGuild Parse(Newtonsoft.Json.Linq.JObject json) {
			if (json == null) return null;

			ReqSearchGuild	obj = new ReqSearchGuild();
			obj.Load(json);
			return obj;
		}
		
		public void Clear() {
			category = null;
			keyword = null;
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
				UnityEngine.Debug.LogWarning("ReqSearchGuild.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Properties may arrive in any order and unknown names are skipped. Each matched name
			// overwrites its field, and the others keep what they held before.
			for (Newtonsoft.Json.Linq.JToken token = json.First; token != null; token = token.Next) {
				if (token is Newtonsoft.Json.Linq.JProperty) {
					Newtonsoft.Json.Linq.JProperty prop = token as Newtonsoft.Json.Linq.JProperty;
					string name = prop.Name;
					Newtonsoft.Json.Linq.JToken value = prop.Value;

					switch(name) {
						case "category": {
							category = JsonClassUtil.ToString(value);
							break;
						}
						case "keyword": {
							keyword = JsonClassUtil.ToString(value);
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

		/// <summary>
		/// Keys are added in the order category, keyword, page, so Store on ("a", "b", 2) gives
		/// {"category":"a","keyword":"b","page":2}. Any exception here makes this method return
		/// null, and Store then returns null as well.
		/// </summary>
		public Newtonsoft.Json.Linq.JObject ToJObject() {
			Newtonsoft.Json.Linq.JObject json = null;
			try {
				json = new Newtonsoft.Json.Linq.JObject();
				json.Add("category", category);
				json.Add("keyword", keyword);
				json.Add("page", page);
			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is ReqSearchGuild) {
				return CopyFrom((ReqSearchGuild)value);
			}
			else {
				return false;
			}
		}
			
		public bool CopyFrom(ReqSearchGuild value) {
			if (value == null) {
				return false;
			}
			
			category = value.category;
			keyword = value.keyword;
			page = value.page;
			return true;
		}
	}
}
