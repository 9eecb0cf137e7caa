using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	/// <summary>
	/// Battle scripts keyed by groupNum. A later record with the same groupNum replaces the earlier
	/// one.
	/// </summary>
	public class UserBattleScriptMap : SafeDictionary<int, UserBattleScript>, IJsonClassMap, IJsonClassMap<UserBattleScript>
    {

        /// <summary>
        /// 생성자
        /// </summary>
        public UserBattleScriptMap():base()
        {
        }


        /// <summary>
        /// Json 문서로 부터 내부변수를 Load 합니다.
        /// </summary>
		public bool Load(string jsonText)
		{
		    // The literal "null" and empty text return false. The top-level token may be an array
		    // of records or an object whose property values are records.
		    if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			try
			{
				var token = JToken.Parse(jsonText);
				if (token is JArray)
					return this.Load(token as JArray);
				// Any other top-level token, such as a bare value, falls through to false.
				if (token is JObject)
					return this.Load(token as JObject);
			}
			catch
			{
			}
			// A parse error is swallowed here with no log, and the method returns false.
			return false;
		}

		
        /// <summary>
        /// JArray 문서로 부터 내부변수를 Load 합니다.
        /// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				// Entries already in the map are not removed first, so loading merges into the
				// current contents.
				foreach (JToken value in jArray)
				{
					// Elements that are not JSON objects become null here and are skipped.
					var data = UserBattleScript.Parse(value as JObject);
					if (data)
	                    this[data.groupNum] = data;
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
				// Property names are ignored. The key comes from each record's groupNum field.
				foreach (JProperty p in jObject.Values<JProperty>())
				{
					var value = p.Value;
					var data = UserBattleScript.Parse(value as JObject);
					if (data)
						this[data.groupNum] = data;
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
		public bool CopyFrom(UserBattleScriptMap map)
		{
			if (map == null)
				return false;
            var myDataSet = this;
			// Keys missing here are added by reference to the source record, so both maps then
			// share that object. Existing entries are updated in place with CopyFrom.
			foreach (var value in map.Values)
			{
				if (value == null)
					continue;

                var myData = myDataSet[value.groupNum];
                if (myData == null)
                {
                    myDataSet[value.groupNum] = value;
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
            // Each element added is the record's ToJObject(), a nested JSON object.
            foreach (var data in this.ToValueArray())
                jArray.Add(data.ToJObject());
            return jArray;
        }


        public override string ToString()
        {
            return string.Format("UserBattleScript[{0}]", this.Count);
        }


        /// <summary>
        /// Explicit interface implementation that exposes the base ToValueArray through
        /// IJsonClassMap&lt;UserBattleScript&gt;.
        /// </summary>
        UserBattleScript[] IJsonClassMap<UserBattleScript>.ToValueArray()
        {
            return this.ToValueArray();
        }

    }
}
