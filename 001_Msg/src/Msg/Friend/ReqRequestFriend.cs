/*
 * Builds the friend-add request around one integer f_usn and moves it between JSON text, a JObject
 * and the object. Parse and Load read a payload into the field. ToJObject and Store write the
 * field back out, and CopyFrom copies it between instances.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Friend
{
    // ┌───────────────────────────────────────────────────────┐
    // │ #2 친구 추가 요청
    // └───────────────────────────────────────────────────────┘
    // ░░ {"f_usn":"1"}

    [Serializable]
    public class ReqRequestFriend : NullCheck, IJsonClass
    {
        /// <summary>
        /// Identifies this message type through GetClassName.
        /// </summary>
        public const string ClassName = "ReqRequestFriend";

        // ░░░ Members ░░░
        public int f_usn; // 보내는사람Index

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqRequestFriend()
        {
            // The default constructor starts from f_usn = 0 by way of Clear.
            Clear();
        }

        public ReqRequestFriend(int f_usn)
        {
            this.f_usn = f_usn;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        // GET only.
        public static int Get_f_usn(ReqRequestFriend value)
        {
            // Returns 0 for a null message, so callers need no null check.
            return value != null ? value.f_usn : 0;
        }

        public static ReqRequestFriend Parse(string jsonText)
        {
            // Only empty text and "null" return null here; malformed JSON still returns an
            // instance, with f_usn at 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqRequestFriend v = new ReqRequestFriend();
            v.Load(jsonText);
            return v;
        }

        public static ReqRequestFriend Parse(JObject json)
        {
            if (json == null)
                return null;

            ReqRequestFriend v = new ReqRequestFriend();
            v.Load(json);
            return v;
        }

        public void Clear()
        {
            f_usn = 0;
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

            // A parse failure is logged and not thrown. It leaves json null, so the call below
            // returns false.
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqRequestFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // The loop walks the object's direct properties in order and acts only on "f_usn".
            // Other names are ignored, and missing ones keep their earlier value.
            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // In the header sample the value arrives quoted ("1").
                        // JsonClassUtil.ToInteger receives the raw token.
                        case "f_usn": f_usn = JsonClassUtil.ToInteger(value); break;
                    }
                }
            }

            return true;
        }

        public string Store()
        {
            // Uses no indentation, so the output is one line, e.g. {"f_usn":1}.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            // ToJObject returns null only when building the object throws. Store then returns null
            // instead of text.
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
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // A mismatched or null argument gives false without touching this instance.
            if (value is ReqRequestFriend)
                return CopyFrom((ReqRequestFriend)value);
            else
                return false;
        }

        public bool CopyFrom(ReqRequestFriend value)
        {
            if (value == null)
                return false;

            f_usn = value.f_usn;
            return true;
        }
    }
}
