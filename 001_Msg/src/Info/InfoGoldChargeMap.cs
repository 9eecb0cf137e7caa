/*
 * Keeps InfoGoldCharge records in a dictionary keyed by igcsn and loads them from a JSON array of
 * objects or from the property values of a JSON object. A later record with the same igcsn
 * replaces an earlier one. CopyFrom merges another map into this one, and Store writes the values
 * back out as a JSON array.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoGoldChargeMap : SafeDictionary<int, InfoGoldCharge>, IJsonClassMap, IJsonClassMap<InfoGoldCharge>
    {
        public InfoGoldChargeMap()
        {
        }

        public bool Load(string jsonText)
        {
            // Empty text, the literal "null", unparsable text and any top-level value other than
            // an array or object all end at false.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            try
            {
                var jToken = JToken.Parse(jsonText);
                if (jToken is JArray)
                    return Load(jToken as JArray);
                if (jToken is JObject)
                    return Load(jToken as JObject);
            }
            catch
            {
            }
            return false;
        }

        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken childToken in jArray)
                {
                    // An element that is not a JSON object becomes null through the cast, and
                    // InfoGoldCharge.Parse returns null for it.
                    InfoGoldCharge infoGoldCharge = InfoGoldCharge.Parse(childToken as JObject);
                    if (infoGoldCharge)
                    {
                        this[infoGoldCharge.igcsn] = infoGoldCharge;
                    }
                }
            }
            catch
            {
                // Records stored before the exception stay in the map.
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // Records are keyed by their own igcsn, not by the property name that holds them.
                var tokens = jObject.Values<JProperty>();
                foreach (JProperty token in tokens)
                {
                    var value = token.Value;
                    var infoGoldCharge = InfoGoldCharge.Parse(value as JObject);
                    if (infoGoldCharge)
                    {
                        this[infoGoldCharge.igcsn] = infoGoldCharge;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
		
		public bool CopyFrom(InfoGoldChargeMap map)
		{
			if( null == map )
				return false;
			
			foreach( var v in map.Values )
			{
				if( null == v )
					continue;
				// If no record has this key yet, the source instance itself is stored and shared
				// with the other map. Otherwise the existing record takes the source's field
				// values through InfoGoldCharge.CopyFrom.
				var v2 = this[v.igcsn];
				if( null == v2 )
				{
					this[v.igcsn] = v;
				}
				else
				{
					v2.CopyFrom(v);
				}
			}
			return true;
		}
		
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store( Formatting formatting )
		{
			string jsonText = null;
			JArray jArray = this.ToJArray();
			if( null != jArray )
				jsonText = jArray.ToString( formatting );
			return jsonText;
		}

		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach( var v in this.ToValueArray() )
				jArray.Add( v.Store() );
			return jArray;
		}
		
		public override string ToString()
		{
			// For example, four records give "InfoGoldCharge[4]".
			return string.Format("InfoGoldCharge[{0}]", this.Count);
		}

		InfoGoldCharge[] IJsonClassMap<InfoGoldCharge>.ToValueArray()
		{
			return base.ToValueArray();
		}
	}
}
