/*
 * Holds CharCardSlot records keyed by their uhsn and moves them to and from JSON. Load(string)
 * parses the text once and picks the array or object overload by the token's shape. Each element
 * becomes a record through CharCardSlot.Parse and is stored under its own uhsn. CopyFrom merges
 * another map into this one, and Store always writes an array of each record's ToJObject output.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Data
{
    public class CharCardSlotMap : SafeDictionary<int, CharCardSlot>, IJsonClassMap, IJsonClassMap<CharCardSlot>
    {
    #region ICharCardSlotMap

        public CharCardSlotMap()
        {
        }

public bool Load(string jsonText)
{
    // Empty text and the literal "null" are rejected before parsing; a scalar token or a parse
    // exception also ends in false.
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
            CharCardSlot value = CharCardSlot.Parse(jToken as JObject);
            // Non-object elements reach Parse as null and are skipped, and a later element with
            // the same uhsn replaces an earlier one. On an exception, false is returned but
            // records already added stay.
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
            CharCardSlot value = CharCardSlot.Parse(jToken as JObject);
            if (value) this[value.uhsn] = value;
        }
    }catch{return false;}
    return true;
}

public bool CopyFrom(CharCardSlotMap map)
{
    if (map == null) return false;
    foreach (CharCardSlot value in map.Values) {
        if (value == null) continue;
        CharCardSlot _value = this[value.uhsn];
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
    foreach (CharCardSlot value in ToValueArray()) { jArray.Add(value.ToJObject()); }
    return jArray;
}

public override string ToString()
{
    // With three records this gives "CharCardSlot[3]".
    return string.Format("{0}[{1}]", typeof(CharCardSlot).Name, this.Count);
}

#endregion
#region IJsonClassMap

CharCardSlot[] IJsonClassMap<CharCardSlot>.ToValueArray()
{
    return base.ToValueArray();
}

#endregion
    }
}
