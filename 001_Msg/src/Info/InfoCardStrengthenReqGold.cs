//======================================================================
// InfoCardStrengthenReqGold.cs
//======================================================================

using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// One row of four integers, identified by the pair rare and rank (GetPK1, GetPK2) rather than
    /// by icsrgsn. It converts to and from a flat JSON object and can overwrite its fields from
    /// another instance.
    /// </summary>
    [Serializable]
    public class InfoCardStrengthenReqGold : NullCheck, IJsonClass, IJsonClassMapValue
    {
        // Class attribute(s)
        public const string ClassName = "InfoCardStrengthenReqGold";

        // Field attribute(s)
        public int icsrgsn;

        public int rare;

        public int rank;

        public int d_gold;

        // Foreign Key attribute(s)
        private static Dictionary<string, int> foreignWebFields;	// Foreign WebField Dictionary

        //
        // Constructor(s)
        //
        public InfoCardStrengthenReqGold()
            : base()
        {
            // Starting from zeros means any field absent from JSON loaded later remains 0.
            this.Clear();
        }

        public InfoCardStrengthenReqGold(
			int icsrgsn, int rare, int rank, int d_gold
		)
        {
            // Every field is assigned here, so this constructor needs no Clear.
            this.icsrgsn = icsrgsn;
            this.rare = rare;
            this.rank = rank;
            this.d_gold = d_gold;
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

        public static int Get_icsrgsn(InfoCardStrengthenReqGold value)
        {
            // These accessors accept null and return 0 for it. A null record therefore reads the
            // same as a record whose field is 0.
            return ((value != null) ? value.icsrgsn : 0);
        }

        public static int Get_rare(InfoCardStrengthenReqGold value)
        {
            return ((value != null) ? value.rare : 0);
        }

        public static int Get_rank(InfoCardStrengthenReqGold value)
        {
            return ((value != null) ? value.rank : 0);
        }

        public static int Get_d_gold(InfoCardStrengthenReqGold value)
        {
            return ((value != null) ? value.d_gold : 0);
        }


        //
        // Parse Method(s)
        //
        public static InfoCardStrengthenReqGold Parse(string jsonText)
        {
            // Returns null only for empty or "null" text. Text that fails to parse still yields a
            // cleared record, because the result of Load is not checked.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            InfoCardStrengthenReqGold one = new InfoCardStrengthenReqGold();
            one.Load(jsonText);
            return one;
        }

        public static InfoCardStrengthenReqGold Parse(JObject json)
        {
            // Any non-null object yields a record, and fields missing from that object stay at 0.
            if (json == null)
            {
                return null;
            }

            InfoCardStrengthenReqGold one = new InfoCardStrengthenReqGold();
            one.Load(json);
            return one;
        }

        //
        // Clear Method(s)
        //
        public void Clear()
        {
			icsrgsn = 0;
			rare = 0;
			rank = 0;
			d_gold = 0;
		}

        // Get PK
        public int GetPK1()
        {
            // The first key is rare, not icsrgsn. A record with rare 3 and rank 5 has the key pair
            // (3, 5), which is where InfoCardStrengthenReqGoldMap stores it.
            return this.rare;
        }

        public int GetPK2()
        {
            return this.rank;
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

            // On invalid JSON the exception is logged and json stays null. The call below then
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

            // Walks only the object's direct children and skips anything that is not a property.
            for (JToken one = json.First; one != null; one = one.Next)
            {
                if ((one as JProperty) == null)
                {
                	continue;
                }
                
                JProperty prop = (JProperty)one;
                string name = prop.Name;
                JToken value = prop.Value;

                // Names must match exactly. Unknown names are ignored, and a field missing from
                // the JSON keeps its current value, so loading onto an existing record changes
                // only the fields that are present.
                switch (name)
                {
                    case "icsrgsn":
                        // Foreign Field
                        this.icsrgsn = JsonClassUtil.ToInteger(value);
                        break;

                    case "rare":
                        // PrimaryKey Field
                        this.rare = JsonClassUtil.ToInteger(value);
                        break;

                    case "rank":
                        // PrimaryKey Field
                        this.rank = JsonClassUtil.ToInteger(value);
                        break;

                    case "d_gold":
                        // Field
                        this.d_gold = JsonClassUtil.ToInteger(value);
                        break;
                }
            }

            // Returns true whenever the object was non-null, however many names matched.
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
            // If building the object throws, the method returns null, and Store then returns null
            // instead of text.
            JObject json = null;

            try
            {
                // Init JObject
                json = new JObject();

                // Fields
                json.Add("icsrgsn", this.icsrgsn);
                // Property names match the cases that Load reads, so Store's output can be passed
                // back to Load.
                json.Add("rare", this.rare);
                json.Add("rank", this.rank);
                json.Add("d_gold", this.d_gold);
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
            // A null argument or any other type fails the is test and returns false without
            // changing a field.
            if (value is InfoCardStrengthenReqGold)
            {
                return this.CopyFrom((InfoCardStrengthenReqGold)value);
            }

            return false;
        }

        //
        // InfoCardStrengthenReqGold Method(s)
        //
        public bool CopyFrom(InfoCardStrengthenReqGold value)
        {
            if (value == null)
            {
                return false;
            }

            // All Fields
            this.icsrgsn = value.icsrgsn;
            // The key fields rare and rank are overwritten too. A record already held in a map
            // keeps its old slot even when its key values change.
            this.rare = value.rare;
            this.rank = value.rank;
            this.d_gold = value.d_gold;

            return true;
        }
    }
}
