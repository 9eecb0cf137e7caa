/*
 * Keeps CardCollectionReward records in a dictionary keyed by each record's iccsn and moves the
 * set to and from JSON. Load(string) picks the array or object path from the parsed top-level
 * token. Each path parses elements with CardCollectionReward.Parse and keys them by iccsn,
 * whatever their array index or property name. Store and ToJArray always emit an array.
 */
namespace Data
{
using System;
using Newtonsoft.Json.Linq;

public class CardCollectionRewardMap : SafeDictionary<int, CardCollectionReward>, IJsonClassMap, IJsonClassMap<CardCollectionReward>
{
    public CardCollectionRewardMap() : base()
    {
    }

    /// <summary>
    /// Gives false on empty text, the literal null, a parse exception, or a top-level token that is
    /// neither array nor object, such as a bare string.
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
                CardCollectionReward value = CardCollectionReward.Parse(jToken as JObject);

                // An element that is not a JSON object makes Parse return null; the NullCheck test
                // here decides what is skipped, and the loop continues.
                if (!value) { continue; }

                // Two elements with the same iccsn are both assigned to that key, in array order.
                this[value.iccsn] = value;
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
                JToken jToken = jProperty.Value;
                CardCollectionReward value = CardCollectionReward.Parse(jToken as JObject);

                if (!value) { continue; }

                this[value.iccsn] = value;
            }
        }
        catch
        {
            // Any exception ends loading with false, but entries already assigned remain.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only adds or updates. An existing entry has its iccsn copied in place, while a missing key
    /// receives the incoming object itself, so both maps refer to it afterwards.
    /// </summary>
    public bool CopyFrom(CardCollectionRewardMap map)
    {
        if (map == null)
        {
            return false;
        }

        foreach (CardCollectionReward value in map.Values)
        {
            if (value == null) { continue; }

            CardCollectionReward temp = this[value.iccsn];

            if (temp == null)
            {
                this[value.iccsn] = value;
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

        // Each array element is the record's ToJObject(), a nested object.
        foreach (CardCollectionReward value in this.ToValueArray())
        {
            jArray.Add(value.ToJObject());
        }

        return jArray;
    }

    public override string ToString()
    {
        return string.Format("CardCollectionReward[{0}]", this.Count);
    }

    CardCollectionReward[] IJsonClassMap<CardCollectionReward>.ToValueArray()
    {
        return this.ToValueArray();
    }
}
}
