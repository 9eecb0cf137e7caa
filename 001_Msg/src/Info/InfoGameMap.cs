/*
 * Keeps InfoGame records in a dictionary keyed by each record's sn and converts them to and from
 * JSON. Load accepts either a JSON array of record objects or an object whose property values are
 * record objects. It hands each element to InfoGame.Parse and stores the result under its sn, so a
 * later element with the same sn replaces an earlier one. CopyFrom merges another map into this
 * one, and Store and ToJArray write the values back out as a JSON array.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoGameMap : SafeDictionary<int, InfoGame>, IJsonClassMap, IJsonClassMap<InfoGame>
    {
        public InfoGameMap()
        {
        }

        public bool Load(string jsonText)
        {
            // Empty text and the literal "null" are refused before parsing. A top-level value that
            // is neither an array nor an object also ends at false, and so does text that fails to
            // parse.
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
            // If an exception is thrown partway through, the records already stored stay in the
            // map even though the method reports false.
            try
            {
                foreach (JToken childToken in jArray)
                {
                    InfoGame infoGame = InfoGame.Parse(childToken as JObject);
                    if (infoGame)
                    {
                        this[infoGame.sn] = infoGame;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // Property names are not used as keys; each record is stored under its own sn.
                var tokens = jObject.Values<JProperty>();
                foreach (JProperty token in tokens)
                {
                    var value = token.Value;
                    var infoGame = InfoGame.Parse(value as JObject);
                    if (infoGame)
                    {
                        this[infoGame.sn] = infoGame;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
		
		public bool CopyFrom(InfoGameMap map)
		{
			if( null == map )
				return false;
			
			foreach( var v in map.Values )
			{
				if( null == v )
					continue;
				// A null lookup means no record has this sn yet. In that case the source instance
				// itself is stored, so both maps then share that object; otherwise the existing
				// record is overwritten field by field.
				var v2 = this[v.sn];
				if( null == v2 )
				{
					this[v.sn] = v;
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
				jArray.Add( v.ToJObject() );
			return jArray;
		}
		
		public override string ToString()
		{
			// For example, a map holding three records gives "InfoGame[3]".
			return string.Format("InfoGame[{0}]", this.Count);
		}

		InfoGame[] IJsonClassMap<InfoGame>.ToValueArray()
		{
			return base.ToValueArray();
		}
	}
}
