/*
 * Holds one reply to opening a dungeon chest (a result code, the player record, the card and item
 * rewards and a key count) and converts it to and from JSON. Parse passes text to Load(string),
 * which builds a JObject and hands it to Load(JObject). Load(JObject) fills fields by property
 * name, replacing user with a freshly parsed record but loading the two reward maps into existing
 * instances. ToJObject writes the maps as arrays and the user as an object. CopyFrom brings
 * another reply's values into this one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Dungeon
{
    [System.Serializable]
    public class AnsDungeonOpenChest : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsDungeonOpenChest";
        private static Dictionary<string, int> MemberWidths = null;

        public int msgCode;
        public Data.User user;
        public Data.CardMap rewardCardList;
        public Data.ItemMap rewardItemList;
        public int getKey;

        /// <summary>
        /// Starts from Clear's zeros and nulls; Load only overwrites fields whose keys are present
        /// in the JSON.
        /// </summary>
        public AnsDungeonOpenChest() 
        {
            Clear();
        }

        /// <summary>
        /// Keeps the passed user and reward maps by reference, without copying them or calling
        /// Clear.
        /// </summary>
        public AnsDungeonOpenChest(int msgCode, Data.User user, Data.CardMap rewardCardList, Data.ItemMap rewardItemList, int getKey)
        {
            this.msgCode = msgCode;
            this.user = user;
            this.rewardCardList = rewardCardList;
            this.rewardItemList = rewardItemList;
            this.getKey = getKey;
        }

        public string GetClassName()
        {
            return (ClassName);
        }

        /// <summary>
        /// These accessors tolerate a null reply: it reads as 0 for the counts and null for the
        /// user and reward maps.
        /// </summary>
        public static int Get_msgCode(AnsDungeonOpenChest value) { return (value != null ? value.msgCode : 0); }
        public static Data.User Get_user(AnsDungeonOpenChest value) { return (value != null ? value.user : null); }
        public static Data.CardMap Get_rewardCardList(AnsDungeonOpenChest value) { return (value != null ? value.rewardCardList : null); }
        public static Data.ItemMap Get_rewardItemList(AnsDungeonOpenChest value) { return (value != null ? value.rewardItemList : null); }
        public static int Get_getKey(AnsDungeonOpenChest value) { return (value != null ? value.getKey : 0); }

        /// <summary>
        /// Returns null only for empty or "null" text. Malformed JSON still gives an instance, with
        /// msgCode set to -7296 and the other fields at their cleared values; this reply has no
        /// message field to fill.
        /// </summary>
        public static AnsDungeonOpenChest Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (null);

            AnsDungeonOpenChest newObject = new AnsDungeonOpenChest();
            newObject.Load(jsonText);

            return (newObject);
        }

        public static AnsDungeonOpenChest Parse(JObject json)
        {
            if (json == null)
                return (null);

            AnsDungeonOpenChest newObject = new AnsDungeonOpenChest();
            newObject.Load(json);

            return (newObject);
        }

        public void Clear()
        {
            msgCode = 0;
            user = null;
            rewardCardList = null;
            rewardItemList = null;
            getKey = 0;
        }

        /// <summary>
        /// On a parse exception only msgCode is set and json stays null, so Load(json) logs a
        /// warning and this method returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (false);

            JObject json = null;

            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                msgCode = -7296;

                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return (Load(json));
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsDungeonOpenChest.Load : Cannot load JObject(null)!");
                return (false);
            }

            // Visits the top-level properties in order. Tokens that are not properties, and names
            // with no matching case, are ignored.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if ((jToken is JProperty) == false)
                    continue;

                JProperty jProperty = jToken as JProperty;
                string sName = jProperty.Name;
                JToken jValue = jProperty.Value;

                switch (sName)
                {
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "user":
                        // user is replaced, not merged. The as cast passes any non-object value to
                        // Data.User.Parse as null, and any earlier user on this reply is dropped.
                        user = Data.User.Parse(jValue as JObject);
                        break;
                    case "rewardCardList":
                        // Unlike user, an existing card map is reused and loaded in place. The map
                        // is created before the type check, so a value that is neither an object
                        // nor an array leaves a new, unloaded map rather than null.
                        if (rewardCardList == null)
                        {
                            rewardCardList = new Data.CardMap();
                        }

                        if ((jValue is JObject) == true)
                        {
                            rewardCardList.Load(jValue as JObject);
                        }
                        else if ((jValue is JArray) == true)
                        {
                            rewardCardList.Load(jValue as JArray);
                        }
                        break;
                    case "rewardItemList":
                        // Same reuse-or-create rule as rewardCardList, applied to the item
                        // rewards.
                        if (rewardItemList == null)
                        {
                            rewardItemList = new Data.ItemMap();
                        }

                        if ((jValue is JObject) == true)
                        {
                            rewardItemList.Load(jValue as JObject);
                        }
                        else if ((jValue is JArray) == true)
                        {
                            rewardItemList.Load(jValue as JArray);
                        }
                        break;
                    case "getKey":
                        getKey = JsonClassUtil.ToInteger(jValue);
                        break;
                    default:
                        break;
                }
            }

            // Returns true whenever a non-null object was walked, whatever keys it held.
            return (true);
        }

        public string Store()
        {
            return (Store(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Passes ToJObject's null straight through, so a reply that cannot be converted stores as
        /// null text.
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string sResult = null;
            JObject json = ToJObject();
            if (json != null)
            {
                sResult = json.ToString(formatting);
            }

            return (sResult);
        }

        /// <summary>
        /// A null user or reward list makes its ToJObject() or ToJArray() throw, and the whole
        /// result becomes null. A reply that lacked any of these keys therefore cannot be stored.
        /// </summary>
        public JObject ToJObject()
        {
            // Maps are written through ToJArray, and Load's JArray branch reads that form back, so
            // a stored reply can be reloaded by this class.
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("msgCode", msgCode);
                json.Add("user", user.ToJObject());
                json.Add("rewardCardList", rewardCardList.ToJArray());
                json.Add("rewardItemList", rewardItemList.ToJArray());
                json.Add("getKey", getKey);
            }
            catch
            {
                return (null);
            }

            return (json);
        }

        public bool CopyFrom(System.Object value)
        {
            if (value is AnsDungeonOpenChest)
            {
                return (CopyFrom((AnsDungeonOpenChest)value));
            }

            return (false);
        }

        /// <summary>
        /// Returns false and changes nothing for a null source; msgCode and getKey are plain
        /// assignments.
        /// </summary>
        public bool CopyFrom(AnsDungeonOpenChest value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;
            // A null field fails the is test, so this reply then shares the source's user
            // reference. Only an existing IJsonClass user has the source copied into it in place.
            // The reward maps below follow the same rule.
            if (user is IJsonClass)
            {
                if (user == null)
                {
                    user = new Data.User();
                }
                (user as IJsonClass).CopyFrom(value.user);
            }
            else
            {
                user = value.user;
            }

            if (rewardCardList is IJsonClass)
            {
                if (rewardCardList == null)
                {
                    rewardCardList = new Data.CardMap();
                }
                (rewardCardList as IJsonClass).CopyFrom(value.rewardCardList);
            }
            else
            {
                rewardCardList = value.rewardCardList;
            }

            if (rewardItemList is IJsonClass)
            {
                if (rewardItemList == null)
                {
                    rewardItemList = new Data.ItemMap();
                }
                (rewardItemList as IJsonClass).CopyFrom(value.rewardItemList);
            }
            else
            {
                rewardItemList = value.rewardItemList;
            }

            getKey = value.getKey;

            return (true);
        }
    };
}
