/*
 * Holds four string fields and converts them to and from JSON through Newtonsoft's JObject. Parse
 * and Load(string) turn text into a JObject and hand it to Load(JObject), which copies each
 * recognised property into its field. ToJObject builds the object back and Store serialises it.
 * Every field, including is_restore, is read and written as a string, and Clear sets all four to
 * null.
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
    public class ReqBuyPSItem : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqBuyPSItem";
		public string product_id;
		public string sdata;
		public string transactionId;
		public string is_restore;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqBuyPSItem()
		{
			Clear();
		}

		public ReqBuyPSItem(string product_id, string sdata, string transactionId, string is_restore)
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

		/// <summary>
		/// Null-safe readers: a null message gives null, the same result as a message whose field
		/// was never set.
		/// </summary>
		public static string Get_product_id(ReqBuyPSItem value) { return (value == null) ? null : value.product_id; }
		public static string Get_sdata(ReqBuyPSItem value) { return (value == null) ? null : value.sdata; }
		public static string Get_transactionId(ReqBuyPSItem value) { return (value == null) ? null : value.transactionId; }
		public static string Get_is_restore(ReqBuyPSItem value) { return (value == null) ? null : value.is_restore; }
		public static ReqBuyPSItem Parse(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			ReqBuyPSItem jsonClass = new ReqBuyPSItem();
			// The result of Load is ignored, so a non-null input always yields an instance, with
			// null fields if the text could not be parsed.
			jsonClass.Load(jsonText);
			return jsonClass;
		}

		public static ReqBuyPSItem Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqBuyPSItem jsonClass = new ReqBuyPSItem();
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

			// A parse failure, from bad syntax or from valid JSON that is not an object such as an
			// array, is logged and leaves json null. The call below then logs again and returns
			// false.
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
                Debug.LogWarning("ReqBuyPSItem.Load : Cannot load JObject(null)!");
				return false;
            }
            // Returns true after the loop even if no key matched. Fields whose keys are missing
            // keep their current values instead of being cleared.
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

		/// <summary>
		/// Formatting.None gives compact single-line text, and the result is null when ToJObject
		/// fails.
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

            // Any exception discards the partly built object and returns null rather than a
            // JObject missing some keys.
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

        public bool CopyFrom(System.Object value)
        {
            if (value is ReqBuyPSItem)
                return CopyFrom((ReqBuyPSItem)value);

            return false;
        }

        public bool CopyFrom(ReqBuyPSItem value)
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
