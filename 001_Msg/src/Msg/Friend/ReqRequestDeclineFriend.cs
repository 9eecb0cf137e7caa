/*
 * Carries the message that declines a friend request, holding one integer f_usn, and converts it
 * to and from JSON. Parse creates a cleared instance and hands text or a JObject to Load, which
 * fills f_usn. Store goes the other way through ToJObject.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Friend
{
    // ░░░ SERVER _REQUEST ░░░

    // ┌───────────────────────────────────────────────────────┐
    // │ #1 친구 신청 거절
    // └───────────────────────────────────────────────────────┘
    // ░░ {"f_usn":"3648"}

    [Serializable]
    public class ReqRequestDeclineFriend : NullCheck, IJsonClass
    {
        /// <summary>
        /// GetClassName returns this, so code holding only an IJsonClass can tell which message it
        /// has.
        /// </summary>
        public const string ClassName = "ReqRequestDeclineFriend";

        // ░░░ Members ░░░
        public int f_usn; // 유저Idx

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqRequestDeclineFriend()
        {
            // Clear zeroes f_usn, so an instance that is never loaded sends 0.
            Clear();
        }

        /// <summary>
        /// Clear is not called here because the only field is set directly.
        /// </summary>
        public ReqRequestDeclineFriend(int f_usn)
        {
            this.f_usn = f_usn;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        // GET only.
        public static int Get_f_usn(ReqRequestDeclineFriend value)
        {
            // Null-safe read: a missing message yields 0 rather than throwing.
            return value != null ? value.f_usn : 0;
        }

        public static ReqRequestDeclineFriend Parse(string jsonText)
        {
            // Empty text and the literal "null" give null. Any other text gives an instance even
            // if Load then fails; in that case f_usn stays 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqRequestDeclineFriend v = new ReqRequestDeclineFriend();
            v.Load(jsonText);
            return v;
        }

        public static ReqRequestDeclineFriend Parse(JObject json)
        {
            if (json == null)
                return null;

            ReqRequestDeclineFriend v = new ReqRequestDeclineFriend();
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

            // If JObject.Parse threw, json is still null here. The JObject overload then logs a
            // second warning and returns false.
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqRequestDeclineFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // Keys other than f_usn are skipped. A key that is absent leaves the field as it was,
            // because Load does not call Clear first.
            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // The header sample sends the id as the string "3648". That token goes
                        // unchanged to JsonClassUtil.ToInteger.
                        case "f_usn": f_usn = JsonClassUtil.ToInteger(value); break;
                    }
                }
            }

            return true;
        }

        public string Store()
        {
            // Formatting.None writes compact JSON, for example {"f_usn":3648}.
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
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Null and any other type give false and leave f_usn unchanged.
            if (value is ReqRequestDeclineFriend)
                return CopyFrom((ReqRequestDeclineFriend)value);
            else
                return false;
        }

        public bool CopyFrom(ReqRequestDeclineFriend value)
        {
            if (value == null)
                return false;

            f_usn = value.f_usn;
            return true;
        }
    }
}
