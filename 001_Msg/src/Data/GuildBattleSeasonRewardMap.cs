/*
 * Holds GuildBattleSeasonReward records in a SafeDictionary keyed by igbsn, loaded from a JSON
 * array of objects or from an object whose property values are objects. Each element passes
 * through GuildBattleSeasonReward.Parse and is stored under its igbsn, so a later record with the
 * same igbsn replaces the earlier one. CopyFrom merges another map by igbsn, and Store writes the
 * values as a JSON array.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data {
	public class GuildBattleSeasonRewardMap : SafeDictionary<int, GuildBattleSeasonReward> , IJsonClassMap , IJsonClassMap<GuildBattleSeasonReward>
	{
		#region Constructor

		public GuildBattleSeasonRewardMap() : base() { }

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
					// An element that is not a JSON object, a string included, becomes null
					// through the as cast; Parse returns null for it and it is skipped.
					var value = GuildBattleSeasonReward.Parse(jParam as JObject);
					if (value == null)
						continue;
					this[value.igbsn] = value;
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
					var value = GuildBattleSeasonReward.Parse(jParam as JObject);
					if (value == null)
						continue;
					this[value.igbsn] = value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(GuildBattleSeasonRewardMap map)
		{
			if (map == null)
				return false;

			foreach(var value in map.Values)
			{
				if (value == null)
					continue;
				var myvalue = this[value.igbsn];
				if (myvalue == null)
				{
					this[value.igbsn] = value;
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
			
			// Each element added is the text from value.Store(), so the array holds JSON strings
			// rather than nested objects, unlike ToJArray in the other map classes here.
			foreach (var value in this.ToValueArray())
				jArray.Add(value.Store());
			return jArray;
		}

		#endregion
		#region Object Overrides

		public override string ToString()
		{
			return string.Format("GuildBattleSeasonReward[{0}]", this.Count);
		}

		#endregion
		GuildBattleSeasonReward[] IJsonClassMap<GuildBattleSeasonReward>.ToValueArray() {
			return ToValueArray();
		}

	} // class
} // namespace
