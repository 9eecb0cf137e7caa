//======================================================================
// InfoCharWeaponEffect.cs
//======================================================================

using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// One record with key icwesn, the integers icsn and deck_rank, and five strings. It converts
    /// to and from a flat JSON object, builds GetSource labels from the key and a field name, and
    /// copies all fields from another instance.
    /// </summary>
    [Serializable]
    public class InfoCharWeaponEffect : NullCheck, IJsonClass, IJsonClassMapValue
    {
        // Class attribute(s)
        public const string ClassName = "InfoCharWeaponEffect";

        // Field attribute(s)
        public int icwesn;

        public int icsn;

        public int deck_rank;

        public string effect;

        public string effect_earth;

        public string effect_fire;

        public string effect_air;

        public string effect_water;

        // Foreign Key attribute(s)
        private static Dictionary<string, int> foreignWebFields;	// Foreign WebField Dictionary

        //
        // Constructor(s)
        //
        public InfoCharWeaponEffect()
            : base()
        {
            // Starts every field at 0 or null, so fields missing from loaded JSON keep those
            // values.
            this.Clear();
        }

        public InfoCharWeaponEffect(
			int icwesn, int icsn, int deck_rank, string effect, string effect_earth, string effect_fire, string effect_air, string effect_water
		)
        {
            // All eight fields are assigned directly, so Clear is not called.
            this.icwesn = icwesn;
            this.icsn = icsn;
            this.deck_rank = deck_rank;
            this.effect = effect;
            this.effect_earth = effect_earth;
            this.effect_fire = effect_fire;
            this.effect_air = effect_air;
            this.effect_water = effect_water;
        }

        //
        // IJsonClass abstruct method(s)
        //
        public string GetClassName()
        {
            return ClassName;
        }

        //
        // Static Method(s)
        //
        // Get

        public static int Get_icwesn(InfoCharWeaponEffect value)
        {
            // Returns 0 for a null record, the same value as a record whose icwesn is 0.
            return ((value != null) ? value.icwesn : 0);
        }

        public static int Get_icsn(InfoCharWeaponEffect value)
        {
            // Null-tolerant like the other accessors: a null record gives 0.
            return ((value != null) ? value.icsn : 0);
        }

        public static int Get_deck_rank(InfoCharWeaponEffect value)
        {
            // A null record yields a deck_rank of 0.
            return ((value != null) ? value.deck_rank : 0);
        }

        public static string Get_effect(InfoCharWeaponEffect value)
        {
            // String accessors return null both for a null record and for a null field.
            return ((value != null) ? value.effect : null);
        }

        public string GetSource_effect()
        {
            // For icwesn 7 this returns "InfoCharWeaponEffect.effect.icwesn=7". The label holds
            // the key and the field name, not the effect text.
            string source = this.GetClassName() + ".effect";

            // PrimaryKeys
            source = source + ".icwesn=" + this.GetPK1().ToString();

            return source;
        }

        public static string Get_effect_earth(InfoCharWeaponEffect value)
        {
            return ((value != null) ? value.effect_earth : null);
        }

        public string GetSource_effect_earth()
        {
            // Same label pattern: with icwesn 7 it gives
            // "InfoCharWeaponEffect.effect_earth.icwesn=7".
            string source = this.GetClassName() + ".effect_earth";

            // PrimaryKeys
            source = source + ".icwesn=" + this.GetPK1().ToString();

            return source;
        }

        public static string Get_effect_fire(InfoCharWeaponEffect value)
        {
            return ((value != null) ? value.effect_fire : null);
        }

        public string GetSource_effect_fire()
        {
            // Same pattern again: icwesn 3 gives "InfoCharWeaponEffect.effect_fire.icwesn=3".
            string source = this.GetClassName() + ".effect_fire";

            // PrimaryKeys
            source = source + ".icwesn=" + this.GetPK1().ToString();

            return source;
        }

        public static string Get_effect_air(InfoCharWeaponEffect value)
        {
            return ((value != null) ? value.effect_air : null);
        }

        public string GetSource_effect_air()
        {
            // The label uses icwesn even though the record also carries icsn; icsn never appears
            // in it.
            string source = this.GetClassName() + ".effect_air";

            // PrimaryKeys
            source = source + ".icwesn=" + this.GetPK1().ToString();

            return source;
        }

        public static string Get_effect_water(InfoCharWeaponEffect value)
        {
            return ((value != null) ? value.effect_water : null);
        }

        public string GetSource_effect_water()
        {
            // For icwesn 10 this returns "InfoCharWeaponEffect.effect_water.icwesn=10".
            string source = this.GetClassName() + ".effect_water";

            // PrimaryKeys
            source = source + ".icwesn=" + this.GetPK1().ToString();

            return source;
        }


        //
        // Parse Method(s)
        //
        public static InfoCharWeaponEffect Parse(string jsonText)
        {
            // Only empty or "null" text gives null. Text that fails to parse still yields a
            // cleared record, because Load's return value is dropped.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            InfoCharWeaponEffect one = new InfoCharWeaponEffect();
            one.Load(jsonText);
            return one;
        }

        /// <summary>
        /// A non-null object always yields a new record. Fields missing from that object stay at 0
        /// or null.
        /// </summary>
        public static InfoCharWeaponEffect Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            InfoCharWeaponEffect one = new InfoCharWeaponEffect();
            one.Load(json);
            return one;
        }

        //
        // Clear Method(s)
        //
        public void Clear()
        {
			icwesn = 0;
			icsn = 0;
			deck_rank = 0;
			effect = null;
			effect_earth = null;
			effect_fire = null;
			effect_air = null;
			effect_water = null;
		}

        // Get PK
        public int GetPK1()
        {
            // The single key, used by the GetSource labels and by InfoCharWeaponEffectMap when
            // storing.
            return this.icwesn;
        }

        //
        // Load Method(s)
        //
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            // A parse exception is logged, and json stays null. The following Load(JObject) then
            // logs a second warning and returns false.
            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return this.Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
            	Debug.LogWarning(this.GetClassName()+".Load : Cannot load JObject(null)!");
            	return false;
            }

            // Visits the object's direct children in order and skips any token that is not a
            // property.
            for (JToken one = json.First; one != null; one = one.Next)
            {
                if ((one as JProperty) == null)
                {
                	continue;
                }
                
                JProperty prop = (JProperty)one;
                string name = prop.Name;
                JToken value = prop.Value;

                // Names must match exactly. Unknown names are ignored, and fields not present keep
                // their current values, so loading onto an existing record updates only what the
                // JSON supplies.
                switch (name)
                {
                    case "icwesn":
                        // PrimaryKey Field
                        this.icwesn = JsonClassUtil.ToInteger(value);
                        break;

                    case "icsn":
                        // Foreign Field
                        this.icsn = JsonClassUtil.ToInteger(value);
                        break;

                    case "deck_rank":
                        // Field
                        this.deck_rank = JsonClassUtil.ToInteger(value);
                        break;

                    case "effect":
                        // Field
                        this.effect = JsonClassUtil.ToString(value);
                        break;

                    case "effect_earth":
                        // Field
                        this.effect_earth = JsonClassUtil.ToString(value);
                        break;

                    case "effect_fire":
                        // Field
                        this.effect_fire = JsonClassUtil.ToString(value);
                        break;

                    case "effect_air":
                        // Field
                        this.effect_air = JsonClassUtil.ToString(value);
                        break;

                    case "effect_water":
                        // Field
                        this.effect_water = JsonClassUtil.ToString(value);
                        break;
                }
            }

            // True for any non-null object, even one in which no names matched.
            return true;
        }

        //
        // Store Method(s)
        //
        public string Store()
        {
            return this.Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string storeText = null;

            JObject json = this.ToJObject();
            if (json != null)
            {
                storeText = json.ToString(formatting);
            }

            return storeText;
        }

        public JObject ToJObject()
        {
            // Stays null only if an Add throws. Store then returns null instead of text.
            JObject json = null;

            try
            {
                // Init JObject
                json = new JObject();

                // Fields
                json.Add("icwesn", this.icwesn);
                // The names written here are the cases Load reads, so Store's output can be loaded
                // back. Null strings are still added as properties.
                json.Add("icsn", this.icsn);
                json.Add("deck_rank", this.deck_rank);
                json.Add("effect", this.effect);
                json.Add("effect_earth", this.effect_earth);
                json.Add("effect_fire", this.effect_fire);
                json.Add("effect_air", this.effect_air);
                json.Add("effect_water", this.effect_water);
            }
            catch
            {
                return null;
            }

            return json;
        }

        //
        // IJsonClass Method(s)
        //
        public bool CopyFrom(object value)
        {
            // Null or any other type fails the is test, returns false and leaves every field as it
            // was.
            if (value is InfoCharWeaponEffect)
            {
                return this.CopyFrom((InfoCharWeaponEffect)value);
            }

            return false;
        }

        //
        // InfoCharWeaponEffect Method(s)
        //
        public bool CopyFrom(InfoCharWeaponEffect value)
        {
            if (value == null)
            {
                return false;
            }

            // All Fields
            this.icwesn = value.icwesn;
            // Key fields are overwritten along with the rest. A record already held in a map keeps
            // its old slot even if icwesn changes.
            this.icsn = value.icsn;
            this.deck_rank = value.deck_rank;
            this.effect = value.effect;
            this.effect_earth = value.effect_earth;
            this.effect_fire = value.effect_fire;
            this.effect_air = value.effect_air;
            this.effect_water = value.effect_water;

            return true;
        }
    }
}
