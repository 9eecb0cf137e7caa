/*
 * Keeps CharGainExp records keyed by uhsn and reads or writes them as JSON. Load(string) parses
 * once and sends arrays and objects to their own overloads, which build each record with
 * CharGainExp.Parse. For object input the property names are not used as keys. CopyFrom merges
 * another map, updating existing records field by field, and Store always emits an array.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Data
{
    public class CharGainExpMap : SafeDictionary<int, CharGainExp>, IJsonClassMap, IJsonClassMap<CharGainExp>
    {
    #region ICharGainExpMap

        public CharGainExpMap()
        {
        }

public bool Load(string jsonText)
{
    if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
    try{
        JToken token = JToken.Parse(jsonText);
        if (token is JArray) return Load(token as JArray);
        if (token is JObject) return Load(token as JObject);
    }catch{}
    return false;
}

public bool Load(JArray jArray)
{
    try{
        foreach (JToken jToken in jArray) {
            CharGainExp value = CharGainExp.Parse(jToken as JObject);
            // A non-object element becomes null in Parse and is skipped, and a repeated uhsn
            // overwrites the earlier record.
            if (value) this[value.uhsn] = value;
        }
    }catch{return false;}
    return true;
}

public bool Load(JObject jObject)
{
    try{
        foreach (JProperty jProperty in jObject.Values<JProperty>()) {
            JToken jToken = jProperty.Value;
            CharGainExp value = CharGainExp.Parse(jToken as JObject);
            if (value) this[value.uhsn] = value;
        }
    }catch{return false;}
    return true;
}

public bool CopyFrom(CharGainExpMap map)
{
    if (map == null) return false;
    foreach (CharGainExp value in map.Values) {
        if (value == null) continue;
        // When the lookup returns an instance, it is updated through CharGainExp.CopyFrom instead
        // of being replaced, so other holders of that object see the new values.
        CharGainExp _value = this[value.uhsn];
        if (_value == null) {
            this[value.uhsn] = value;
        } else {
            _value.CopyFrom(value);
        }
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
    if (jArray != null) jsonText = jArray.ToString(formatting);
    return jsonText;
}

public JArray ToJArray()
{
    JArray jArray = new JArray();
    foreach (CharGainExp value in ToValueArray()) { jArray.Add(value.ToJObject()); }
    return jArray;
}

public override string ToString()
{
    return string.Format("{0}[{1}]", typeof(CharGainExp).Name, this.Count);
}

#endregion
#region IJsonClassMap

CharGainExp[] IJsonClassMap<CharGainExp>.ToValueArray()
{
    return base.ToValueArray();
}

#endregion
    }
}
