/*
 * Holds UserCardEncyclopedia records keyed by infoCardSN, filled from JSON and written back as a
 * JSON array. Load(string) parses the text and hands a top-level array or object to the matching
 * overload, which builds each record with UserCardEncyclopedia.Parse and stores it under its
 * infoCardSN, so a later record with the same key replaces an earlier one. CopyFrom merges another
 * map into this one, and Store writes the result of ToJArray as text.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	public class UserCardEncyclopediaMap : SafeDictionary<int, UserCardEncyclopedia>, IJsonClassMap, IJsonClassMap<UserCardEncyclopedia>
    {

        /// <summary>
        /// 생성자
        /// </summary>
        public UserCardEncyclopediaMap():base()
        {
        }


        /// <summary>
        /// Json 문서로 부터 내부변수를 Load 합니다.
        /// </summary>
		public bool Load(string jsonText)
		{
		    if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			try
			{
				// JToken.Parse accepts either top-level shape; any other token kind, or a parse
				// exception, ends in false.
				var token = JToken.Parse(jsonText);
				if (token is JArray)
					return this.Load(token as JArray);
				if (token is JObject)
					return this.Load(token as JObject);
			}
			catch
			{
			}
			return false;
		}

		
        /// <summary>
        /// JArray 문서로 부터 내부변수를 Load 합니다.
        /// </summary>
		public bool Load(JArray jArray)
		{
			// An exception partway through leaves the records already added in the map and returns
			// false.
			try
			{
				foreach (JToken value in jArray)
				{
					var data = UserCardEncyclopedia.Parse(value as JObject);
					if (data)
	                    this[data.infoCardSN] = data;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		
        /// <summary>
        /// JObject 문서로 부터 내부변수를 Load 합니다.
        /// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				// Property names are not used; each record's key comes from its own infoCardSN
				// field.
				foreach (JProperty p in jObject.Values<JProperty>())
				{
					var value = p.Value;
					var data = UserCardEncyclopedia.Parse(value as JObject);
					if (data)
						this[data.infoCardSN] = data;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		
        /// <summary>
        /// 맵형 인스턴스의 내부변수를 복사합니다.
        /// </summary>
		public bool CopyFrom(UserCardEncyclopediaMap map)
		{
			if (map == null)
				return false;
            var myDataSet = this;
			foreach (var value in map.Values)
			{
				if (value == null)
					continue;

                // When the lookup yields null, the source map's own instance is stored, so both
                // maps share that object; otherwise the existing record is updated in place
                // through CopyFrom.
                var myData = myDataSet[value.infoCardSN];
                if (myData == null)
                {
                    myDataSet[value.infoCardSN] = value;
                    continue;
                }

                myData.CopyFrom(value);
            }
			return true;
		}
		
		
        /// <summary>
        /// Json 문서 변환합니다.
        /// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}


        /// <summary>
        /// Json 문서 변환합니다.
        /// </summary>
		public string Store(Formatting formatting)
		{
		    string jsonText = null;
			var jArray = this.ToJArray();
			if ( jArray != null )
			    jsonText = jArray.ToString(formatting);
			return jsonText;
		}


        /// <summary>
        /// JArray 문서 변환합니다.
        /// </summary>
		public JArray ToJArray()
        {
            var jArray = new JArray();
            // Each element is the record's JSON object (ToJObject).
            foreach (var data in this.ToValueArray())
                jArray.Add(data.ToJObject());
            return jArray;
        }


        public override string ToString()
        {
            return string.Format("UserCardEncyclopedia[{0}]", this.Count);
        }


        UserCardEncyclopedia[] IJsonClassMap<UserCardEncyclopedia>.ToValueArray()
        {
            return this.ToValueArray();
        }

    }
}
