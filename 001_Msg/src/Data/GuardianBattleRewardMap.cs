/*
 * Keeps GuardianBattleReward records in a dictionary keyed by each record's sn. It fills the
 * dictionary from a JSON array of records or from an object whose property values are records,
 * merges in another map, and writes the contents back out as a JSON array. The Load methods and
 * CopyFrom only add or update entries and never remove any.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
	public class GuardianBattleRewardMap : SafeDictionary<int, GuardianBattleReward>, IJsonClassMap, IJsonClassMap<GuardianBattleReward>
	{
		public GuardianBattleRewardMap() : base()
		{
		}


		/// <summary>
		/// Dispatches on the root token. A root that is neither an array nor an object, or text
		/// that fails to parse, returns false.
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
		/// Non-object elements, including JSON null, become null through the as cast and are
		/// skipped. A later record with the same sn replaces an earlier one, and a record without
		/// an sn key goes under 0. If an exception stops the loop, the entries added so far stay
		/// and false is returned.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try {
				foreach (JToken jt in jArray) {
					var dataObj = GuardianBattleReward.Parse(jt as JObject);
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
		/// Property names are ignored and each value is keyed by its own sn, so {"a":{"sn":7}}
		/// stores the record under 7.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try {
				foreach (var jp in jObject.Values<JProperty>()) {
					var jt = jp.Value;
					var dataObj = GuardianBattleReward.Parse(jt as JObject);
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
		/// A null lookup result is treated as absent, and the source object itself is stored, so
		/// both maps then share it. An existing entry is updated in place, so references to it held
		/// elsewhere see the new values.
		/// </summary>
		public bool CopyFrom(GuardianBattleRewardMap map)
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
		/// Each element is the nested JSON object from ToJObject, in the order ToValueArray
		/// returns.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (var dataObj in ToValueArray()) {
				jArray.Add(dataObj.ToJObject());
			}
			return jArray;
		}

		/// <summary>
		/// Reports only the entry count, for example GuardianBattleReward[3] for three records.
		/// </summary>
		public override string ToString()
		{
			return string.Format("GuardianBattleReward[{0}]", this.Count);
		}

		/// <summary>
		/// Forwards to the public ToValueArray inherited from the base dictionary, since this class
		/// declares no other.
		/// </summary>
		GuardianBattleReward[] IJsonClassMap<GuardianBattleReward>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
