/*
 * Holds GuildBattleResult records in a SafeDictionary keyed by each record's gbsn, filling it from
 * JSON text that is either an array of objects or an object whose property values are objects.
 * Load(string) picks the branch by token type, and both branches parse each element and store it
 * under its gbsn, so a later element with the same gbsn replaces an earlier one. Store and
 * ToJArray always write an array, whichever shape was loaded.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data {
	public class GuildBattleResultMap : SafeDictionary<int, GuildBattleResult> , IJsonClassMap , IJsonClassMap<GuildBattleResult>
	{
		#region Constructor

		public GuildBattleResultMap() : base() { }

		#endregion
		#region IJsonClassMap

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			// A top-level number or string matches neither branch and falls through to false, as
			// does any parse exception swallowed here.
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
			// An exception part-way through returns false but keeps the entries already stored.
			try
			{
				foreach (var jParam in jArray)
				{
					var value = GuildBattleResult.Parse(jParam as JObject);
					if (value == null)
						continue;
					this[value.gbsn] = value;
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
				// Property names are ignored; the key comes from the parsed record's gbsn.
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					var jParam = jProperty.Value;
					var value = GuildBattleResult.Parse(jParam as JObject);
					if (value == null)
						continue;
					this[value.gbsn] = value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(GuildBattleResultMap map)
		{
			if (map == null)
				return false;

			foreach(var value in map.Values)
			{
				if (value == null)
					continue;
				// When this lookup gives null, the incoming object itself is stored, so both maps
				// then share that instance; otherwise its fields are copied into the existing one.
				var myvalue = this[value.gbsn];
				if (myvalue == null)
				{
					this[value.gbsn] = value;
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
			return string.Format("GuildBattleResult[{0}]", this.Count);
		}

		#endregion
		GuildBattleResult[] IJsonClassMap<GuildBattleResult>.ToValueArray() {
			return ToValueArray();
		}

	} // class
} // namespace
