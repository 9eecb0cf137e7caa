/*
 * Carries six integers as a request message and converts them to and from JSON with Newtonsoft.
 * Parse builds a zeroed instance and hands it to Load, which walks the object's top-level
 * properties and overwrites only the fields whose keys it recognizes. Store goes the other way
 * through ToJObject, writing all six keys under the same names Load reads. The static Get_ helpers
 * and CopyFrom let callers read or duplicate values without doing their own null checks.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Data;

namespace Msg.Dungeon
{
    /// <summary>
    /// param[0] : uhsn1 - int
    /// param[1] : uhsn2 - int
    /// param[2] : uhsn3 - int
    /// param[3] : uhsn4 - int
    /// param[4] : uhsn5 - int
    /// param[5] : iidsn - int
    /// </summary>
    [Serializable]
    public class ReqStartIDungeonBattle : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqStartIDungeonBattle";
		public int uhsn1;
		public int uhsn2;
		public int uhsn3;
		public int uhsn4;
		public int uhsn5;
		public int iidsn;

        /// <summary>
        /// static - Name to Index dictionary.
        /// </summary>
        private static Dictionary<string, int> nameToIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReqStartIDungeonBattle"/> class.
        /// </summary>
        public ReqStartIDungeonBattle()
        {
            // Starts every field at zero, so any key missing from JSON loaded later reads as zero
            // rather than as a leftover value.
            this.Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReqStartIDungeonBattle"/> class.
        /// </summary>
        public ReqStartIDungeonBattle(int uhsn1, int uhsn2, int uhsn3, int uhsn4, int uhsn5, int iidsn)
        {
			// Assigns all six fields directly, so Clear is not needed here.
			this.uhsn1 = uhsn1;
			this.uhsn2 = uhsn2;
			this.uhsn3 = uhsn3;
			this.uhsn4 = uhsn4;
			this.uhsn5 = uhsn5;
			this.iidsn = iidsn;
        }

        public string GetClassName()
        {
            return ClassName;
        }

		/// <summary>
		/// Each Get_ helper returns 0 when the message itself is null, so a missing message and a
		/// zero field read the same to the caller.
		/// </summary>
		public static int Get_uhsn1(ReqStartIDungeonBattle value)
		{
			return value != null ? value.uhsn1 : 0;
		}

		public static int Get_uhsn2(ReqStartIDungeonBattle value)
		{
			return value != null ? value.uhsn2 : 0;
		}

		public static int Get_uhsn3(ReqStartIDungeonBattle value)
		{
			return value != null ? value.uhsn3 : 0;
		}

		public static int Get_uhsn4(ReqStartIDungeonBattle value)
		{
			return value != null ? value.uhsn4 : 0;
		}

		public static int Get_uhsn5(ReqStartIDungeonBattle value)
		{
			return value != null ? value.uhsn5 : 0;
		}

		public static int Get_iidsn(ReqStartIDungeonBattle value)
		{
			return value != null ? value.iidsn : 0;
		}

        /// <summary>
        /// Parse to ReqStartIDungeonBattle from json string.
        /// </summary>
        public static ReqStartIDungeonBattle Parse(string jsonText)
        {
            // Empty text and the JSON literal null both yield no object. Any other text yields an
            // instance even when it fails to parse; in that case Load logs a warning and every
            // field stays at zero.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqStartIDungeonBattle obj = new ReqStartIDungeonBattle();
            // The result of Load is ignored, so a non-null return does not mean the text was valid
            // JSON.
            obj.Load(jsonText);
            return obj;
        }

        /// <summary>
        /// Parse to ReqStartIDungeonBattle from JObject.
        /// </summary>
        public static ReqStartIDungeonBattle Parse(JObject json)
        {
            if (null == json)
                return null;

            ReqStartIDungeonBattle obj = new ReqStartIDungeonBattle();
            obj.Load(json);
            return obj;
        }

        /// <summary>
        /// Clear values.
        /// </summary>
        public void Clear()
        {
			this.uhsn1 = 0;
			this.uhsn2 = 0;
			this.uhsn3 = 0;
			this.uhsn4 = 0;
			this.uhsn5 = 0;
			this.iidsn = 0;
        }

        /// <summary>
        /// Returns false on empty or null-literal text. It also returns false when parsing fails,
        /// because obj stays null and the JObject overload refuses it.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject obj = null;
            try
            {
                obj = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // The exception is only logged, and control still reaches Load(obj) with obj null.
                Debug.LogWarning(e.ToString());
            }
            return this.Load(obj);
        }

        public bool Load(JObject json)
        {
            if (null == json)
            {
                Debug.LogWarning("ReqStartIDungeonBattle.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the top-level properties in order, skipping unknown keys and leaving fields
            // whose keys are absent untouched, so loading into a used instance merges rather than
            // replaces. Example: {"uhsn2":7} on a fresh object gives uhsn2 7 and the other five
            // fields 0.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (!(jToken is JProperty))
                    continue;

                JProperty jProp = jToken as JProperty;

                string key = jProp.Name;
                JToken jVal = jProp.Value;
                switch(key)
                {
					case "uhsn1":
						this.uhsn1 = JsonClassUtil.ToInteger(jVal);
						break;
					case "uhsn2":
						this.uhsn2 = JsonClassUtil.ToInteger(jVal);
						break;
					case "uhsn3":
						this.uhsn3 = JsonClassUtil.ToInteger(jVal);
						break;
					case "uhsn4":
						this.uhsn4 = JsonClassUtil.ToInteger(jVal);
						break;
					case "uhsn5":
						this.uhsn5 = JsonClassUtil.ToInteger(jVal);
						break;
					case "iidsn":
						this.iidsn = JsonClassUtil.ToInteger(jVal);
						break;

                }
            }
            return true;
        }

        public string Store()
        {
            // Defaults to compact output with no indentation.
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            // Stays null when ToJObject returns null, and that null is what the caller gets.
            string storeTxt = null;
            JObject json = ToJObject();
            if (null != json)
            {
                storeTxt = json.ToString(formatting);
            }
            return storeTxt;
        }

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                // Writes every field, including zeros, so Store followed by Load restores all six
                // values.
                json = new JObject();
				json.Add("uhsn1", this.uhsn1);
				json.Add("uhsn2", this.uhsn2);
				json.Add("uhsn3", this.uhsn3);
				json.Add("uhsn4", this.uhsn4);
				json.Add("uhsn5", this.uhsn5);
				json.Add("iidsn", this.iidsn);
            }
            catch (Exception)
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            // Copies only from this type or a subclass. Anything else, including null, returns
            // false and leaves the fields as they were.
            if (value is ReqStartIDungeonBattle)
            {
                return CopyFrom((ReqStartIDungeonBattle)value);
            }
            else
            {
                return false;
            }
        }

        public bool CopyFrom(ReqStartIDungeonBattle value)
        {
            // A null source returns false and leaves this instance unchanged.
            if (value == null)
                return false;

			// All fields are ints, so the two instances share nothing after the copy.
			this.uhsn1 = value.uhsn1;
			this.uhsn2 = value.uhsn2;
			this.uhsn3 = value.uhsn3;
			this.uhsn4 = value.uhsn4;
			this.uhsn5 = value.uhsn5;
			this.iidsn = value.iidsn;
            return true;
        }

    }

}
