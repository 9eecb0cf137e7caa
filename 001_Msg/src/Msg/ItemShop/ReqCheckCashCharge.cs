/*
 * Holds a string product_id and an integer rsn and converts them to and from JSON with
 * Newtonsoft's JObject. Parse and Load(string) parse text to a JObject for Load(JObject), which
 * copies the matching properties. ToJObject and Store write both keys back out. Clear resets
 * product_id to null and rsn to 0, the same defaults the static getters return for a null message.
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
    public class ReqCheckCashCharge : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqCheckCashCharge";
		public string product_id;
		public int rsn;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqCheckCashCharge()
		{
			Clear();
		}

		public ReqCheckCashCharge(string product_id, int rsn)
		{
			this.product_id = product_id;
			this.rsn = rsn;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static string Get_product_id(ReqCheckCashCharge value) { return (value == null) ? null : value.product_id; }
		/// <summary>
		/// A return of 0 does not tell a null message apart from one whose rsn is 0.
		/// </summary>
		public static int Get_rsn(ReqCheckCashCharge value) { return (value == null) ? 0 : value.rsn; }
		public static ReqCheckCashCharge Parse(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			ReqCheckCashCharge jsonClass = new ReqCheckCashCharge();
			jsonClass.Load(jsonText);
			// An instance is returned whether or not Load succeeds, so callers cannot detect bad
			// JSON from this result alone.
			return jsonClass;
		}

		public static ReqCheckCashCharge Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqCheckCashCharge jsonClass = new ReqCheckCashCharge();
			jsonClass.Load(json);
			return jsonClass;
		}

		public void Clear()
		{			
			product_id = null;
			rsn = 0;
		}
	
		public bool Load(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

			JObject json = null;

			// JObject.Parse throws on malformed text and on JSON whose root is not an object.
			// Either way the warning is logged and json remains null.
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
                Debug.LogWarning("ReqCheckCashCharge.Load : Cannot load JObject(null)!");
				return false;
            }
            // Properties are applied in document order, and a key absent from the JSON leaves its
            // field untouched.
            for(JToken token = json.First; token != null; token = token.Next)
            {
                if(token is JProperty == false)
                    continue;

                JProperty kv = token as JProperty;
                string name = kv.Name;
                JToken value = kv.Value;
        
                switch(name)
                {
                    case "product_id" : product_id    = JsonClassUtil.ToString( value )   ; break;
                    case        "rsn" : rsn           = JsonClassUtil.ToInteger( value )   ; break;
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
    
        public JObject ToJObject()
		{
			JObject json = null;

            // A failure while building returns null instead of a half-filled object.
            try
            {
                json = new JObject();				
				json.Add("product_id", product_id);
				json.Add("rsn", rsn);
            }
            catch
			{
				return null;
			}
            return json;
		}

        public bool CopyFrom(System.Object value)
        {
            if (value is ReqCheckCashCharge)
                return CopyFrom((ReqCheckCashCharge)value);

            return false;
        }

        /// <summary>
        /// Returns false and changes nothing when value is null.
        /// </summary>
        public bool CopyFrom(ReqCheckCashCharge value)
        {
			if (value == null)
				return false;

			product_id = value.product_id;
			rsn = value.rsn;
			return true;
        }
    }
}
