//======================================================================
// InfoCharAniSfx.cs
//======================================================================

using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// One record with an integer key icsn and two strings. It loads from and stores to a flat JSON
    /// object, and its GetSource methods build text labels that name a field together with the key.
    /// </summary>
    [Serializable]
    public class InfoCharAniSfx : NullCheck, IJsonClass, IJsonClassMapValue
    {
        // Class attribute(s)
        public const string ClassName = "InfoCharAniSfx";

        // Field attribute(s)
        public int icsn;

        public string status_idle;

        public string battle_idle;

        // Foreign Key attribute(s)
        private static Dictionary<string, int> foreignWebFields;	// Foreign WebField Dictionary

        //
        // Constructor(s)
        //
        public InfoCharAniSfx()
            : base()
        {
            // Clearing sets icsn to 0 and both strings to null, which fields missing from loaded
            // JSON then keep.
            this.Clear();
        }

        public InfoCharAniSfx(
			int icsn, string status_idle, string battle_idle
		)
        {
            // All three fields are set here, so Clear is not needed.
            this.icsn = icsn;
            this.status_idle = status_idle;
            this.battle_idle = battle_idle;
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

        public static int Get_icsn(InfoCharAniSfx value)
        {
            // Returns 0 for a null record, the same value as a record whose icsn is 0.
            return ((value != null) ? value.icsn : 0);
        }

        public static string Get_status_idle(InfoCharAniSfx value)
        {
            // Returns null both for a null record and for a record whose field is null.
            return ((value != null) ? value.status_idle : null);
        }

        public string GetSource_status_idle()
        {
            // For icsn 12 this returns "InfoCharAniSfx.status_idle.icsn=12". Only the key and the
            // field name go into the label, not the field's value.
            string source = this.GetClassName() + ".status_idle";

            // PrimaryKeys
            source = source + ".icsn=" + this.GetPK1().ToString();

            return source;
        }

        public static string Get_battle_idle(InfoCharAniSfx value)
        {
            return ((value != null) ? value.battle_idle : null);
        }

        public string GetSource_battle_idle()
        {
            // Built the same way as the status_idle label: with icsn 7 it gives
            // "InfoCharAniSfx.battle_idle.icsn=7".
            string source = this.GetClassName() + ".battle_idle";

            // PrimaryKeys
            source = source + ".icsn=" + this.GetPK1().ToString();

            return source;
        }


        //
        // Parse Method(s)
        //
        public static InfoCharAniSfx Parse(string jsonText)
        {
            // Only empty or "null" text gives null. Unparsable text still returns a cleared
            // record, because Load's result is ignored.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            InfoCharAniSfx one = new InfoCharAniSfx();
            one.Load(jsonText);
            return one;
        }

        public static InfoCharAniSfx Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            // Parse is the entry point the map uses, and it always produces a new instance instead
            // of reusing one.
            InfoCharAniSfx one = new InfoCharAniSfx();
            one.Load(json);
            return one;
        }

        //
        // Clear Method(s)
        //
        public void Clear()
        {
			icsn = 0;
			status_idle = null;
			battle_idle = null;
		}

        // Get PK
        public int GetPK1()
        {
            // The single key, used by GetSource methods and by InfoCharAniSfxMap when storing.
            return this.icsn;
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

            // A parse exception is only logged, and json stays null. Load(JObject) then logs a
            // second warning and returns false.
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

            // Only direct JProperty children are read; other tokens are skipped.
            for (JToken one = json.First; one != null; one = one.Next)
            {
                if ((one as JProperty) == null)
                {
                	continue;
                }
                
                JProperty prop = (JProperty)one;
                string name = prop.Name;
                JToken value = prop.Value;

                // Matching is exact. Unknown names are ignored, and fields absent from the object
                // keep their current values, so loading onto a filled record acts as a partial
                // update.
                switch (name)
                {
                    case "icsn":
                        // PrimaryKey Field
                        this.icsn = JsonClassUtil.ToInteger(value);
                        break;

                    case "status_idle":
                        // Field
                        this.status_idle = JsonClassUtil.ToString(value);
                        break;

                    case "battle_idle":
                        // Field
                        this.battle_idle = JsonClassUtil.ToString(value);
                        break;
                }
            }

            // True once a non-null object was given, even if no names matched.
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
            // A null result signals that building failed. Store passes that on by returning null.
            JObject json = null;

            try
            {
                // Init JObject
                json = new JObject();

                // Fields
                json.Add("icsn", this.icsn);
                // A null string is still added as a property, so the stored object always has all
                // three names.
                json.Add("status_idle", this.status_idle);
                json.Add("battle_idle", this.battle_idle);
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
            // Null or another type returns false and leaves the fields unchanged.
            if (value is InfoCharAniSfx)
            {
                return this.CopyFrom((InfoCharAniSfx)value);
            }

            return false;
        }

        //
        // InfoCharAniSfx Method(s)
        //
        public bool CopyFrom(InfoCharAniSfx value)
        {
            if (value == null)
            {
                return false;
            }

            // All Fields
            this.icsn = value.icsn;
            // String references are assigned, not duplicated, and the key icsn is overwritten as
            // well.
            this.status_idle = value.status_idle;
            this.battle_idle = value.battle_idle;

            return true;
        }
    }
}
