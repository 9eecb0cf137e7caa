/*
 * Carries one gain record of five integers keyed by uhsn and converts it to and from a flat JSON
 * object. Parse builds a zeroed instance and fills it through Load, which maps known property
 * names onto fields. ToJObject and Store write all five fields back out, and CopyFrom overwrites
 * every field from another instance. GetPK1 returns uhsn, the same field CharGainExpMap uses as
 * its key.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Data
{
    [System.SerializableAttribute()]
    public class CharGainExp : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "CharGainExp";
        public int uhsn;
        public int d_exp;
        public int d_wbuff_exp;
        public int d_item_exp;
        public int d_extra_exp;

    #region ICharGainExp

        public CharGainExp()
        {
            this.Clear();
        }

        public CharGainExp(int uhsn, int d_exp, int d_wbuff_exp, int d_item_exp, int d_extra_exp)
        {
            this.uhsn          = uhsn;
            this.d_exp         = d_exp;
            this.d_wbuff_exp   = d_wbuff_exp;
            this.d_item_exp    = d_item_exp;
            this.d_extra_exp   = d_extra_exp;
        }

public string GetClassName()
{
    return ClassName;
}

/// <summary>
/// Each static getter returns 0 for a null instance, so a result of 0 does not tell a missing
/// record from a zero field.
/// </summary>
public static int Get_uhsn(CharGainExp value)
{
    return (value != null) ? value.uhsn : 0;
}

public static int Get_d_exp(CharGainExp value)
{
    return (value != null) ? value.d_exp : 0;
}

public static int Get_d_wbuff_exp(CharGainExp value)
{
    return (value != null) ? value.d_wbuff_exp : 0;
}

public static int Get_d_item_exp(CharGainExp value)
{
    return (value != null) ? value.d_item_exp : 0;
}

public static int Get_d_extra_exp(CharGainExp value)
{
    return (value != null) ? value.d_extra_exp : 0;
}

public static CharGainExp Parse(string jsonText)
{
    // Only null, empty or "null" text gives null; malformed text still yields a zeroed instance,
    // because the result of Load is ignored.
    if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
    CharGainExp value = new CharGainExp();
    value.Load(jsonText);
    return value;
}

public static CharGainExp Parse(JObject json)
{
    if (json == null) return null;
    CharGainExp value = new CharGainExp();
    value.Load(json);
    return value;
}

public void Clear()
{
    this.uhsn          = 0;
    this.d_exp         = 0;
    this.d_wbuff_exp   = 0;
    this.d_item_exp    = 0;
    this.d_extra_exp   = 0;
}

public int GetPK1()
{
    return this.uhsn;
}

public bool Load(string jsonText)
{
    if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

    JObject json = null;
    try{
        // A parse failure is only logged here; json stays null, and the call below logs again and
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
        Debug.LogWarning("CharGainExp.Load : Cannot load JObject(null)!");
        return false;
    }
    // Properties missing from the input leave their fields as they were, so loading into a used
    // instance merges rather than resets. Unknown property names are ignored.
    for (JToken t=json.First; t!=null; t=t.Next) {
        if (t is JProperty) {
            JProperty p = t as JProperty;
            string n = p.Name;
            JToken v = p.Value;
            switch (n) {
                case "uhsn"          : this.uhsn          = JsonClassUtil.ToInteger(v); break;
                case "d_exp"         : this.d_exp         = JsonClassUtil.ToInteger(v); break;
                case "d_wbuff_exp"   : this.d_wbuff_exp   = JsonClassUtil.ToInteger(v); break;
                case "d_item_exp"    : this.d_item_exp    = JsonClassUtil.ToInteger(v); break;
                case "d_extra_exp"   : this.d_extra_exp   = JsonClassUtil.ToInteger(v); break;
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
        json.Add("uhsn"          , this.uhsn);
        json.Add("d_exp"         , this.d_exp);
        json.Add("d_wbuff_exp"   , this.d_wbuff_exp);
        json.Add("d_item_exp"    , this.d_item_exp);
        json.Add("d_extra_exp"   , this.d_extra_exp);
    }catch{
        return null;
    }
    return json;
}

public bool CopyFrom(object value)
{
    // A null or a different type fails the is test and returns false without touching any field.
    if (value is CharGainExp) return CopyFrom((CharGainExp)value);
    return false;
}

public bool CopyFrom(CharGainExp value)
{
    if (value == null) return false;
    this.uhsn          = value.uhsn;
    this.d_exp         = value.d_exp;
    this.d_wbuff_exp   = value.d_wbuff_exp;
    this.d_item_exp    = value.d_item_exp;
    this.d_extra_exp   = value.d_extra_exp;
    return true;
}

#endregion
    }
}
