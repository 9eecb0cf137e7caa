/*
 * Holds one integer, usn, and converts it to and from JSON with Newtonsoft's JObject under the key
 * "usn". Parse and Load(string) parse text and pass the JObject to Load(JObject). ToJObject and
 * Store go the other way, and Clear sets usn to 0.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.ItemShop
{
	[Serializable]
    public class ReqGetItemList : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqGetItemList";
		public int usn;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqGetItemList()
		{
			Clear();
		}

		/// <summary>
		/// Sets usn directly without calling Clear, which has nothing else to reset.
		/// </summary>
		public ReqGetItemList(int usn)
		{
			this.usn = usn;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns 0 for a null message, which looks the same as a message holding usn 0.
		/// </summary>
		public static int Get_usn(ReqGetItemList value) { return (value == null) ? 0 : value.usn; }
		public static ReqGetItemList Parse(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			ReqGetItemList jsonClass = new ReqGetItemList();
			// Load's result is not checked, so text like "{" still yields an instance with usn 0.
			jsonClass.Load(jsonText);
			return jsonClass;
		}

		public static ReqGetItemList Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqGetItemList jsonClass = new ReqGetItemList();
			jsonClass.Load(json);
			return jsonClass;
		}

		public void Clear()
		{			
			usn = 0;
		}
	
		public bool Load(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

			JObject json = null;

			// Catching here keeps a malformed string from throwing out of Load; the failure
			// reaches the caller only as false.
			try 
			{
				json = JObject.Parse(jsonText);
            }
            catch(System.Exception e)
			{
				Debug.LogWarning( e.ToString() );
			}
			return Load(json);
		}
		
		public bool Load(JObject json)
		{
			if(json == null)
            {
                Debug.LogWarning("ReqGetItemList.Load : Cannot load JObject(null)!");
				return false;
            }
            // Unknown keys are ignored and a missing "usn" leaves the field as it was. True is
            // returned either way.
            for(JToken token = json.First; token != null; token = token.Next)
            {
                if(token is JProperty == false)
                    continue;

                JProperty kv = token as JProperty;
                string name = kv.Name;
                JToken value = kv.Value;
        
                switch(name)
                {
                    case       "usn" : usn           = JsonClassUtil.ToInteger( value )       ; break;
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
			if(json != null)
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
        }
    
        /// <summary>
        /// Returns null on any exception rather than a partial object.
        /// </summary>
        public JObject ToJObject()
		{
			JObject json = null;

            try
            {
                json = new JObject();				
				json.Add("usn", usn);
            }
            catch
			{
				return null;
			}
            return json;
		}

        /// <summary>
        /// Only a ReqGetItemList is copied; anything else, including null, returns false.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqGetItemList)
                return CopyFrom((ReqGetItemList)value);

            return false;
        }

        public bool CopyFrom(ReqGetItemList value)
        {
			if (value == null)
				return false;

			usn = value.usn;
			return true;
        }
    }
}
