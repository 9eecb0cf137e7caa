/*
 * Defines three answer messages, each holding a result code and message text plus its own payload,
 * with JSON conversion through Newtonsoft. All three follow one pattern. Parse makes a cleared
 * instance and calls Load, Load walks the top-level properties and sets fields by key, ToJObject
 * and Store write them back, and CopyFrom copies from another instance of the same type. When the
 * text cannot be parsed, each answer sets msgCode to -7296 and msgStr to the formatted
 * COMMON_ERROR_MSG text before Load reports failure, so a caller of Parse still receives an object
 * that carries the error. Map fields are created on demand while loading and can be filled from
 * either a JSON object or an array.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Data;

namespace Msg.Friend
{
    /// <summary>
    /// param[0] : msgCode - int
    /// param[1] : msgStr - string
    /// param[2] : f_usn - int
    /// </summary>
    [Serializable]
    public class AnsDeleteFriend : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsDeleteFriend";
		public int msgCode;
		public string msgStr;
		public int f_usn;

        /// <summary>
        /// static - Name to Index dictionary.
        /// </summary>
        private static Dictionary<string, int> nameToIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnsDeleteFriend"/> class.
        /// </summary>
        public AnsDeleteFriend()
        {
            // Zero codes and null text are the starting state that any key absent from the loaded
            // JSON keeps.
            this.Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnsDeleteFriend"/> class.
        /// </summary>
        public AnsDeleteFriend(int msgCode, string msgStr, int f_usn)
        {
			// The constructor does not call Clear, because it assigns every field itself.
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.f_usn = f_usn;
        }

        public string GetClassName()
        {
            return ClassName;
        }

		/// <summary>
		/// A null message gives 0, which looks the same as a message whose code is zero.
		/// </summary>
		public static int Get_msgCode(AnsDeleteFriend value)
		{
			return value != null ? value.msgCode : 0;
		}

		/// <summary>
		/// A null message gives null text.
		/// </summary>
		public static string Get_msgStr(AnsDeleteFriend value)
		{
			return value != null ? value.msgStr : null;
		}

		public static int Get_f_usn(AnsDeleteFriend value)
		{
			return value != null ? value.f_usn : 0;
		}

        /// <summary>
        /// Parse to AnsDeleteFriend from json string.
        /// </summary>
        public static AnsDeleteFriend Parse(string jsonText)
        {
            // Empty text and the literal null give no object. Other text always gives an instance,
            // even when it is unparseable.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsDeleteFriend obj = new AnsDeleteFriend();
            // The result of Load is ignored. When parsing fails, the returned object carries
            // msgCode -7296 instead.
            obj.Load(jsonText);
            return obj;
        }

        /// <summary>
        /// Parse to AnsDeleteFriend from JObject.
        /// </summary>
        public static AnsDeleteFriend Parse(JObject json)
        {
            if (null == json)
                return null;

            AnsDeleteFriend obj = new AnsDeleteFriend();
            obj.Load(json);
            return obj;
        }

        /// <summary>
        /// Clear values.
        /// </summary>
        public void Clear()
        {
			this.msgCode = 0;
			this.msgStr = null;
			this.f_usn = 0;
        }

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
				// These fields are set before control falls through to Load(null). That call logs
				// a warning and returns false before touching any field, so the error code and
				// text survive. Example: Parse("{bad") yields msgCode -7296, msgStr built from the
				// COMMON_ERROR_MSG template, and f_usn 0.
				this.msgCode = -7296;
				// The code itself is passed as the only format argument, so the text can embed the
				// number.
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { this.msgCode });

                Debug.LogWarning(e.ToString());
            }
            return this.Load(obj);
        }

        public bool Load(JObject json)
        {
            if (null == json)
            {
                Debug.LogWarning("AnsDeleteFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only JProperty children are handled, and keys not in the switch are ignored. A key
            // that is absent leaves the current value, so a second Load merges into the first.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (!(jToken is JProperty))
                    continue;

                JProperty jProp = jToken as JProperty;

                string key = jProp.Name;
                JToken jVal = jProp.Value;
                switch(key)
                {
					case "msgCode":
						this.msgCode = JsonClassUtil.ToInteger(jVal);
						break;
					case "msgStr":
						// Text values are converted by JsonClassUtil.ToString rather than by the
						// token's own ToString.
						this.msgStr = JsonClassUtil.ToString(jVal);
						break;
					case "f_usn":
						this.f_usn = JsonClassUtil.ToInteger(jVal);
						break;

                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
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
                json = new JObject();
				// Each field is written under the same key Load reads, so a Store and Load round
				// trip keeps msgCode, msgStr and f_usn.
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				json.Add("f_usn", this.f_usn);
            }
            catch (Exception)
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            // A value of any other type, or null, is rejected with false and no field changes.
            if (value is AnsDeleteFriend)
            {
                return CopyFrom((AnsDeleteFriend)value);
            }
            else
            {
                return false;
            }
        }

        public bool CopyFrom(AnsDeleteFriend value)
        {
            if (value == null)
                return false;

			// msgStr is copied by reference, which is harmless because strings are immutable.
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.f_usn = value.f_usn;
            return true;
        }

    }

    /// <summary>
    /// param[0] : msgCode - int
    /// param[1] : msgStr - string
    /// param[2] : fDataMap - FriendDataMap
    /// param[3] : frDataMap - FriendDataMap
    /// param[4] : fwDataMap - FriendDataMap
    /// param[5] : favoriteList - String
    /// </summary>
    [Serializable]
    public class AnsGetFriendList : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetFriendList";
		public int msgCode;
		public string msgStr;
		/// <summary>
		/// fDataMap, frDataMap and fwDataMap share one map type but are loaded and stored under
		/// separate keys.
		/// </summary>
		public FriendDataMap fDataMap;
		public FriendDataMap frDataMap;
		public FriendDataMap fwDataMap;
		/// <summary>
		/// favoriteList is kept as a single string and is not split into items here.
		/// </summary>
		public string favoriteList;

        /// <summary>
        /// static - Name to Index dictionary.
        /// </summary>
        private static Dictionary<string, int> nameToIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnsGetFriendList"/> class.
        /// </summary>
        public AnsGetFriendList()
        {
            // Clear leaves all three maps null. Load creates each one only when its key appears in
            // the JSON.
            this.Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnsGetFriendList"/> class.
        /// </summary>
        public AnsGetFriendList(int msgCode, string msgStr, FriendDataMap fDataMap, FriendDataMap frDataMap, FriendDataMap fwDataMap, string favoriteList)
        {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			// The given map references are stored as they are, not copied, so later changes to
			// them show through this message.
			this.fDataMap = fDataMap;
			this.frDataMap = frDataMap;
			this.fwDataMap = fwDataMap;
			this.favoriteList = favoriteList;
        }

        public string GetClassName()
        {
            return ClassName;
        }

		public static int Get_msgCode(AnsGetFriendList value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsGetFriendList value)
		{
			return value != null ? value.msgStr : null;
		}

		/// <summary>
		/// Returns the live map reference, not a copy.
		/// </summary>
		public static FriendDataMap Get_fDataMap(AnsGetFriendList value)
		{
			return value != null ? value.fDataMap : null;
		}

		public static FriendDataMap Get_frDataMap(AnsGetFriendList value)
		{
			return value != null ? value.frDataMap : null;
		}

		public static FriendDataMap Get_fwDataMap(AnsGetFriendList value)
		{
			return value != null ? value.fwDataMap : null;
		}

		public static string Get_favoriteList(AnsGetFriendList value)
		{
			return value != null ? value.favoriteList : null;
		}

        /// <summary>
        /// Parse to AnsGetFriendList from json string.
        /// </summary>
        public static AnsGetFriendList Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetFriendList obj = new AnsGetFriendList();
            // As in the other answers, a failed parse still returns an instance with msgCode set
            // to -7296.
            obj.Load(jsonText);
            return obj;
        }

        /// <summary>
        /// Parse to AnsGetFriendList from JObject.
        /// </summary>
        public static AnsGetFriendList Parse(JObject json)
        {
            if (null == json)
                return null;

            AnsGetFriendList obj = new AnsGetFriendList();
            obj.Load(json);
            return obj;
        }

        /// <summary>
        /// Clear values.
        /// </summary>
        public void Clear()
        {
			this.msgCode = 0;
			this.msgStr = null;
			this.fDataMap = null;
			this.frDataMap = null;
			this.fwDataMap = null;
			this.favoriteList = null;
        }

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
				// These fields are set before Load(null) runs, so they remain after it returns
				// false.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { this.msgCode });

                Debug.LogWarning(e.ToString());
            }
            return this.Load(obj);
        }

        public bool Load(JObject json)
        {
            if (null == json)
            {
                Debug.LogWarning("AnsGetFriendList.Load : Cannot load JObject(null)!");
                return false;
            }

            // Top-level properties are handled one by one. Unknown keys are skipped and absent
            // keys leave fields as they were.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (!(jToken is JProperty))
                    continue;

                JProperty jProp = jToken as JProperty;

                string key = jProp.Name;
                JToken jVal = jProp.Value;
                switch(key)
                {
					case "msgCode":
						this.msgCode = JsonClassUtil.ToInteger(jVal);
						break;
					case "msgStr":
						this.msgStr = JsonClassUtil.ToString(jVal);
						break;
					case "fDataMap":
						// An existing map is loaded in place rather than replaced, so what happens
						// to its earlier entries is up to FriendDataMap.Load. A value that is
						// neither an object nor an array, such as JSON null, still leaves a newly
						// created map whose Load was never called.
						if(null == this.fDataMap) this.fDataMap = new FriendDataMap();
						if(jVal is JObject)
							this.fDataMap.Load(jVal as JObject);
						else if(jVal is JArray)
							this.fDataMap.Load(jVal as JArray);
						break;
					case "frDataMap":
						// Same create-then-load steps as fDataMap, applied to the frDataMap key.
						if(null == this.frDataMap) this.frDataMap = new FriendDataMap();
						if(jVal is JObject)
							this.frDataMap.Load(jVal as JObject);
						else if(jVal is JArray)
							this.frDataMap.Load(jVal as JArray);
						break;
					case "fwDataMap":
						// Same create-then-load steps as fDataMap, applied to the fwDataMap key.
						if(null == this.fwDataMap) this.fwDataMap = new FriendDataMap();
						if(jVal is JObject)
							this.fwDataMap.Load(jVal as JObject);
						else if(jVal is JArray)
							this.fwDataMap.Load(jVal as JArray);
						break;
					case "favoriteList":
						// Read as text through JsonClassUtil.ToString, like msgStr.
						this.favoriteList = JsonClassUtil.ToString(jVal);
						break;

                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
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
                json = new JObject();
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				// Each map contributes the result of its own Store. If any of the three maps is
				// null, that call throws, the catch returns null, and Store then returns null too.
				// All three must therefore be set before the message can be serialized.
				json.Add("fDataMap", this.fDataMap.Store());
				json.Add("frDataMap", this.frDataMap.Store());
				json.Add("fwDataMap", this.fwDataMap.Store());
				json.Add("favoriteList", this.favoriteList);
            }
            catch (Exception)
            {
                // Any exception discards the partly built object instead of returning it.
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsGetFriendList)
            {
                return CopyFrom((AnsGetFriendList)value);
            }
            else
            {
                return false;
            }
        }

        public bool CopyFrom(AnsGetFriendList value)
        {
            if (value == null)
                return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			// When this instance's map is null, the is-test is false and the source's map
			// reference is shared. When the map exists and is an IJsonClass, the source map's
			// contents are copied into it, so the two answers keep separate map objects.
			if(this.fDataMap is IJsonClass) {
			    if(null == this.fDataMap) this.fDataMap = new FriendDataMap();
			    ((IJsonClass)this.fDataMap).CopyFrom(value.fDataMap);
			} else {
			    this.fDataMap = value.fDataMap;
			}
			// Same rule as fDataMap: a null map here takes the source reference, and an existing
			// one is filled through CopyFrom.
			if(this.frDataMap is IJsonClass) {
			    if(null == this.frDataMap) this.frDataMap = new FriendDataMap();
			    ((IJsonClass)this.frDataMap).CopyFrom(value.frDataMap);
			} else {
			    this.frDataMap = value.frDataMap;
			}
			// Same rule again for fwDataMap.
			if(this.fwDataMap is IJsonClass) {
			    if(null == this.fwDataMap) this.fwDataMap = new FriendDataMap();
			    ((IJsonClass)this.fwDataMap).CopyFrom(value.fwDataMap);
			} else {
			    this.fwDataMap = value.fwDataMap;
			}
			// A plain reference copy, which is harmless because strings are immutable.
			this.favoriteList = value.favoriteList;
            return true;
        }

    }

    /// <summary>
    /// param[0] : msgCode - int
    /// param[1] : msgStr - string
    /// param[2] : f_usn - int
    /// param[3] : aDataMap - AchieveDataMap
    /// param[4] : mDataMap - Mail2Map
    /// param[5] : d_fp - int
    /// param[6] : c_fp - int
    /// param[7] : dmDataMap - DMissionDataMap
    /// </summary>
    [Serializable]
    public class AnsGiveFP : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGiveFP";
		public int msgCode;
		public string msgStr;
		public int f_usn;
		/// <summary>
		/// Unlike the friend-list answer, the three maps here have three different types, each
		/// created with its own constructor during Load.
		/// </summary>
		public AchieveDataMap aDataMap;
		public Mail2Map mDataMap;
		public int d_fp;
		public int c_fp;
		public DMissionDataMap dmDataMap;

        /// <summary>
        /// static - Name to Index dictionary.
        /// </summary>
        private static Dictionary<string, int> nameToIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnsGiveFP"/> class.
        /// </summary>
        public AnsGiveFP()
        {
            // All three maps start null and the ints start at zero, so keys absent from the JSON
            // keep those values.
            this.Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnsGiveFP"/> class.
        /// </summary>
        public AnsGiveFP(int msgCode, string msgStr, int f_usn, AchieveDataMap aDataMap, Mail2Map mDataMap, int d_fp, int c_fp, DMissionDataMap dmDataMap)
        {
			// Map arguments are stored by reference, not copied.
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.f_usn = f_usn;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
			this.d_fp = d_fp;
			this.c_fp = c_fp;
			this.dmDataMap = dmDataMap;
        }

        public string GetClassName()
        {
            return ClassName;
        }

		public static int Get_msgCode(AnsGiveFP value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsGiveFP value)
		{
			return value != null ? value.msgStr : null;
		}

		public static int Get_f_usn(AnsGiveFP value)
		{
			return value != null ? value.f_usn : 0;
		}

		/// <summary>
		/// Each map getter returns the live reference, or null for a null message.
		/// </summary>
		public static AchieveDataMap Get_aDataMap(AnsGiveFP value)
		{
			return value != null ? value.aDataMap : null;
		}

		public static Mail2Map Get_mDataMap(AnsGiveFP value)
		{
			return value != null ? value.mDataMap : null;
		}

		public static int Get_d_fp(AnsGiveFP value)
		{
			return value != null ? value.d_fp : 0;
		}

		public static int Get_c_fp(AnsGiveFP value)
		{
			return value != null ? value.c_fp : 0;
		}

		public static DMissionDataMap Get_dmDataMap(AnsGiveFP value)
		{
			return value != null ? value.dmDataMap : null;
		}

        /// <summary>
        /// Parse to AnsGiveFP from json string.
        /// </summary>
        public static AnsGiveFP Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGiveFP obj = new AnsGiveFP();
            // The return value of Load is ignored, so check msgCode for -7296 to detect
            // unparseable text.
            obj.Load(jsonText);
            return obj;
        }

        /// <summary>
        /// Parse to AnsGiveFP from JObject.
        /// </summary>
        public static AnsGiveFP Parse(JObject json)
        {
            if (null == json)
                return null;

            AnsGiveFP obj = new AnsGiveFP();
            obj.Load(json);
            return obj;
        }

        /// <summary>
        /// Clear values.
        /// </summary>
        public void Clear()
        {
			this.msgCode = 0;
			this.msgStr = null;
			this.f_usn = 0;
			this.aDataMap = null;
			this.mDataMap = null;
			this.d_fp = 0;
			this.c_fp = 0;
			this.dmDataMap = null;
        }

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
				// These fields are set before Load(null) runs, so they outlive its false return.
				// Every other field stays cleared.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { this.msgCode });

                Debug.LogWarning(e.ToString());
            }
            return this.Load(obj);
        }

        public bool Load(JObject json)
        {
            if (null == json)
            {
                Debug.LogWarning("AnsGiveFP.Load : Cannot load JObject(null)!");
                return false;
            }

            // Fields are updated in the order their keys appear. Missing keys keep earlier values.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (!(jToken is JProperty))
                    continue;

                JProperty jProp = jToken as JProperty;

                string key = jProp.Name;
                JToken jVal = jProp.Value;
                switch(key)
                {
					case "msgCode":
						this.msgCode = JsonClassUtil.ToInteger(jVal);
						break;
					case "msgStr":
						this.msgStr = JsonClassUtil.ToString(jVal);
						break;
					case "f_usn":
						this.f_usn = JsonClassUtil.ToInteger(jVal);
						break;
					case "aDataMap":
						// An existing aDataMap is reloaded in place. A non-object, non-array value
						// creates the map but does not load it.
						if(null == this.aDataMap) this.aDataMap = new AchieveDataMap();
						if(jVal is JObject)
							this.aDataMap.Load(jVal as JObject);
						else if(jVal is JArray)
							this.aDataMap.Load(jVal as JArray);
						break;
					case "mDataMap":
						// Same create-then-load steps for mDataMap with its own map type.
						if(null == this.mDataMap) this.mDataMap = new Mail2Map();
						if(jVal is JObject)
							this.mDataMap.Load(jVal as JObject);
						else if(jVal is JArray)
							this.mDataMap.Load(jVal as JArray);
						break;
					case "d_fp":
						this.d_fp = JsonClassUtil.ToInteger(jVal);
						break;
					case "c_fp":
						this.c_fp = JsonClassUtil.ToInteger(jVal);
						break;
					case "dmDataMap":
						// Same create-then-load steps for dmDataMap.
						if(null == this.dmDataMap) this.dmDataMap = new DMissionDataMap();
						if(jVal is JObject)
							this.dmDataMap.Load(jVal as JObject);
						else if(jVal is JArray)
							this.dmDataMap.Load(jVal as JArray);
						break;

                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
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
                json = new JObject();
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				json.Add("f_usn", this.f_usn);
				// aDataMap, mDataMap and dmDataMap must all be non-null. Otherwise one of these
				// Store calls throws, ToJObject returns null, and so does Store.
				json.Add("aDataMap", this.aDataMap.Store());
				json.Add("mDataMap", this.mDataMap.Store());
				json.Add("d_fp", this.d_fp);
				json.Add("c_fp", this.c_fp);
				json.Add("dmDataMap", this.dmDataMap.Store());
            }
            catch (Exception)
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsGiveFP)
            {
                return CopyFrom((AnsGiveFP)value);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null source returns false with this instance unchanged. Otherwise the ints and text
        /// are copied directly and the maps follow the rule below.
        /// </summary>
        public bool CopyFrom(AnsGiveFP value)
        {
            if (value == null)
                return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.f_usn = value.f_usn;
			// When aDataMap is null here, the source reference is shared. When it exists and is an
			// IJsonClass, it is filled from the source through CopyFrom and stays a separate
			// object.
			if(this.aDataMap is IJsonClass) {
			    if(null == this.aDataMap) this.aDataMap = new AchieveDataMap();
			    ((IJsonClass)this.aDataMap).CopyFrom(value.aDataMap);
			} else {
			    this.aDataMap = value.aDataMap;
			}
			// Same rule for mDataMap.
			if(this.mDataMap is IJsonClass) {
			    if(null == this.mDataMap) this.mDataMap = new Mail2Map();
			    ((IJsonClass)this.mDataMap).CopyFrom(value.mDataMap);
			} else {
			    this.mDataMap = value.mDataMap;
			}
			// Plain int copies, independent of the map handling around them.
			this.d_fp = value.d_fp;
			this.c_fp = value.c_fp;
			// Same rule for dmDataMap: null takes the source reference, and an existing map is
			// copied into.
			if(this.dmDataMap is IJsonClass) {
			    if(null == this.dmDataMap) this.dmDataMap = new DMissionDataMap();
			    ((IJsonClass)this.dmDataMap).CopyFrom(value.dmDataMap);
			} else {
			    this.dmDataMap = value.dmDataMap;
			}
            return true;
        }

    }

}
