/*
 * Represents one record of two integers, ihsn and create_time, keyed by ihsn, and converts it to
 * and from a flat JSON object. Parse creates a zeroed instance and fills it through Load.
 * ToJObject and Store write both fields back, and CopyFrom overwrites both from another instance.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Data
{
    [System.SerializableAttribute()]
    public class CharHave : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "CharHave";
        public int ihsn;
        public int create_time;

    #region ICharHave

        public CharHave()
        {
            this.Clear();
        }

        public CharHave(int ihsn, int create_time)
        {
            this.ihsn          = ihsn;
            this.create_time   = create_time;
        }

public string GetClassName()
{
    return ClassName;
}

public static int Get_ihsn(CharHave value)
{
    return (value != null) ? value.ihsn : 0;
}

public static int Get_create_time(CharHave value)
{
    return (value != null) ? value.create_time : 0;
}

public static CharHave Parse(string jsonText)
{
    // Only null, empty or "null" text gives null; malformed text still returns a zeroed instance,
    // because Load's result is ignored.
    if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
    CharHave value = new CharHave();
    value.Load(jsonText);
    return value;
}

public static CharHave Parse(JObject json)
{
    if (json == null) return null;
    CharHave value = new CharHave();
    value.Load(json);
    return value;
}

public void Clear()
{
    this.ihsn          = 0;
    this.create_time   = 0;
}

/// <summary>
/// Returns ihsn, the field CharHaveMap uses as its key.
/// </summary>
public int GetPK1()
{
    return this.ihsn;
}

public bool Load(string jsonText)
{
    if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

    JObject json = null;
    try{
        // A parse error is logged and json stays null, so the overload below logs again and
        // returns false.
        json = JObject.Parse(jsonText);
    }catch(Exception e){
        Debug.LogWarning(e.ToString());
    }
    return this.Load(json);
}

public bool Load(JObject json)
{
    if (json == null) {
        Debug.LogWarning("CharHave.Load : Cannot load JObject(null)!");
        return false;
    }
    for (JToken t=json.First; t!=null; t=t.Next) {
        if (t is JProperty) {
            JProperty p = t as JProperty;
            string n = p.Name;
            JToken v = p.Value;
            switch (n) {
                case "ihsn"          : this.ihsn          = JsonClassUtil.ToInteger  (v); break;
                // create_time is read with the timestamp converter while ihsn uses the integer
                // one. Fields absent from the input keep their previous values.
                case "create_time"   : this.create_time   = JsonClassUtil.ToTimestamp(v); break;
            }
        }
    }
    return true;
}

public string Store()
{
    return this.Store(Formatting.None);
}

public string Store(Formatting formatting)
{
    string jsonText = null;
    JObject json = this.ToJObject();
    if (json != null) jsonText = json.ToString(formatting);
    return jsonText;
}

public JObject ToJObject()
{
    JObject json = null;
    try{
        json = new JObject();
        json.Add("ihsn"          , this.ihsn);
        // create_time is written back as the stored int, without any timestamp conversion.
        json.Add("create_time"   , this.create_time);
    }catch{
        return null;
    }
    return json;
}

public bool CopyFrom(object value)
{
    // Returns false for null or any other type.
    if (value is CharHave) return CopyFrom((CharHave)value);
    return false;
}

public bool CopyFrom(CharHave value)
{
    if (value == null) return false;
    this.ihsn          = value.ihsn;
    this.create_time   = value.create_time;
    return true;
}

#endregion
    }
}
