/*
 * Holds GuildBattleReward records in a SafeDictionary keyed by rank, loading them from JSON that
 * is either an array of objects or an object whose property values are objects, and always writing
 * them back as an array of objects. Load(string) routes by token type, and each element goes
 * through GuildBattleReward.Parse and is stored under its rank, so a later record with an equal
 * rank overwrites an earlier one. CopyFrom merges another map into this one by rank.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data {
	public class GuildBattleRewardMap : SafeDictionary<int, GuildBattleReward> , IJsonClassMap , IJsonClassMap<GuildBattleReward>
	{
		#region Constructor

		public GuildBattleRewardMap() : base() { }

		#endregion
		#region IJsonClassMap

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				var json = JToken.Parse(jsonText);
				if (json as JArray != null)
					return Load(json as JArray);
				if (json as JObject != null)
					return Load(json as JObject);
			}
			catch { }

			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var jParam in jArray)
				{
					// An element that is not an object becomes null through the as cast; Parse
					// returns null for it and the element is skipped.
					var value = GuildBattleReward.Parse(jParam as JObject);
					if (value == null)
						continue;
					this[value.rank] = value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					var jParam = jProperty.Value;
					var value = GuildBattleReward.Parse(jParam as JObject);
					if (value == null)
						continue;
					this[value.rank] = value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(GuildBattleRewardMap map)
		{
			if (map == null)
				return false;

			foreach(var value in map.Values)
			{
				if (value == null)
					continue;
				// When this lookup gives null, the other map's instance itself is stored, so both
				// maps then hold the same object.
				var myvalue = this[value.rank];
				if (myvalue == null)
				{
					this[value.rank] = value;
					continue;
				}
				myvalue.CopyFrom(value);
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
			if (jArray != null)
				jsonText = jArray.ToString(formatting);
			return jsonText;
		}

		public JArray ToJArray()
		{
			var jArray = new JArray();
			
			foreach (var value in this.ToValueArray())
				jArray.Add(value.ToJObject());
			return jArray;
		}

		#endregion
		#region Object Overrides

		public override string ToString()
		{
			return string.Format("GuildBattleReward[{0}]", this.Count);
		}

		#endregion
		GuildBattleReward[] IJsonClassMap<GuildBattleReward>.ToValueArray() {
			return ToValueArray();
		}

	} // class
} // namespace
