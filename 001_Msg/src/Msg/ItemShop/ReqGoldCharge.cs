/*
 * Holds one integer, igcsn, and converts it to and from JSON through Newtonsoft's JObject under
 * the key "igcsn". Text goes through Parse or Load(string) to Load(JObject), which reads the
 * property. ToJObject and Store write it back as a JSON number.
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
    public class ReqGoldCharge : NullCheck, IJsonClass
	{		
		public const string ClassName = "ReqGoldCharge";
		public int igcsn;
		
		static Dictionary<string, int> m_FieldTable = null;
				
		public ReqGoldCharge()
		{
			Clear();
		}

		public ReqGoldCharge(int igcsn)
		{
			this.igcsn = igcsn;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// A null message gives 0, the same as a stored igcsn of 0.
		/// </summary>
		public static int Get_igcsn(ReqGoldCharge value) { return (value == null) ? 0 : value.igcsn; }
		public static ReqGoldCharge Parse(string jsonText)
		{
            // Empty text and the literal "null" mean no message and give null; other text always
            // gives an instance.
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

			ReqGoldCharge jsonClass = new ReqGoldCharge();
			jsonClass.Load(jsonText);
			return jsonClass;
		}

		public static ReqGoldCharge Parse(JObject json)
		{
			if(json == null)
				return null;

			ReqGoldCharge jsonClass = new ReqGoldCharge();
			jsonClass.Load(json);
			return jsonClass;
		}

		public void Clear()
		{			
			igcsn = 0;
		}
	
		public bool Load(string jsonText)
		{
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

			JObject json = null;

			try 
			{
				// Throws for malformed text or a non-object root. The catch logs it and leaves
				// json null for the check in Load(JObject).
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
                Debug.LogWarning("ReqGoldCharge.Load : Cannot load JObject(null)!");
				return false;
            }
            // Only "igcsn" is read. Other keys are skipped, a missing key keeps the current value,
            // and true is returned regardless.
            for(JToken token = json.First; token != null; token = token.Next)
            {
                if(token is JProperty == false)
                    continue;

                JProperty kv = token as JProperty;
                string name = kv.Name;
                JToken value = kv.Value;
        
                switch(name)
                {
                    case     "igcsn" : igcsn         = JsonClassUtil.ToInteger( value )       ; break;
                }
            }
			return true;
        }
        
        public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// Null comes back when ToJObject fails, so callers should expect null as well as text.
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
				json.Add("igcsn", igcsn);
            }
            catch
			{
				return null;
			}
            return json;
		}

        public bool CopyFrom(System.Object value)
        {
            if (value is ReqGoldCharge)
                return CopyFrom((ReqGoldCharge)value);

            return false;
        }

        /// <summary>
        /// Returns false and leaves igcsn unchanged when value is null.
        /// </summary>
        public bool CopyFrom(ReqGoldCharge value)
        {
			if (value == null)
				return false;

			igcsn = value.igcsn;
			return true;
        }
    }
}
