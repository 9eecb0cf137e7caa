using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	/// <summary>
	/// Medal exchange entries keyed by imssn. A repeated imssn keeps only the last record loaded.
	/// </summary>
	public class UserChangeMedalMap : SafeDictionary<int, UserChangeMedal>, IJsonClassMap, IJsonClassMap<UserChangeMedal>
    {

        /// <summary>
        /// 생성자
        /// </summary>
        public UserChangeMedalMap():base()
        {
        }


        /// <summary>
        /// Json 문서로 부터 내부변수를 Load 합니다.
        /// </summary>
		public bool Load(string jsonText)
		{
		    // Empty text and "null" return false. The top level may be an array or an object of
		    // records.
		    if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			try
			{
				var token = JToken.Parse(jsonText);
				if (token is JArray)
					return this.Load(token as JArray);
				// Any other top-level token falls through to false.
				if (token is JObject)
					return this.Load(token as JObject);
			}
			catch
			{
			}
			// Parse exceptions are swallowed silently and give false.
			return false;
		}

		
        /// <summary>
        /// JArray 문서로 부터 내부변수를 Load 합니다.
        /// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				// Merges into the current entries rather than replacing them.
				foreach (JToken value in jArray)
				{
					// Elements that are not JSON objects become null and are skipped.
					var data = UserChangeMedal.Parse(value as JObject);
					if (data)
	                    this[data.imssn] = data;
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
				// Keys come from each record's imssn, not from the property names.
				foreach (JProperty p in jObject.Values<JProperty>())
				{
					var value = p.Value;
					var data = UserChangeMedal.Parse(value as JObject);
					if (data)
						this[data.imssn] = data;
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
		public bool CopyFrom(UserChangeMedalMap map)
		{
			if (map == null)
				return false;
            var myDataSet = this;
			// Missing keys receive the source record by reference, so both maps share it. Existing
			// ones copy imssn and cnt in place.
			foreach (var value in map.Values)
			{
				if (value == null)
					continue;

                var myData = myDataSet[value.imssn];
                if (myData == null)
                {
                    myDataSet[value.imssn] = value;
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
            // Each element is a record serialized to a JSON object.
            foreach (var data in this.ToValueArray())
                jArray.Add(data.ToJObject());
            return jArray;
        }


        public override string ToString()
        {
            return string.Format("UserChangeMedal[{0}]", this.Count);
        }


        /// <summary>
        /// Explicit interface implementation that forwards to the base ToValueArray.
        /// </summary>
        UserChangeMedal[] IJsonClassMap<UserChangeMedal>.ToValueArray()
        {
            return this.ToValueArray();
        }

    }
}
