/*
 * Represents one character record of twelve integers, keyed by uhsn, and converts it to and from a
 * flat JSON object. The values live in private SecureTypeForUnity.SecureInt fields and are reached
 * only through int properties of the same name. So the constructors, Clear, Load and CopyFrom all
 * write through the setters, and every read goes through the getters. Parse builds a cleared
 * instance and fills it through Load, while ToJObject and Store emit all twelve values.
 * CharacterMap keys instances by uhsn, the value GetPK1 also returns.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Data
{
    [System.SerializableAttribute()]
    public class Character : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "Character";
        /// <summary>
        /// Each of the twelve values is held as a SecureInt rather than a plain int; the public int
        /// properties below convert to and from it implicitly.
        /// </summary>
        private SecureTypeForUnity.SecureInt m_uhsn;
        private SecureTypeForUnity.SecureInt m_usn;
        private SecureTypeForUnity.SecureInt m_ihsn;
        private SecureTypeForUnity.SecureInt m_exp;
        private SecureTypeForUnity.SecureInt m_level;
        private SecureTypeForUnity.SecureInt m_hp;
        private SecureTypeForUnity.SecureInt m_atk_earth;
        private SecureTypeForUnity.SecureInt m_atk_fire;
        private SecureTypeForUnity.SecureInt m_atk_air;
        private SecureTypeForUnity.SecureInt m_atk_water;
        private SecureTypeForUnity.SecureInt m_def;
        private SecureTypeForUnity.SecureInt m_cost;

    #region ICharacter

        public Character()
        {
            this.Clear();
        }

        /// <summary>
        /// Assigns all twelve values through the property setters without calling Clear, so each
        /// SecureInt field is set here exactly once.
        /// </summary>
        public Character(int uhsn, int usn, int ihsn, int exp, int level, int hp, int atk_earth, int atk_fire, int atk_air, int atk_water, int def, int cost)
        {
            this.uhsn          = uhsn;
            this.usn           = usn;
            this.ihsn          = ihsn;
            this.exp           = exp;
            this.level         = level;
            this.hp            = hp;
            this.atk_earth     = atk_earth;
            this.atk_fire      = atk_fire;
            this.atk_air       = atk_air;
            this.atk_water     = atk_water;
            this.def           = def;
            this.cost          = cost;
        }

public string GetClassName()
{
    return ClassName;
}

/// <summary>
/// Property names match the JSON keys used in Load and ToJObject, which refer to these properties
/// rather than to the m_ fields.
/// </summary>
public int uhsn
{
get { return m_uhsn; }
set { m_uhsn = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int usn
{
get { return m_usn; }
set { m_usn = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int ihsn
{
get { return m_ihsn; }
set { m_ihsn = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int exp
{
get { return m_exp; }
set { m_exp = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int level
{
get { return m_level; }
set { m_level = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int hp
{
get { return m_hp; }
set { m_hp = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int atk_earth
{
get { return m_atk_earth; }
set { m_atk_earth = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int atk_fire
{
get { return m_atk_fire; }
set { m_atk_fire = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int atk_air
{
get { return m_atk_air; }
set { m_atk_air = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int atk_water
{
get { return m_atk_water; }
set { m_atk_water = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int def
{
get { return m_def; }
set { m_def = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

public int cost
{
get { return m_cost; }
set { m_cost = value; } //DON'T DELETE!!! Even if you don't change the default value!
}

/// <summary>
/// Each static getter returns 0 for a null character, so a 0 cannot tell a missing record from a
/// zero value.
/// </summary>
public static int Get_uhsn(Character value)
{
    return (value != null) ? value.uhsn : 0;
}

public static int Get_usn(Character value)
{
    return (value != null) ? value.usn : 0;
}

public static int Get_ihsn(Character value)
{
    return (value != null) ? value.ihsn : 0;
}

public static int Get_exp(Character value)
{
    return (value != null) ? value.exp : 0;
}

public static int Get_level(Character value)
{
    return (value != null) ? value.level : 0;
}

public static int Get_hp(Character value)
{
    return (value != null) ? value.hp : 0;
}

public static int Get_atk_earth(Character value)
{
    return (value != null) ? value.atk_earth : 0;
}

public static int Get_atk_fire(Character value)
{
    return (value != null) ? value.atk_fire : 0;
}

public static int Get_atk_air(Character value)
{
    return (value != null) ? value.atk_air : 0;
}

public static int Get_atk_water(Character value)
{
    return (value != null) ? value.atk_water : 0;
}

public static int Get_def(Character value)
{
    return (value != null) ? value.def : 0;
}

public static int Get_cost(Character value)
{
    return (value != null) ? value.cost : 0;
}

public static Character Parse(string jsonText)
{
    // Only null, empty or "null" text yields null; malformed text still gives a cleared instance,
    // since Load's result is not checked.
    if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
    Character value = new Character();
    value.Load(jsonText);
    return value;
}

public static Character Parse(JObject json)
{
    if (json == null) return null;
    Character value = new Character();
    value.Load(json);
    return value;
}

public void Clear()
{
    // Resets every value through its setter, which gives each SecureInt field a defined zero; the
    // default constructor depends on this.
    this.uhsn          = 0;
    this.usn           = 0;
    this.ihsn          = 0;
    this.exp           = 0;
    this.level         = 0;
    this.hp            = 0;
    this.atk_earth     = 0;
    this.atk_fire      = 0;
    this.atk_air       = 0;
    this.atk_water     = 0;
    this.def           = 0;
    this.cost          = 0;
}

/// <summary>
/// Returns uhsn, the same value CharacterMap uses as the key.
/// </summary>
public int GetPK1()
{
    return this.uhsn;
}

public bool Load(string jsonText)
{
    if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

    JObject json = null;
    try{
        // A parse error is logged and json stays null, so the overload below logs a second warning
        // and returns false.
        json = JObject.Parse(jsonText);
    }catch(Exception e){
        Debug.LogWarning(e.ToString());
    }
    return this.Load(json);
}

public bool Load(JObject json)
{
    if (json == null) {
        Debug.LogWarning("Character.Load : Cannot load JObject(null)!");
        return false;
    }
    // Walks the object's properties in order. A key listed in the switch sets its value, other
    // keys are ignored, and values absent from the input are left as before, so loading into a
    // filled instance merges. For input {"level":5}, only the level setter runs, and the other
    // eleven values keep whatever they held.
    for (JToken t=json.First; t!=null; t=t.Next) {
        if (t is JProperty) {
            JProperty p = t as JProperty;
            string n = p.Name;
            JToken v = p.Value;
            switch (n) {
                case "uhsn"          : this.uhsn          = JsonClassUtil.ToInteger(v); break;
                case "usn"           : this.usn           = JsonClassUtil.ToInteger(v); break;
                case "ihsn"          : this.ihsn          = JsonClassUtil.ToInteger(v); break;
                case "exp"           : this.exp           = JsonClassUtil.ToInteger(v); break;
                case "level"         : this.level         = JsonClassUtil.ToInteger(v); break;
                case "hp"            : this.hp            = JsonClassUtil.ToInteger(v); break;
                case "atk_earth"     : this.atk_earth     = JsonClassUtil.ToInteger(v); break;
                case "atk_fire"      : this.atk_fire      = JsonClassUtil.ToInteger(v); break;
                case "atk_air"       : this.atk_air       = JsonClassUtil.ToInteger(v); break;
                case "atk_water"     : this.atk_water     = JsonClassUtil.ToInteger(v); break;
                case "def"           : this.def           = JsonClassUtil.ToInteger(v); break;
                case "cost"          : this.cost          = JsonClassUtil.ToInteger(v); break;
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
    // Formatting.None, passed by the overload above, gives compact single-line text;
    // Formatting.Indented would spread it over several lines.
    JObject json = this.ToJObject();
    if (json != null) jsonText = json.ToString(formatting);
    return jsonText;
}

public JObject ToJObject()
{
    JObject json = null;
    try{
        json = new JObject();
        // Keys are written in the order the fields are declared, and all twelve are written every
        // time, even when zero.
        json.Add("uhsn"          , this.uhsn);
        json.Add("usn"           , this.usn);
        json.Add("ihsn"          , this.ihsn);
        json.Add("exp"           , this.exp);
        json.Add("level"         , this.level);
        json.Add("hp"            , this.hp);
        json.Add("atk_earth"     , this.atk_earth);
        json.Add("atk_fire"      , this.atk_fire);
        json.Add("atk_air"       , this.atk_air);
        json.Add("atk_water"     , this.atk_water);
        json.Add("def"           , this.def);
        json.Add("cost"          , this.cost);
    }catch{
        // If building the object throws, null is returned, and Store then returns null as well.
        return null;
    }
    return json;
}

public bool CopyFrom(object value)
{
    // Returns false for null or any other type, changing nothing.
    if (value is Character) return CopyFrom((Character)value);
    return false;
}

public bool CopyFrom(Character value)
{
    if (value == null) return false;
    // All twelve values are copied, including the key uhsn, so copying from a character with a
    // different uhsn changes this instance's identity.
    this.uhsn          = value.uhsn;
    this.usn           = value.usn;
    this.ihsn          = value.ihsn;
    this.exp           = value.exp;
    this.level         = value.level;
    this.hp            = value.hp;
    this.atk_earth     = value.atk_earth;
    this.atk_fire      = value.atk_fire;
    this.atk_air       = value.atk_air;
    this.atk_water     = value.atk_water;
    this.def           = value.def;
    this.cost          = value.cost;
    return true;
}

#endregion
    }
}
