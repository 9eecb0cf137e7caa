/*
 * Holds a request with a single int field, usn, and moves it between JSON text, a Newtonsoft
 * JObject and that field. It follows the same Parse, Load, Store and CopyFrom path as the other
 * request classes in this namespace.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Msg.Arena {
	[Serializable()]
	public class ReqEnterArena : NullCheck, IJsonClass {
		public const string ClassName = "ReqEnterArena";
		public int usn = 0;  // usn

		public ReqEnterArena() {
			Clear();
		}

		public ReqEnterArena(
			int usn
		) {
			this.usn = usn;
		}

		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// Returns 0 for a null request, which matches the cleared value of usn.
		/// </summary>
		public static int Get_usn(ReqEnterArena value) {
			return (value != null) ? value.usn : 0;
		}

		/// <summary>
		/// Returns null only for empty text or the literal "null". Unparseable text still yields an
		/// instance, with usn left at 0.
		/// </summary>
		public static ReqEnterArena Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqEnterArena instance = new ReqEnterArena();
			instance.Load(jsonText);
			return instance;
		}

		public static ReqEnterArena Parse(JObject json) {
			if (json == null)
				return null;

			ReqEnterArena instance = new ReqEnterArena(); 
			instance.Load(json);
			return instance;
		}
   
		public void Clear() {
			usn = 0;
		}

		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception ex) {
				// A parse failure is only logged; the null JObject then makes Load(null) return
				// false.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("ReqEnterArena.Load : Cannot load JObject(null)!");
				return false;
			}

			for(JToken tk=json.First; tk != null; tk = tk.Next) {
				if (!(tk is JProperty)) continue;
				JProperty prop = tk as JProperty;
				string key = prop.Name;
				JToken val = prop.Value;

				// Only the usn key is read. Every other property is ignored, and JSON without usn
				// leaves the current value in place.
				switch (key) {
					case "usn":
						usn = JsonClassUtil.ToInteger(val);
						break;
				} // switch
			} // for
			return true;
		}

		public string Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting) {
			string jsonText = null; 

			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("usn", usn);

			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is ReqEnterArena) {
				return CopyFrom((ReqEnterArena)value);
			}
			return false;
		}

		/// <summary>
		/// A null source returns false and leaves usn unchanged. Otherwise the single field is
		/// assigned and the method returns true.
		/// </summary>
		public bool CopyFrom(ReqEnterArena value) {
			if (value == null) {
				return false;
			}
			usn = value.usn;
			return true;
		}
	}
}
