/*
 * Keeps Card records in a dictionary keyed by each card's ucsn field and moves the set to and from
 * JSON through Card.Parse, Card.CopyFrom and Card.ToJObject. Load accepts an array of card objects
 * or an object whose property values are cards, and Store always writes an array.
 */
namespace Data
{
using System;
using Newtonsoft.Json.Linq;

public class CardMap : SafeDictionary<int, Card>, IJsonClassMap, IJsonClassMap<Card>
{
    public CardMap() : base()
    {
    }

    /// <summary>
    /// Dispatches on the top-level token: [ ... ] goes to Load(JArray) and { ... } to
    /// Load(JObject). Anything else, or a parse error, returns false.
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
                Card value = Card.Parse(jToken as JObject);

                if (!value) { continue; }

                this[value.ucsn] = value;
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
            // Property names are ignored: a value stored under property "x" whose parsed ucsn is
            // 12 lands under key 12.
            foreach (JProperty jProperty in jObject.Values<JProperty>())
            {
                JToken jToken = jProperty.Value;
                Card value = Card.Parse(jToken as JObject);

                // A property value that is not a JSON object reaches Card.Parse as null; the test
                // here decides which parsed results are skipped.
                if (!value) { continue; }

                this[value.ucsn] = value;
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Each card in map either updates this map's card with the same ucsn through Card.CopyFrom,
    /// keeping that object, or is inserted as the same instance. Cards only in this map are
    /// untouched.
    /// </summary>
    public bool CopyFrom(CardMap map)
    {
        if (map == null)
        {
            return false;
        }

        foreach (Card value in map.Values)
        {
            if (value == null) { continue; }

            Card temp = this[value.ucsn];

            if (temp == null)
            {
                this[value.ucsn] = value;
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

        foreach (Card value in this.ToValueArray())
        {
            // Each element is the card's ToJObject(), added as a nested object.
            jArray.Add(value.ToJObject());
        }

        return jArray;
    }

    public override string ToString()
    {
        return string.Format("Card[{0}]", this.Count);
    }

    Card[] IJsonClassMap<Card>.ToValueArray()
    {
        return this.ToValueArray();
    }
}
}
