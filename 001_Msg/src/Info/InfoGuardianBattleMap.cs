/*
 * Holds InfoGuardianBattle entries keyed by their guardianStepSN and converts the whole set to and
 * from JSON. Text is parsed once and routed by its root token: an array is read element by
 * element, and an object is read value by value with its property names ignored. Loading and
 * CopyFrom both add to or overwrite the current contents rather than clearing them first, and
 * Store writes a JSON array built from each entry's JObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
public class InfoGuardianBattleMap : SafeDictionary<int, InfoGuardianBattle>, IJsonClassMap, IJsonClassMap<InfoGuardianBattle>
{
    public InfoGuardianBattleMap() {}

    public bool Load(string jsonText)
    {
        // Empty text and the literal "null" are treated as nothing to load.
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

        // Reached when the root is neither an array nor an object, such as a bare number, or when
        // parsing threw.
        return false;
    }

    public bool Load(JArray jArray)
    {
        try
        {
            foreach(JToken token in jArray)
            {
                InfoGuardianBattle item = InfoGuardianBattle.Parse(token as JObject);

                // A later element with the same guardianStepSN replaces an earlier one; if an
                // exception stops the loop, the entries already stored stay in the map even though
                // false is returned.
                if(item)
                    this[item.guardianStepSN] = item;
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
                InfoGuardianBattle item = InfoGuardianBattle.Parse(token as JObject);

                // The key comes from the item, not the property name, so
                // {"a":{"guardianStepSN":7}} is stored under 7.
                if(item)    this[item.guardianStepSN] = item;   
            }
        }
        catch
        {
            return false;
        }
        return true;
    }

    public bool CopyFrom(InfoGuardianBattleMap map)
    {
        if(map == null)
            return false;

        foreach(var item in map.Values)
        {
            if(item == null)    continue;

            InfoGuardianBattle value = this[item.guardianStepSN];

            // An absent key stores the source map's own object, so both maps then share that
            // instance; an existing entry keeps its object and takes the source's data through
            // CopyFrom.
            if(value == null)
                this[item.guardianStepSN] = item;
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
        foreach(InfoGuardianBattle item in this.ToValueArray())
            jArray.Add(item.ToJObject());

        return jArray;
    }

    public override string ToString()
    {
        // Reports only the entry count, so a map with three entries prints InfoGuardianBattle[3].
        return string.Format("InfoGuardianBattle[{0}]", this.Count);
    }

    InfoGuardianBattle[] IJsonClassMap<InfoGuardianBattle>.ToValueArray() {
        return ToValueArray();
    }
}
}
