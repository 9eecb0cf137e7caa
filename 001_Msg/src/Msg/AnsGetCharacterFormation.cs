/*
 * Holds a response with a numeric code, a user serial number and a character formation kept as an
 * untyped JObject, and converts it to and from JSON. Load(string) parses text into a JObject, and
 * Load(JObject) copies the three known properties into fields. Store formats what ToJObject
 * builds. This class has no message field, so a parse failure only sets msgCode to -7296 and logs
 * a warning.
 */
using System;
using System.Security;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ICSharpCode.SharpZipLib.GZip;

namespace Msg
{
    [System.Serializable]
    public class AnsGetCharacterFormation :  NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetCharacterFormation";
        public int msgCode;
        public int userSN;
        /// <summary>
        /// Holds a raw JSON subtree. Load stores the object node taken from the parsed tree, not a
        /// copy, and no structure is checked here.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject characterFormation;

        public AnsGetCharacterFormation()
        {
            Clear();
        }

        public AnsGetCharacterFormation(
              int msgCode
            , int userSN
            , Newtonsoft.Json.Linq.JObject characterFormation
        )
        {
            this.msgCode = msgCode;
            this.userSN = userSN;
            this.characterFormation = characterFormation;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        public static int Get_msgCode(AnsGetCharacterFormation value) { return (value != null) ? value.msgCode : 0; }
        /// <summary>
        /// A null instance reads as userSN 0, the same value Clear sets, so this accessor cannot
        /// tell a missing response from a zero serial.
        /// </summary>
        public static int Get_userSN(AnsGetCharacterFormation value) { return (value != null) ? value.userSN : 0; }
        public static Newtonsoft.Json.Linq.JObject Get_characterFormation(AnsGetCharacterFormation value) { return (value != null) ? value.characterFormation : null; }

        /// <summary>
        /// Returns null for null, empty or "null" text. Otherwise it returns an instance even when
        /// the JSON is malformed, so check msgCode on the result.
        /// </summary>
        public static new AnsGetCharacterFormation Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetCharacterFormation value = new AnsGetCharacterFormation();
            value.Load(jsonText);

            return value;
        }

        public static new AnsGetCharacterFormation Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGetCharacterFormation value = new AnsGetCharacterFormation();
            value.Load(json);

            return value;
        }

        public void Clear()
        {
            this.msgCode = 0;
            this.userSN = 0;
            this.characterFormation = null;
        }

        public bool Load(string jsonText)
        {
            // Check for null or empty input
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            JObject json = null;

            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception)
            {
                // No message is set because this class has no msgStr. After the catch, Load(null)
                // logs a warning and returns false, so the caller sees only msgCode -7296.
                this.msgCode = -7296;

                // Log the exception
                Debug.LogWarning(exception.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsGetCharacterFormation.Load : Cannot load JObject(null)!");

                return false;
            }

            // Properties are matched case-sensitively by exact name. An absent property leaves its
            // field as it was, so call Clear first when reusing an instance.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                if (jt is JProperty)
                {
                    JProperty property = jt as JProperty;

                    string name       = property.Name;
                    JToken jsonObject = property.Value;

                    switch (name)
                    {
                        case "msgCode": this.msgCode = JsonClassUtil.ToInteger(jsonObject); break;
                        case "userSN": this.userSN     = JsonClassUtil.ToInteger(jsonObject); break;
                        // Only a JSON object is kept. An array, a scalar or JSON null becomes null
                        // through as, replacing any formation loaded before.
                        case "characterFormation": this.characterFormation = jsonObject as Newtonsoft.Json.Linq.JObject; break;
                    }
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
            string text = null;

            JObject json = this.ToJObject();
            if (json != null)
                text = json.ToString(formatting);

            return text;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                // The property names must match the cases in Load(JObject); when adding a field,
                // change both lists together.
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("userSN", userSN);
                json.Add("characterFormation", characterFormation);
            }
            catch
            {
                return null;
            }

            return json;
        }

        #region ICopyForm
        public bool CopyFrom(System.Object value)
        {
            if(value is AnsGetCharacterFormation)
                return CopyFrom((AnsGetCharacterFormation)value);

            return false;
        }

        /// <summary>
        /// Copies the characterFormation reference, so both instances then point at one JObject and
        /// a change made through either is seen by the other.
        /// </summary>
        public bool CopyFrom(AnsGetCharacterFormation value)
        {
            if(value == null)
                return false;

            this.msgCode  = value.msgCode;
            this.userSN       = value.userSN;
            this.characterFormation       = value.characterFormation;


            return true;
        }
        #endregion
    }
}
