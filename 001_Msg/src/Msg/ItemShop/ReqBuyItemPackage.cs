/*
 * Holds three integer-valued fields, one of them typed as Enum.MoneyType, and converts them to and
 * from JSON with Newtonsoft's JObject. Text goes in through Parse or Load(string), which parse it
 * to a JObject and pass it to Load(JObject); Load(JObject) copies matching properties into the
 * fields. ToJObject and Store run the reverse way. The parameterless constructor calls Clear, so a
 * new instance starts at all zeros.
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
    public class ReqBuyItemPackage : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqBuyItemPackage";
		public int issn;
		public Enum.MoneyType imsn;
		public int cnt;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqBuyItemPackage()
		{
			Clear();
		}

		/// <summary>
		/// Assigns every field directly, so it skips Clear without leaving any field unset.
		/// </summary>
		public ReqBuyItemPackage(int issn, Enum.MoneyType imsn, int cnt)
		{
			this.issn = issn;
			this.imsn = imsn;
			this.cnt = cnt;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_issn(ReqBuyItemPackage value) { return (value == null) ? 0 : value.issn; }
		public static Enum.MoneyType Get_imsn(ReqBuyItemPackage value) { return (value == null) ? 0 : value.imsn; }
		public static int Get_cnt(ReqBuyItemPackage value) { return (value == null) ? 0 : value.cnt; }
		/// <summary>
		/// Returns null only for null, empty or the literal text "null". Any other text yields an
		/// instance even when Load fails, so malformed JSON comes back as an all-zero object rather
		/// than null.
		/// </summary>
		public static ReqBuyItemPackage Parse(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			ReqBuyItemPackage jsonClass = new ReqBuyItemPackage();
			jsonClass.Load(jsonText);
			return jsonClass;
		}

		public static ReqBuyItemPackage Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqBuyItemPackage jsonClass = new ReqBuyItemPackage();
			jsonClass.Load(json);
			return jsonClass;
		}

		public void Clear()
		{			
			issn = 0;
			imsn = 0;
			cnt = 0;
		}
	
		public bool Load(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

			JObject json = null;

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
                Debug.LogWarning("ReqBuyItemPackage.Load : Cannot load JObject(null)!");
				return false;
            }
            // Only top-level properties are read, and unrecognised names are skipped. A key that
            // is absent leaves its field unchanged, so a message missing "cnt" keeps its earlier
            // cnt.
            for(JToken token = json.First; token != null; token = token.Next)
            {
                if(token is JProperty == false)
                    continue;

                JProperty kv = token as JProperty;
                string name = kv.Name;
                JToken value = kv.Value;
        
                switch(name)
                {
                    case       "issn" : issn            = JsonClassUtil.ToInteger( value )       ; break;
                    // The cast has no range check, so an integer with no matching MoneyType
                    // member, say 99, is stored as (MoneyType)99.
                    case       "imsn" : imsn            = (Enum.MoneyType)JsonClassUtil.ToInteger( value ); break;
                    case        "cnt" : cnt             = JsonClassUtil.ToInteger( value )       ; break;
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

            try
            {
                json = new JObject();				
				json.Add("issn", issn);
				// Written as its int value, which is what the cast in Load expects to read back.
				json.Add("imsn", (int)imsn);
				json.Add("cnt", cnt);
            }
            catch
			{
				return null;
			}
            return json;
		}

        public bool CopyFrom(System.Object value)
        {
            if (value is ReqBuyItemPackage)
                return CopyFrom((ReqBuyItemPackage)value);

            return false;
        }

        public bool CopyFrom(ReqBuyItemPackage value)
        {
			if (value == null)
				return false;

			issn = value.issn;
			imsn = value.imsn;
			cnt = value.cnt;
			return true;
        }
    }
}
