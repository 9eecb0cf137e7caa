/*
 * Keeps Guild records keyed by their gsn. The map is filled from a JSON array of guild objects, or
 * from a JSON object whose property values are guild objects. It can merge another map into itself
 * and serializes to a JSON array of guild objects.
 */
using UnityEngine;

using Newtonsoft.Json.Linq;

namespace Data
{
	public class GuildMap : SafeDictionary<int, Guild>, IJsonClassMap, IJsonClassMap<Guild>
	{
		public GuildMap () {}

		/// <summary>
		/// Parses once and picks the array or object overload. Any other token kind, or a parse
		/// exception, returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }
			try
			{
				var jToken = JToken.Parse(jsonText);
				if (jToken is JArray) { return Load(jToken as JArray); }
				if (jToken is JObject) { return Load(jToken as JObject); }
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Elements that are not objects parse to null and are skipped by the truth test. An
		/// element with a repeated gsn replaces the earlier one. An exception returns false but
		/// keeps the entries already added.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var _e_ in jArray)
				{
					Guild _e = Guild.Parse(_e_ as JObject);
					if ((_e)) { this[_e.gsn] = _e; }
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Property names are ignored; each entry is keyed by the gsn inside its value.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (var _p_ in jObject.Values<JProperty>())
				{
					var _e_ = _p_.Value;
					Guild _e = Guild.Parse(_e_ as JObject);
					if ((_e)) { this[_e.gsn] = _e; }
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Existing entries are updated in place with CopyFrom, so other holders of those instances
		/// see the new values. New gsn values are added by reference and are shared with the source
		/// map.
		/// </summary>
		public bool CopyFrom(GuildMap map)
		{
			if (map == null) { return false; }

			foreach (Guild value in map.Values) {
				if (value == null) { continue; }
				Guild _e = this[value.gsn];
				if (_e == null) { this[value.gsn] = value; continue; }
				_e.CopyFrom(value);
			}
			return true;
		}

		public string Store() { return Store(Newtonsoft.Json.Formatting.None); }

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			JArray json = ToJArray();
			if (json != null) { jsonText = json.ToString(formatting); }
			return jsonText;
		}

		/// <summary>
		/// Element order follows ToValueArray.
		/// </summary>
		public JArray ToJArray()
		{
			JArray json = new JArray();
			foreach (var value in ToValueArray()) { json.Add(value.ToJObject()); }
			return json;
		}

		public override string ToString()
		{
			return string.Format("Guild[{0}]", Count);
		}

		Guild[] IJsonClassMap<Guild>.ToValueArray() { return ToValueArray(); }
	} // public class GuildMap
} // namespace Data
