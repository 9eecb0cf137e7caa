/*
 * Holds InfoWeaponEffect records keyed by their sn. It fills itself from JSON text that is either
 * an array of record objects or an object whose property values are record objects, and writes
 * itself back out as a JSON array. Text loading checks the parsed token's type and hands it to the
 * array or object loader. Each loader parses its elements through InfoWeaponEffect.Parse and
 * stores each record under its own sn. CopyFrom merges another map into this one, and Store
 * serialises the values through ToJArray.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoWeaponEffectMap : SafeDictionary<int, InfoWeaponEffect>, IJsonClassMap, IJsonClassMap<InfoWeaponEffect>
	{
		public InfoWeaponEffectMap() {}

		//--------------------------------------------------
		// Load/Store
		//--------------------------------------------------
		public bool Load(string jsonText)
		{
			// preconditions
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return false;
			}

			// A parse error ends in false, and so does a top-level token that is neither an array
			// nor an object, such as a bare number.
			try
			{
				JToken jToken = JToken.Parse(jsonText);

				if (jToken is JArray)
					return Load(jToken as JArray);
				if (jToken is JObject)
					return Load(jToken as JObject);
			}
			catch {}

			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var jToken in jArray)
				{
					InfoWeaponEffect value = InfoWeaponEffect.Parse(jToken as JObject);

					// Records whose bool conversion is false are skipped, and a later record with
					// the same sn replaces an earlier one.
					if ((bool)value)
						this[value.sn] = value;
				}
			}
			catch {
				// Entries stored before the failing element stay in the map.
				return false;
			}

			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names are not used as keys; each record is stored under its own sn.
				foreach (var jProperty in jObject.Values<JProperty>())
				{
					var jToken = jProperty.Value;

					InfoWeaponEffect value = InfoWeaponEffect.Parse(jToken as JObject);

					if ((bool)value)
						this[value.sn] = value;
				}
			}
			catch {
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoWeaponEffectMap map)
		{
			// preconditions
			if (map == null)
			{
				return false;
			}

			foreach (InfoWeaponEffect itemObject in map.Values)
			{
				if (itemObject == null)
					continue;

				// A found entry is updated in place, so outside references to it see the new
				// values. A missing sn adds the source map's own object, which both maps then
				// share. Entries absent from the source are left untouched.
				InfoWeaponEffect item = this[itemObject.sn];

				if (item == null)
				{
					item = itemObject;

					this[item.sn] = item;
				}
				else
				{
					item.CopyFrom(itemObject);
				}
			}

			return true;
		}

		//--------------------------------------------------
		// Store/Load
		//--------------------------------------------------
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string text = null;

			JArray jArray = ToJArray();

			if (jArray != null)
				text = jArray.ToString(formatting);

			return text;
		}

		public JArray ToJArray()
		{
			JArray jArray = new JArray();

			foreach (InfoWeaponEffect itemObject in ToValueArray())
			{
				// Each element is the record's ToJObject() object, so the array holds nested
				// objects that Load(JArray) reads back.
				jArray.Add(itemObject.ToJObject());
			}

			return jArray;
		}

		//--------------------------------------------------
		// SafeDictionary<int, InfoWeaponEffect>
		//--------------------------------------------------
		public override string ToString()
		{
			// For example, a map with 3 entries prints as InfoWeaponEffect[3].
			return string.Format("InfoWeaponEffect[{0}]", Count);
		}

		//--------------------------------------------------
		// IJsonClassMap<InfoWeaponEffect>
		//--------------------------------------------------
		InfoWeaponEffect[] IJsonClassMap<InfoWeaponEffect>.ToValueArray()
		{
			// Satisfies the generic interface by forwarding to the inherited ToValueArray.
			return ToValueArray();
		}
	}
}
