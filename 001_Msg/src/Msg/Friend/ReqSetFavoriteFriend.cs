/*
 * Holds the request that sets or clears a friend as a favourite: an integer f_usn plus an
 * isFavorite flag stored as a string. Parse and Load fill both fields from JSON. ToJObject and
 * Store write them back in the same key order. The static getters read each field from a possibly
 * null message, and CopyFrom duplicates both fields at once.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Friend
{
    // ┌───────────────────────────────────────────────────────┐
    // │ #5 즐겨찾기
    // └───────────────────────────────────────────────────────┘
    // ░░ {"f_usn":"3648","isFavorite":"y"}

    [Serializable]
    public class ReqSetFavoriteFriend : NullCheck, IJsonClass
    {
        /// <summary>
        /// Name that GetClassName reports for this message.
        /// </summary>
        public const string ClassName = "ReqSetFavoriteFriend";

        // ░░░ Members ░░░
        public int f_usn;
        /// <summary>
        /// Kept as text. Nothing here checks that it is "y" or "n", so any string passes through to
        /// JSON.
        /// </summary>
        public string isFavorite; // y or n

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqSetFavoriteFriend()
        {
            // A default instance has f_usn 0 and isFavorite null.
            Clear();
        }

        /// <summary>
        /// Sets both fields without calling Clear. Null for isFavorite is accepted.
        /// </summary>
        public ReqSetFavoriteFriend(int f_usn, string isFavorite)
        {
            this.f_usn = f_usn;
            this.isFavorite = isFavorite;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        // GET only.
        public static int Get_f_usn(ReqSetFavoriteFriend value)
        {
            // Yields 0 when the message is null.
            return value != null ? value.f_usn : 0;
        }

        // GET only.
        public static string Get_isFavorite(ReqSetFavoriteFriend value)
        {
            // Yields null when the message is null, the same result as an unset flag.
            return value != null ? value.isFavorite : null;
        }

        public static ReqSetFavoriteFriend Parse(string jsonText)
        {
            // Empty text and the literal "null" return null. Other text returns an instance even
            // if loading fails.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqSetFavoriteFriend v = new ReqSetFavoriteFriend();
            v.Load(jsonText);
            return v;
        }

        public static ReqSetFavoriteFriend Parse(JObject json)
        {
            if (json == null)
                return null;

            ReqSetFavoriteFriend v = new ReqSetFavoriteFriend();
            v.Load(json);
            return v;
        }

        public void Clear()
        {
            f_usn = 0;
            isFavorite = null;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }

            // A parse exception is only logged. json stays null, and the overload below returns
            // false.
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqSetFavoriteFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are read in document order, and unknown names are skipped. A field whose
            // key is missing keeps its prior value.
            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        case "f_usn": f_usn = JsonClassUtil.ToInteger(value); break;
                        // With the header sample {"f_usn":"3648","isFavorite":"y"}, f_usn comes
                        // from ToInteger on "3648" and isFavorite becomes the text of "y".
                        case "isFavorite": isFavorite = JsonClassUtil.ToString(value); break;
                    }
                }
            }

            return true;
        }

        public string Store()
        {
            // Compact output, for example {"f_usn":3648,"isFavorite":"y"}.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null)
                jsonText = json.ToString(formatting);

            return jsonText;
        }

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("f_usn", f_usn);
                // Written even when null, so both keys are always present in the output.
                json.Add("isFavorite", isFavorite);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Returns false for null or another type.
            if (value is ReqSetFavoriteFriend)
                return CopyFrom((ReqSetFavoriteFriend)value);
            else
                return false;
        }

        public bool CopyFrom(ReqSetFavoriteFriend value)
        {
            if (value == null)
                return false;

            f_usn = value.f_usn;
            // Both fields are overwritten together, and the flag string is shared by reference.
            isFavorite = value.isFavorite;
            return true;
        }
    }
}
