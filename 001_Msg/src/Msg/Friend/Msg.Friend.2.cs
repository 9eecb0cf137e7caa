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
        /// Request body for declining a pending friend request; the only wire field is "f_usn",
        /// written as a JSON number even though the sample above shows it quoted.
        /// </summary>
        public const string ClassName = "ReqRequestDeclineFriend";

        // ░░░ Members ░░░
        public int f_usn; // 유저Idx

        /// <summary>
        /// Declared but never read or written by any member of this class.
        /// </summary>
        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqRequestDeclineFriend()
        {
            // Only the parameterless constructor calls Clear; the overloaded one sets every field
            // directly, so both start from a fully defined state.
            Clear();
        }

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
            // A null message reads as user 0, so callers cannot tell a missing message from a zero
            // index.
            return value != null ? value.f_usn : 0;
        }

        public static ReqRequestDeclineFriend Parse(string jsonText)
        {
            // Both an empty string and the literal text "null" mean "no message" and give null
            // rather than an empty instance.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqRequestDeclineFriend v = new ReqRequestDeclineFriend();
            // The return value of Load is ignored: malformed text still yields a non-null instance
            // holding the Clear defaults.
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
            // Returns false without touching the fields, so values from an earlier load survive an
            // empty or "null" input.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                // A parse failure is only logged; json stays null and the overload below reports
                // false.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqRequestDeclineFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the properties in document order; unknown names are skipped, and a name given
            // twice keeps its last value.
            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // A quoted number such as "3648" must still become an int here, so
                        // conversion goes through JsonClassUtil rather than a plain cast.
                        case "f_usn": f_usn = JsonClassUtil.ToInteger(value); break;
                    }
                }
            }

            // True means the object was readable, not that "f_usn" was present; a missing key
            // leaves the current value unchanged.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // Store returns null when ToJObject fails instead of throwing.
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
                // Any failure while building the object becomes a null result; callers have to
                // check for it.
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Any other type, and null as well, returns false and leaves this instance unchanged.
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

    // ┌───────────────────────────────────────────────────────┐
    // │ #2 친구 추가 요청
    // └───────────────────────────────────────────────────────┘
    // ░░ {"f_usn":"1"}

    [Serializable]
    public class ReqRequestFriend : NullCheck, IJsonClass
    {
        /// <summary>
        /// Request body for sending a friend request; it shares its single "f_usn" field and its
        /// load and store rules with the decline message.
        /// </summary>
        public const string ClassName = "ReqRequestFriend";

        // ░░░ Members ░░░
        public int f_usn; // 보내는사람Index

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqRequestFriend()
        {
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
            // Null message reads as index 0.
            return value != null ? value.f_usn : 0;
        }

        public static ReqRequestFriend Parse(string jsonText)
        {
            // An empty string or the text "null" gives no instance.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqRequestFriend v = new ReqRequestFriend();
            // Load failures are not reported; the result keeps the defaults from Clear.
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
            // Fields are left as they were when the input is empty or "null".
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // Invalid JSON is logged and then handed on as null, which makes Load return
                // false.
                Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqRequestFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are matched by exact, case-sensitive name; anything else is ignored.
            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // Accepts both a number and a numeric string, as in the sample
                        // {"f_usn":"1"}.
                        case "f_usn": f_usn = JsonClassUtil.ToInteger(value); break;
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
                // Returns null rather than a partial object.
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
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

    // ┌───────────────────────────────────────────────────────┐
    // │ #4 친구 검색
    // └───────────────────────────────────────────────────────┘
    // ░░ {"search":"kim"}

    [Serializable]
    public class ReqSearchFriend : NullCheck, IJsonClass
    {
        /// <summary>
        /// Search request; per the field comment, the text is a nickname or an area code plus phone
        /// number.
        /// </summary>
        public const string ClassName = "ReqSearchFriend";

        // ░░░ Members ░░░
        public string search; // 검색할 스트링 (유저 닉네임이나 지역번호+전화번호)

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqSearchFriend()
        {
            Clear();
        }

        public ReqSearchFriend(string search)
        {
            this.search = search;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        // GET only.
        public static string Get_search(ReqSearchFriend value)
        {
            // Null message reads as a null search string, not an empty one.
            return value != null ? value.search : null;
        }

        public static ReqSearchFriend Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqSearchFriend v = new ReqSearchFriend();
            // Load failures are not reported; the result keeps search null.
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
            // Null, not empty, marks the unset state; ToJObject then writes a JSON null for
            // "search".
            search = null;
        }

        public bool Load(string jsonText)
        {
            // Leaves search unchanged on empty or "null" input.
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

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqSearchFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // The converted text is stored as it arrives, with no trimming or length
                        // check.
                        case "search": search = JsonClassUtil.ToString(value); break;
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
                // A null search is emitted as JSON null rather than an empty string.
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
            if (value is ReqSearchFriend)
                return CopyFrom((ReqSearchFriend)value);
            else
                return false;
        }

        public bool CopyFrom(ReqSearchFriend value)
        {
            if (value == null)
                return false;

            // Strings are immutable, so sharing the reference is equivalent to a copy.
            search = value.search;
            return true;
        }
    }

    // ┌───────────────────────────────────────────────────────┐
    // │ #5 즐겨찾기
    // └───────────────────────────────────────────────────────┘
    // ░░ {"f_usn":"3648","isFavorite":"y"}

    [Serializable]
    public class ReqSetFavoriteFriend : NullCheck, IJsonClass
    {
        /// <summary>
        /// Request for marking or unmarking a friend as a favourite.
        /// </summary>
        public const string ClassName = "ReqSetFavoriteFriend";

        // ░░░ Members ░░░
        public int f_usn;
        /// <summary>
        /// Sent exactly as held; nothing here limits it to the "y" or "n" the comment names.
        /// </summary>
        public string isFavorite; // y or n

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public ReqSetFavoriteFriend()
        {
            Clear();
        }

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
            // Null message reads as index 0.
            return value != null ? value.f_usn : 0;
        }

        // GET only.
        public static string Get_isFavorite(ReqSetFavoriteFriend value)
        {
            // Null message reads as a null flag, which is neither "y" nor "n".
            return value != null ? value.isFavorite : null;
        }

        public static ReqSetFavoriteFriend Parse(string jsonText)
        {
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
            // Null leaves the flag unset, and it is stored as JSON null.
            isFavorite = null;
        }

        public bool Load(string jsonText)
        {
            // Both fields stay untouched on empty or "null" input.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // Parse errors are logged only; Load(null) then returns false.
                Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqSetFavoriteFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // A key left out of the payload keeps its previous value, so reuse an
                        // instance only after Clear.
                        case "f_usn": f_usn = JsonClassUtil.ToInteger(value); break;
                        case "isFavorite": isFavorite = JsonClassUtil.ToString(value); break;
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
                json.Add("isFavorite", isFavorite);
            }
            catch
            {
                // Any exception while building the object yields null instead of a partial object.
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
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
            // Copies both fields; there is nothing nested, so this is a full copy.
            isFavorite = value.isFavorite;
            return true;
        }
    }
}
