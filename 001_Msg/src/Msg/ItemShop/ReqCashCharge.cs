/*
 * Carries a product_id, sdata, transactionId and is_restore, all strings, and maps them to and
 * from a Newtonsoft JObject under keys with the same names. Incoming text flows from Parse to
 * Load(string) to Load(JObject), which fills the fields property by property. Outgoing data flows
 * from ToJObject to Store. The field set and key names match ReqBuyPSItem's, so the two produce
 * JSON of the same shape and differ only in the class name they report.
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
    public class ReqCashCharge : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqCashCharge";
		public string product_id;
		public string sdata;
		public string transactionId;
		public string is_restore;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqCashCharge()
		{
			Clear();
		}

		/// <summary>
		/// Sets all four fields itself, so it does not call Clear.
		/// </summary>
		public ReqCashCharge(string product_id, string sdata, string transactionId, string is_restore)
		{
			this.product_id = product_id;
			this.sdata = sdata;
			this.transactionId = transactionId;
			this.is_restore = is_restore;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static string Get_product_id(ReqCashCharge value) { return (value == null) ? null : value.product_id; }
		public static string Get_sdata(ReqCashCharge value) { return (value == null) ? null : value.sdata; }
		public static string Get_transactionId(ReqCashCharge value) { return (value == null) ? null : value.transactionId; }
		public static string Get_is_restore(ReqCashCharge value) { return (value == null) ? null : value.is_restore; }
		public static ReqCashCharge Parse(string jsonText)
		{
            // Empty text and the literal "null" are both treated as no message and give null.
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			ReqCashCharge jsonClass = new ReqCashCharge();
			jsonClass.Load(jsonText);
			return jsonClass;
		}

		public static ReqCashCharge Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqCashCharge jsonClass = new ReqCashCharge();
			jsonClass.Load(json);
			return jsonClass;
		}

		public void Clear()
		{			
			product_id = null;
			sdata = null;
			transactionId = null;
			is_restore = null;
		}
	
		public bool Load(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

			JObject json = null;

			// The exception is swallowed after logging. json stays null, and the null branch of
			// Load(JObject) decides the false return.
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
                Debug.LogWarning("ReqCashCharge.Load : Cannot load JObject(null)!");
				return false;
            }
            // Keys are matched case-sensitively by the switch. For example, "Product_id" would be
            // ignored and product_id would keep its previous value.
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
                    case      "sdata" : sdata         = JsonClassUtil.ToString( value )   ; break;
                    case "transactionId" : transactionId = JsonClassUtil.ToString( value )   ; break;
                    case "is_restore" : is_restore = JsonClassUtil.ToString( value )   ; break;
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

            // On any exception null is returned, which makes Store return null text too.
            try
            {
                json = new JObject();				
				json.Add("product_id", product_id);
				json.Add("sdata", sdata);
				json.Add("transactionId", transactionId);
				json.Add("is_restore", is_restore);
            }
            catch
			{
				return null;
			}
            return json;
		}

        /// <summary>
        /// Accepts only a ReqCashCharge. Null or any other type returns false and leaves this
        /// instance as it was.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqCashCharge)
                return CopyFrom((ReqCashCharge)value);

            return false;
        }

        /// <summary>
        /// Copies references to the source strings. Since strings are immutable, later
        /// reassignments of the source's fields do not affect this instance.
        /// </summary>
        public bool CopyFrom(ReqCashCharge value)
        {
			if (value == null)
				return false;

			product_id = value.product_id;
			sdata = value.sdata;
			transactionId = value.transactionId;
			is_restore = value.is_restore;
			return true;
        }
    }
}
