/*
 * Indexes InfoGuardianLevel rows by level and fills them from a JSON array or object, or merges
 * another map through CopyFrom. Loading keeps existing entries and lets a later row with an
 * already used level replace the earlier one. Property names of an object root are ignored, and
 * each row's own level decides its key. Store writes an array with one element per row, built from
 * that row's JSON text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
public class InfoGuardianLevelMap : SafeDictionary<int, InfoGuardianLevel>, IJsonClassMap, IJsonClassMap<InfoGuardianLevel>
{
    public InfoGuardianLevelMap() {}

    public bool Load(string jsonText)
    {
        // Empty text and the literal "null" return false without touching the map.
        if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
            return false;

        try
        {
            JToken basis = JToken.Parse(jsonText);

            if(basis is JArray)
                return Load(basis as JArray);
            else if(basis is JObject)
                return Load(basis as JObject);
        }
        catch {}

        return false;
    }

    public bool Load(JArray jArray)
    {
        try
        {
            foreach(JToken token in jArray)
            {
                InfoGuardianLevel item = InfoGuardianLevel.Parse(token as JObject);

                if(item)
                    this[item.level] = item;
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
            foreach(JProperty jProperty in jObject.Properties())
            {
                JToken token  = jProperty.Value;
                // The property value must be an object; any other token is cast to null, and Parse
                // returns null for it.
                InfoGuardianLevel item = InfoGuardianLevel.Parse(token as JObject);

                if(item)    
                    this[item.level] = item;
            }
        }
        catch
        {
            return false;
        }
        return true;
    }

    public bool CopyFrom(InfoGuardianLevelMap map)
    {
        if(map == null)
            return false;

        foreach(var item in map.Values)
        {
            if(item == null)    continue;

            InfoGuardianLevel value = this[item.level];

            // A missing level takes the source's instance by reference, while an existing one has
            // all four fields overwritten through CopyFrom.
            if(value == null)
                this[item.level] = item;
            else
                value.CopyFrom(item);
        }
        return true;
    }

    public string Store()
    {
        return Store(Formatting.None);
    }

    public string Store(Formatting formatting)
    {
        string jsonText = null;

        JArray jArray = ToJArray();
        if(jArray != null)
            jsonText = jArray.ToString(formatting);

        return jsonText;
    }

    public JArray ToJArray()
    {
        JArray jArray = new JArray();
        // Each element is the row's JSON text added as a string value, so Store yields an array of
        // strings such as ["{\"level\":1,...}"] rather than nested objects.
        foreach(InfoGuardianLevel item in this.ToValueArray())
            jArray.Add(item.Store());

        return jArray;
    }

    public override string ToString()
    {
        // Prints only the count, so five rows give InfoGuardianLevel[5].
        return string.Format("InfoGuardianLevel[{0}]", this.Count);
    }

    InfoGuardianLevel[] IJsonClassMap<InfoGuardianLevel>.ToValueArray() {
        return ToValueArray();
    }
}
}
