/*
 * Holds a request with two integers, userSN and groupNum, and converts it between JSON text,
 * Json.NET JObjects and other instances. Load(string) parses text and hands the object to
 * Load(JObject), which reads both values through JsonClassUtil.ToInteger; ToJObject and Store
 * write them back under the same keys. CopyFrom copies both numbers, and the static Parse and Get_
 * helpers give 0 for a null request.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Tutorial
{
    [Serializable]
    public class ReqFinishBattleScript : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqFinishBattleScript";

        public int userSN = 0;
        public int groupNum = 0;
        
        public ReqFinishBattleScript()
        {
            Clear();
        }

        /// <summary>
        /// Sets both fields directly, so no call to Clear is needed.
        /// </summary>
        public ReqFinishBattleScript(int userSN, int groupNum)
        {
            this.userSN = userSN;
            this.groupNum = groupNum;
        }
        
        public string GetClassName() { return ClassName; }

        #region Get Key Value Functions
        /// <summary>
        /// A null request reads as 0, which cannot be told apart from a stored 0.
        /// </summary>
        public static int Get_userSN(ReqFinishBattleScript value) { return (value != null) ? value.userSN : 0; }
        public static int Get_groupNum(ReqFinishBattleScript value) { return (value != null) ? value.groupNum : 0; }
        #endregion
        
        /// <summary>
        /// Returns null only for empty text or the literal null; unparsable text still returns an
        /// instance with both fields 0.
        /// </summary>
        public static ReqFinishBattleScript Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqFinishBattleScript inst = new ReqFinishBattleScript();
            inst.Load(jsonText);

            return inst;
        }

        public static ReqFinishBattleScript Parse(JObject json)
        {
            if (json == null)
                return null;

            ReqFinishBattleScript inst = new ReqFinishBattleScript();
            inst.Load(json);

            return inst;
        }
        
        public void Clear()
        {
            userSN = 0;
            groupNum = 0;
        }
        
        /// <summary>
        /// A parse error is logged and nothing is recorded on the request; Load(null) then returns
        /// false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
				json = JObject.Parse(jsonText);	
			}
			catch(Exception exception)
			{
                Debug.LogWarning(exception.ToString());
			}
            return Load(json);
        }

        /// <summary>
        /// Keys absent from json leave their field as it was, and unknown keys are skipped.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqFinishBattleScript.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only the object's direct JProperty children are visited, in document order.
            for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
            {
                if (jtoken is JProperty)
                {
                    JProperty prop = jtoken as JProperty;
                    string name = prop.Name;
                    JToken value = prop.Value;

                    switch (name)
                    {
                        case "userSN": userSN = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                           
                        case "groupNum": groupNum = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                       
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
            string retText = null;
            JObject json = ToJObject();
            if (json != null)
                retText = json.ToString(formatting);
            return retText;
        }

        /// <summary>
        /// Both keys are always written; for example userSN 12 and groupNum 3 give
        /// {"userSN":12,"groupNum":3} with Store().
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;
            try
            {
                result = new JObject();
                result.Add("userSN", userSN);
                result.Add("groupNum", groupNum); 
            }
            catch
            {
                return null;
            }
            return result;
        }
        /// <summary>
        /// Returns false for null or any other type.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqFinishBattleScript )
                return CopyFrom((ReqFinishBattleScript)value);
            return false;
        }
        
        /// <summary>
        /// Returns false and changes nothing for a null source.
        /// </summary>
        public bool CopyFrom(ReqFinishBattleScript value)
        {
            if (value == null)
                return false;

            userSN = value.userSN;
            groupNum = value.groupNum;

            return true;
        }
    }
}
