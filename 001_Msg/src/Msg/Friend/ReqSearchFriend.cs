/*
 * Wraps the friend-search request, whose one string field holds the text to search for, and
 * converts it to and from JSON. Parse and Load read the "search" property into the field.
 * ToJObject and Store write it back out. The static getter and CopyFrom read or duplicate the
 * field, and both accept a null argument.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Friend
{
    // ┌───────────────────────────────────────────────────────┐
    // │ #4 친구 검색
    // └───────────────────────────────────────────────────────┘
    // ░░ {"search":"kim"}

    [Serializable]
    public class ReqSearchFriend : NullCheck, IJsonClass
    {
        /// <summary>
        /// Name reported by GetClassName for this message type.
        /// </summary>
        public const string ClassName = "ReqSearchFriend";

        // ░░░ Members ░░░
        public string search; // 검색할 스트링 (유저 닉네임이나 지역번호+전화번호)

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqSearchFriend()
        {
            // Clear sets search to null, so an unloaded request carries no search text.
            Clear();
        }

        public ReqSearchFriend(string search)
        {
            // The caller's string is stored directly. Neither null nor empty text is rejected.
            this.search = search;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        // GET only.
        public static string Get_search(ReqSearchFriend value)
        {
            // Gives null for a null message as well as for an unset field, so the two cases look
            // the same.
            return value != null ? value.search : null;
        }

        public static ReqSearchFriend Parse(string jsonText)
        {
            // Text that is empty or exactly "null" returns null. Otherwise an instance is returned
            // whether or not Load succeeds.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqSearchFriend v = new ReqSearchFriend();
            v.Load(jsonText);
            return v;
        }

        public static ReqSearchFriend Parse(JObject json)
        {
            if (json == null)
                return null;

            ReqSearchFriend v = new ReqSearchFriend();
            v.Load(json);
            return v;
        }

        public void Clear()
        {
            search = null;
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

            // A JSON parse error is logged as a warning and leaves json null. Load(JObject) then
            // logs again and returns false.
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqSearchFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only the "search" property is read. When it is absent, the field keeps what it held
            // before the call.
            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // JsonClassUtil.ToString turns the token into the field value. The header
                        // sample gives {"search":"kim"}.
                        case "search": search = JsonClassUtil.ToString(value); break;
                    }
                }
            }

            return true;
        }

        public string Store()
        {
            // Formatting.None keeps the JSON on one line, e.g. {"search":"kim"}.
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
                // The property is written even when search is null.
                json.Add("search", search);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Only another ReqSearchFriend is accepted; anything else returns false.
            if (value is ReqSearchFriend)
                return CopyFrom((ReqSearchFriend)value);
            else
                return false;
        }

        public bool CopyFrom(ReqSearchFriend value)
        {
            if (value == null)
                return false;

            // The string reference is shared with the source instance.
            search = value.search;
            return true;
        }
    }
}
