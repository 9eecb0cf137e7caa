/*
 * Keeps Character records keyed by uhsn and moves the collection to and from JSON. Load(string)
 * parses once and hands arrays and objects to their own overloads, which turn each element into a
 * Character through Character.Parse. For object input the property names are ignored in favour of
 * each record's uhsn. CopyFrom merges another map in, and Store writes the records out as one
 * array.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Data
{
    public class CharacterMap : SafeDictionary<int, Character>, IJsonClassMap, IJsonClassMap<Character>
    {
    #region ICharacterMap

        public CharacterMap()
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
            Character value = Character.Parse(jToken as JObject);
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
            Character value = Character.Parse(jToken as JObject);
            if (value) this[value.uhsn] = value;
        }
    }catch{return false;}
    return true;
}

public bool CopyFrom(CharacterMap map)
{
    if (map == null) return false;
    foreach (Character value in map.Values) {
        if (value == null) continue;
        // When the lookup returns an instance, it is updated field by field through
        // Character.CopyFrom, so other holders of that object see the change; otherwise the
        // incoming instance is put under the key.
        Character _value = this[value.uhsn];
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
    foreach (Character value in ToValueArray()) { jArray.Add(value.ToJObject()); }
    return jArray;
}

public override string ToString()
{
    // With two entries the result is "Character[2]".
    return string.Format("{0}[{1}]", typeof(Character).Name, this.Count);
}

#endregion
#region IJsonClassMap

Character[] IJsonClassMap<Character>.ToValueArray()
{
    return base.ToValueArray();
}

#endregion
    }
}
