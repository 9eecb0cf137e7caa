/*
 * Holds one tutorial progress record of four values and converts it to and from JSON. Parse builds
 * a cleared instance and fills it through Load, which matches known property names and converts
 * each value with JsonClassUtil. ToJObject and Store write the same names back, and CopyFrom
 * copies all four fields from another instance.
 */
using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json.Utilities;
using Newtonsoft.Json.Linq;
using Json = Newtonsoft.Json.JsonConvert;
using Formatting = Newtonsoft.Json.Formatting;


namespace Data {
	[System.Serializable]
	public class Tutorial : NullCheck, IJsonClass
	{
		public const string ClassName = "Tutorial";

		public int level;
		public int step;
		public bool is_complete;
		public int update_time;
		
		static Dictionary<string, int> dz = null;
		
		public Tutorial()
			: base()
		{
			Clear ();
		}

		/// <summary>
		/// Assigns every field itself, so unlike the parameterless constructor it does not call
		/// Clear.
		/// </summary>
		public Tutorial(int level, int step, bool is_complete, int update_time)
			: base()
		{
			this.level = level;
			this.step = step;
			this.is_complete = is_complete;
			this.update_time = update_time;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// These static getters accept a null record and then return the type's default (0 or
		/// false), so callers need no null check.
		/// </summary>
		public static int Get_level(Tutorial value) {
			return null != value ? value.level : 0;
		}

		public static int Get_step(Tutorial value) {
			return null != value ? value.step : 0;
		}

		public static bool Get_is_complete(Tutorial value) {
			return null != value ? value.is_complete : false;
		}

		public static int Get_update_time(Tutorial value) {
			return null != value ? value.update_time : 0;
		}

		/// <summary>
		/// Returns null only for empty text or the literal null. Malformed JSON still yields a
		/// cleared instance because the bool from Load is discarded: Parse("{") gives level 0, step
		/// 0, is_complete false.
		/// </summary>
		public static Tutorial Parse(string jsonText) {
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return null;
			var value = new Tutorial ();
			value.Load (jsonText);
			return value;
		}

		public static Tutorial Parse(JObject json) {
			if (json == null)
				return null;
			var value = new Tutorial ();
			value.Load (json);
			return value;
		}

		public void Clear() {
			this.level = 0;
			this.step = 0;
			this.is_complete = false;
			this.update_time = 0;
		}

		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try {
				json = JObject.Parse (jsonText);
			} catch (System.Exception exception) {
				Debug.LogWarning(exception);
			}
			// A failed parse leaves json null, so this call logs a second warning and returns
			// false.
			return Load (json);
		}

		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("Tutorial.Load : Cannot load JObject(null)!");
				return false;
			}
			// Properties missing from the JSON keep their current values, so loading into an
			// existing instance overlays it rather than resetting it. Unknown names are ignored,
			// and a repeated name ends with its later value.
			for (JToken jToken = json.First; null != jToken; jToken = jToken.Next) {
				if (jToken is JProperty) {
					var jProperty = jToken as JProperty;
					var name = jProperty.Name;
					var value = jProperty.Value;
					switch (name) {
					case "level" :
						this.level = JsonClassUtil.ToInteger(value);
						break;
					case "step" :
						this.step = JsonClassUtil.ToInteger(value);
						break;
					case "is_complete" :
						this.is_complete = JsonClassUtil.ToBoolean(value);
						break;
					case "update_time" :
						var update_time = JsonClassUtil.ToTimestamp(value);
						this.update_time = update_time;
						break;
					}
				}
			}
			return true;
		}

		public string Store() {
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting) {
			string jsonText = null;
			var jObject = ToJObject ();
			if (jObject != null)
				jsonText = jObject.ToString (formatting);
			return jsonText;
		}

		public JObject ToJObject() {
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("level", this.level);
				jObject.Add("step", this.step);
				// Written as the string Y or N, not as a JSON boolean; reading it back goes
				// through JsonClassUtil.ToBoolean on that string.
				jObject.Add("is_complete", (this.is_complete ? "Y" : "N"));
				jObject.Add("update_time", this.update_time);
			} catch {
				// An exception while building discards the object, and Store then returns null
				// text.
				return null;
			}
			return jObject;
		}

		/// <summary>
		/// Returns false for null or for any object that is not a Tutorial.
		/// </summary>
		public bool CopyFrom(object value) {
			if (value is Tutorial)
				return CopyFrom((Tutorial)value);
			return false;
		}

		public bool CopyFrom(Tutorial value) {
			if (value == null)
				return false;
			this.level = value.level;
			this.step = value.step;
			this.is_complete = value.is_complete;
			this.update_time = value.update_time;
			return true;
		}
	}
}
