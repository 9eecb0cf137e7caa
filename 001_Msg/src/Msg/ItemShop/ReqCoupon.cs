/*
 * Holds one string, code, and converts it to and from JSON through Newtonsoft's JObject under the
 * key "code". Text is parsed by Parse or Load(string) and handed to Load(JObject), while ToJObject
 * and Store build the JSON back.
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
    public class ReqCoupon : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqCoupon";
		public string code;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqCoupon()
		{
			Clear();
		}

		public ReqCoupon(string code)
		{
			this.code = code;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Null-safe: a null message yields null instead of throwing.
		/// </summary>
		public static string Get_code(ReqCoupon value) { return (value == null) ? null : value.code; }
		public static ReqCoupon Parse(string jsonText)
		{
            // Only null, empty and the literal "null" give null; other text always produces an
            // instance.
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			ReqCoupon jsonClass = new ReqCoupon();
			jsonClass.Load(jsonText);
			return jsonClass;
		}

		public static ReqCoupon Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqCoupon jsonClass = new ReqCoupon();
			jsonClass.Load(json);
			return jsonClass;
		}

		public void Clear()
		{			
			code = null;
		}
	
		public bool Load(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

			JObject json = null;

			// Parse errors are logged, not thrown, so callers learn of a failure only through
			// Load's false return.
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
                Debug.LogWarning("ReqCoupon.Load : Cannot load JObject(null)!");
				return false;
            }
            // Loops over the object's direct children and skips anything that is not a property.
            // Only "code" is read, and if it is missing, code keeps its current value.
            for(JToken token = json.First; token != null; token = token.Next)
            {
                if(token is JProperty == false)
                    continue;

                JProperty kv = token as JProperty;
                string name = kv.Name;
                JToken value = kv.Value;
        
                switch(name)
                {
                    case      "code" : code          = JsonClassUtil.ToString( value )   ; break;
                }
            }
			return true;
        }
        
        /// <summary>
        /// The no-argument form writes compact JSON with no indentation or line breaks.
        /// </summary>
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
    
        public JObject ToJObject()
		{
			JObject json = null;

            // Returns null if building the object throws, and Store then returns null.
            try
            {
                json = new JObject();				
				json.Add("code", code);
            }
            catch
			{
				return null;
			}
            return json;
		}

        public bool CopyFrom(System.Object value)
        {
            if (value is ReqCoupon)
                return CopyFrom((ReqCoupon)value);

            return false;
        }

        /// <summary>
        /// Returns false for a null source; otherwise copies code and returns true.
        /// </summary>
        public bool CopyFrom(ReqCoupon value)
        {
			if (value == null)
				return false;

			code = value.code;
			return true;
        }
    }
}
