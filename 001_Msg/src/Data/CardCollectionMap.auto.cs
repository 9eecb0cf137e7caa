/*
 * Keeps CardCollection records in a dictionary keyed by each record's icsn and moves the set to
 * and from JSON. Both Load paths parse each element with CardCollection.Parse and key it by the
 * parsed icsn, not by position or property name. Store always writes an array, even for text
 * loaded in object form.
 */
namespace Data
{
using System;
using Newtonsoft.Json.Linq;

public class CardCollectionMap : SafeDictionary<int, CardCollection>, IJsonClassMap, IJsonClassMap<CardCollection>
{
    public CardCollectionMap() : base()
    {
    }

    /// <summary>
    /// Returns false for empty text, the literal null, unparsable JSON, or a top-level value that
    /// is neither array nor object.
    /// </summary>
    public bool Load(string jsonText)
    {
        if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        {
            return false;
        }

        try
        {
            JToken jToken = JToken.Parse(jsonText);

            if (jToken is JArray)
            {
                return Load(jToken as JArray);
            }
            if (jToken is JObject)
            {
                return Load(jToken as JObject);
            }
        }
        catch
        {
            // fail go down
        }

        return false;
    }

    public bool Load(JArray jArray)
    {
        try
        {
            foreach (JToken jToken in jArray)
            {
                CardCollection value = CardCollection.Parse(jToken as JObject);

                // Parse gives null for an element that is not a JSON object; this test, defined by
                // NullCheck, decides which results are skipped.
                if (!value) { continue; }

                this[value.icsn] = value;
            }
        }
        catch
        {
            // Entries assigned before the exception stay in the map; nothing is rolled back.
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
                JToken jToken = jProperty.Value;
                CardCollection value = CardCollection.Parse(jToken as JObject);

                if (!value) { continue; }

                this[value.icsn] = value;
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Merges rather than replaces, so keys absent from map stay. An existing entry is updated in
    /// place: if key 5 holds fullup_time 10 and map's 5 has 20, the same object ends with 20. A new
    /// key stores the incoming instance itself, shared by both maps.
    /// </summary>
    public bool CopyFrom(CardCollectionMap map)
    {
        if (map == null)
        {
            return false;
        }

        foreach (CardCollection value in map.Values)
        {
            if (value == null) { continue; }

            CardCollection temp = this[value.icsn];

            if (temp == null)
            {
                this[value.icsn] = value;
            }
            else
            {
                temp.CopyFrom(value);
            }
        }

        return true;
    }

    public string Store()
    {
        return this.Store(Newtonsoft.Json.Formatting.None);
    }

    public string Store(Newtonsoft.Json.Formatting formatting)
    {
        string result = null;

        JArray array = this.ToJArray();

        if (array != null)
        {
            result = array.ToString(formatting);
        }

        return result;
    }

    public JArray ToJArray()
    {
        JArray jArray = new JArray();

        foreach (CardCollection value in this.ToValueArray())
        {
            // Each value is stored as a nested object.
            jArray.Add(value.ToJObject());
        }

        return jArray;
    }

    public override string ToString()
    {
        return string.Format("CardCollection[{0}]", this.Count);
    }

    CardCollection[] IJsonClassMap<CardCollection>.ToValueArray()
    {
        return this.ToValueArray();
    }
}
}
