/*
 * Keeps GuardianBattleUser records in a dictionary keyed by sn. It loads them from a JSON array or
 * from an object of records, merges another map into existing entries, and writes them out as an
 * array whose elements are each record's JSON text. Loads only add or replace entries and never
 * remove any.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
	public class GuardianBattleUserMap : SafeDictionary<int, GuardianBattleUser>, IJsonClassMap, IJsonClassMap<GuardianBattleUser>
	{
		public GuardianBattleUserMap() : base()
		{
		}


		/// <summary>
		/// Parse errors and roots other than an array or object return false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			try {
				JToken jt = JToken.Parse(jsonText);
				if (jt is JArray) {
					return this.Load(jt as JArray);
				}
				else if (jt is JObject) {
					return this.Load(jt as JObject);
				}
			}
			catch {
			}
			return false;
		}

		/// <summary>
		/// Elements that are not objects are skipped, duplicate sn values keep the last record, and
		/// on an exception the entries already added remain while false is returned.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try {
				foreach (JToken jt in jArray) {
					var dataObj = GuardianBattleUser.Parse(jt as JObject);
					if (dataObj) {
						this[dataObj.sn] = dataObj;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Ignores the property names and keys each value by its own sn field.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try {
				foreach (var jp in jObject.Values<JProperty>()) {
					var jt = jp.Value;
					var dataObj = GuardianBattleUser.Parse(jt as JObject);
					if (dataObj) {
						this[dataObj.sn] = dataObj;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// A missing key stores the source object itself, shared between both maps, while an
		/// existing entry is overwritten in place through CopyFrom.
		/// </summary>
		public bool CopyFrom(GuardianBattleUserMap map)
		{
			if (map == null) {
				return false;
			}
			foreach (var v in map.Values) {
				if (v == null) {
					continue;
				}
				var dataObj = this[v.sn];
				if (dataObj == null) {
					this[v.sn] = v;
				}
				else {
					dataObj.CopyFrom(v);
				}
			}
			return true;
		}

		public string Store()
		{
			return this.Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var jArray = this.ToJArray();
			if (jArray != null) {
				jsonText = jArray.ToString(formatting);
			}
			return jsonText;
		}
		
		/// <summary>
		/// Adds each entry's Store text, so every array element is a JSON string value holding a
		/// serialized record rather than a nested object. Load(JArray) skips non-object elements.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (var dataObj in ToValueArray()) {
				jArray.Add(dataObj.Store());
			}
			return jArray;
		}

		/// <summary>
		/// Reports only the count, for example GuardianBattleUser[2].
		/// </summary>
		public override string ToString()
		{
			return string.Format("GuardianBattleUser[{0}]", this.Count);
		}

		/// <summary>
		/// Forwards to the ToValueArray inherited from the base dictionary.
		/// </summary>
		GuardianBattleUser[] IJsonClassMap<GuardianBattleUser>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
