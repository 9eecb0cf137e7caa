/*
 * Wraps a single string, receipt, and converts it to and from JSON with Newtonsoft's JObject.
 * Parse or Load take text or a JObject in, and ToJObject or Store send it out under the key
 * "receipt".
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
    public class ReqCashChargeIOS : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqCashChargeIOS";
		public string receipt;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqCashChargeIOS()
		{
			Clear();
		}

		public ReqCashChargeIOS(string receipt)
		{
			this.receipt = receipt;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Gives null for a null message, so callers can read receipt without checking the message
		/// first.
		/// </summary>
		public static string Get_receipt(ReqCashChargeIOS value) { return (value == null) ? null : value.receipt; }
		public static ReqCashChargeIOS Parse(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			// Created through the parameterless constructor, so receipt starts null and stays null
			// if Load finds no "receipt" key or cannot parse the text.
			ReqCashChargeIOS jsonClass = new ReqCashChargeIOS();
			jsonClass.Load(jsonText);
			return jsonClass;
		}

		public static ReqCashChargeIOS Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqCashChargeIOS jsonClass = new ReqCashChargeIOS();
			jsonClass.Load(json);
			return jsonClass;
		}

		/// <summary>
		/// Load does not call this. To reuse an instance for new text, call Clear first, or a
		/// missing key keeps the old receipt.
		/// </summary>
		public void Clear()
		{			
			receipt = null;
		}
	
		public bool Load(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

			JObject json = null;

			// A parse error is logged and not rethrown. The null json then makes Load(JObject) log
			// its own warning and return false.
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
                Debug.LogWarning("ReqCashChargeIOS.Load : Cannot load JObject(null)!");
				return false;
            }
            // Any property other than "receipt" is ignored, and true is returned even if the key
            // was absent.
            for(JToken token = json.First; token != null; token = token.Next)
            {
                if(token is JProperty == false)
                    continue;

                JProperty kv = token as JProperty;
                string name = kv.Name;
                JToken value = kv.Value;
        
                switch(name)
                {
                    case   "receipt" : receipt       = JsonClassUtil.ToString( value )   ; break;
                }
            }
			return true;
        }
        
        public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// Returns null when ToJObject fails; otherwise returns compact or indented text according
		/// to formatting.
		/// </summary>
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

            try
            {
                json = new JObject();				
				json.Add("receipt", receipt);
            }
            catch
			{
				return null;
			}
            return json;
		}

        /// <summary>
        /// Returns false for null or a different type.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqCashChargeIOS)
                return CopyFrom((ReqCashChargeIOS)value);

            return false;
        }

        public bool CopyFrom(ReqCashChargeIOS value)
        {
			if (value == null)
				return false;

			receipt = value.receipt;
			return true;
        }
    }
}
