/*
 * Collects InfoGuardianBattleReward rows keyed by ranking and reads or writes the whole table as
 * JSON. Load(string) parses the text and passes an array root or an object root to the matching
 * overload, and both build each row with InfoGuardianBattleReward.Parse and store it under its
 * ranking. CopyFrom merges another map into this one, and Store emits a JSON array built from each
 * row's ToJObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
public class InfoGuardianBattleRewardMap : SafeDictionary<int, InfoGuardianBattleReward>, IJsonClassMap, IJsonClassMap<InfoGuardianBattleReward>
{
    public InfoGuardianBattleRewardMap() {}

    public bool Load(string jsonText)
    {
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
                // An element that is not an object becomes null through the cast, and Parse then
                // returns null for it.
                InfoGuardianBattleReward item = InfoGuardianBattleReward.Parse(token as JObject);

                // Rows with equal ranking collide: if {"ranking":1} appears twice, only the second
                // is kept.
                if(item)
                    this[item.ranking] = item;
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
                InfoGuardianBattleReward item = InfoGuardianBattleReward.Parse(token as JObject);

                if(item)    
                    this[item.ranking] = item;
            }
        }
        catch
        {
            // Also reached when jObject is null, because reading its properties then throws.
            return false;
        }
        return true;
    }

    public bool CopyFrom(InfoGuardianBattleRewardMap map)
    {
        if(map == null)
            return false;

        foreach(var item in map.Values)
        {
            if(item == null)    continue;

            InfoGuardianBattleReward value = this[item.ranking];

            // A ranking not present here stores the source's object itself, so both maps share it;
            // a present one keeps its own object and has the fields copied in, and rows the source
            // lacks are left untouched.
            if(value == null)
                this[item.ranking] = item;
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
        // An empty map still yields an empty array, so Store returns "[]" rather than null.
        JArray jArray = new JArray();
        foreach(InfoGuardianBattleReward item in this.ToValueArray())
            jArray.Add(item.ToJObject());

        return jArray;
    }

    public override string ToString()
    {
        return string.Format("InfoGuardianBattleReward[{0}]", this.Count);
    }

    InfoGuardianBattleReward[] IJsonClassMap<InfoGuardianBattleReward>.ToValueArray() {
        return ToValueArray();
    }
}
}
