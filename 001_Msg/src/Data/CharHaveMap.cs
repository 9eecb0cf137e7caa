/*
 * Holds CharHave records keyed by ihsn and converts the collection to and from JSON. Load(string)
 * parses the text and dispatches arrays and objects to matching overloads. Each overload builds
 * records through CharHave.Parse and stores them under their ihsn. CopyFrom merges another map,
 * and Store writes every record into one JSON array.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Data
{
    public class CharHaveMap : SafeDictionary<int, CharHave>, IJsonClassMap, IJsonClassMap<CharHave>
    {
    #region ICharHaveMap

        public CharHaveMap()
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
            CharHave value = CharHave.Parse(jToken as JObject);
            // Elements that are not objects are skipped, and a duplicate ihsn keeps the last one
            // seen. An exception returns false but leaves earlier entries in place.
            if (value) this[value.ihsn] = value;
        }
    }catch{return false;}
    return true;
}

public bool Load(JObject jObject)
{
    try{
        foreach (JProperty jProperty in jObject.Values<JProperty>()) {
            JToken jToken = jProperty.Value;
            CharHave value = CharHave.Parse(jToken as JObject);
            if (value) this[value.ihsn] = value;
        }
    }catch{return false;}
    return true;
}

public bool CopyFrom(CharHaveMap map)
{
    if (map == null) return false;
    foreach (CharHave value in map.Values) {
        if (value == null) continue;
        CharHave _value = this[value.ihsn];
        if (_value == null) {
            this[value.ihsn] = value;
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
    // Input given as an object keyed by name comes back from here as an array, since only the
    // array form is written.
    JArray jArray = ToJArray();
    if (jArray != null) jsonText = jArray.ToString(formatting);
    return jsonText;
}

public JArray ToJArray()
{
    JArray jArray = new JArray();
    foreach (CharHave value in ToValueArray()) { jArray.Add(value.ToJObject()); }
    return jArray;
}

public override string ToString()
{
    return string.Format("{0}[{1}]", typeof(CharHave).Name, this.Count);
}

#endregion
#region IJsonClassMap

CharHave[] IJsonClassMap<CharHave>.ToValueArray()
{
    return base.ToValueArray();
}

#endregion
    }
}
