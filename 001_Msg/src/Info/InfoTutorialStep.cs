using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

#pragma warning disable 0219
#pragma warning disable 0414

namespace Info
{
    //==================================================================================================
    /// <summary>
    /// Database info class for InfoTutorialStep.
    /// </summary>
    [Serializable]
    public class InfoTutorialStep : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Class name
        /// </summary>
        public const string ClassName = "InfoTutorialStep";

        /// <summary>
        /// ステップNO.
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int step = 0;

        /// <summary>
        /// ステップイベント
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int start_imdsn = 0;

        /// <summary>
        /// 含まれるチュートリアルのスキップ用の報酬
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int reward_cash = 0;


        #region Other Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public InfoTutorialStep()
        {
            // Starts from the all-zero state defined by Clear.
            Clear();
        }

        /// <summary>
        /// Sets all three fields directly without calling Clear; the arguments are positional ints,
        /// so swapped values still compile.
        /// </summary>
        public InfoTutorialStep(int step, int start_imdsn, int reward_cash)
        {
            this.step = step;
            this.start_imdsn = start_imdsn;
            this.reward_cash = reward_cash;
        }
        
        /// <summary>
        /// Get ClassName
        /// </summary>
        /// <returns>Class name</returns>
        public string GetClassName()
        {
            return ClassName;
        }

        //----------------------------------------------------------------------------------------------
        
        /// <summary>
        /// Get attribute value [step] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[step] ステップNO.</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[step] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_step(InfoTutorialStep value)
        {
            // A null record reads as 0, which is also the key given to a record whose JSON lacks
            // "step".
            return value != null ? value.step : 0;
        }
        
        /// <summary>
        /// Get attribute value [start_imdsn] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[start_imdsn] ステップイベント</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[start_imdsn] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_start_imdsn(InfoTutorialStep value)
        {
            return value != null ? value.start_imdsn : 0;
        }
        
        /// <summary>
        /// Get attribute value [reward_cash] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[reward_cash] 含まれるチュートリアルのスキップ用の報酬</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[reward_cash] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_reward_cash(InfoTutorialStep value)
        {
            // A null record reads as 0, so callers cannot tell a missing step apart from a zero
            // reward.
            return value != null ? value.reward_cash : 0;
        }

        //----------------------------------------------------------------------------------------------

        /// <summary>
        /// Parse jsonText and return InfoTutorialStep.
        /// </summary>
        /// <param name="jsonText">A 'JSON' formatted string</param>
        /// <returns>InfoTutorialStep or null if parsing fails.</returns>
        public static InfoTutorialStep Parse(string jsonText)
        {
            // Empty text and the literal "null" mean no record and return null.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            
            var ret = new InfoTutorialStep();
            // Load's result is ignored, so malformed text still yields a non-null record with all
            // three fields at 0.
            ret.Load(jsonText);
            return ret;
        }

        /// <summary>
        /// Parse JObject and return InfoTutorialStep.
        /// </summary>
        /// <param name="json">A 'JSON' JObject</param>
        /// <returns>InfoTutorialStep or null if parsing fails.</returns>
        public static InfoTutorialStep Parse(JObject json)
        {
            // A null JObject yields null, which the map loaders use to skip elements that are not
            // objects.
            if (json == null)
            {
                return null;
            }
            
            var ret = new InfoTutorialStep();
            ret.Load(json);
            return ret;
        }
        
        /// <summary>
        /// Clear member variables
        /// </summary>
        public void Clear()
        {
            // Must list the same fields as the initialisers and the JSON switch; keep all three in
            // step.
            step = 0;
            start_imdsn = 0;
            reward_cash = 0;
        }

        /// <summary>
        /// Get Primary Key value(1)
        /// </summary>
        /// <returns>Primary Key value(1)</returns>
        public int GetPK1()
        {
            // The key of this class is step, not an sn field; InfoTutorialStepMap keys by the same
            // field.
            return step;
        }

        /// <summary>
        /// Load values in JSON
        /// </summary>
        /// <param name="jsonText">JSON format string</param>
        /// <returns>true:success, false:failure</returns>
        public bool Load(string jsonText)
        {
            // Empty or "null" text returns false without logging.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            JObject json = null;
            try
            {
                // Text that is valid JSON but not an object also throws here and is handled by the
                // catch.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // Only logged; json stays null, so the overload below logs a second warning and
                // returns false.
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// Load values from JSON(jo)
        /// </summary>
        /// <param name="json">JSON handler</param>
        /// <returns>true : success, false : failure</returns>
        public bool Load(JObject json)
        {
            // No Clear happens before loading, so missing properties keep the values already in
            // the instance.
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("InfoTutorialStep.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are read in document order; unknown names fall through the switch and are
            // ignored.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                if (!(jt is JProperty))
                {
                    continue;
                }
                var jp = jt as JProperty;
                string name = jp.Name;
                var jv = jp.Value;

                // Names are matched case-sensitively and must equal the field names exactly.
                switch(name)
                {
                    case "step" :
                        step = JsonClassUtil.ToInteger(jv);
                        break;

                    case "start_imdsn" :
                        start_imdsn = JsonClassUtil.ToInteger(jv);
                        break;

                    case "reward_cash" :
                        reward_cash = JsonClassUtil.ToInteger(jv);
                        break;
                }
            }
            // Returns true even when no property matched.
            return true;
        }

		/// <summary>
		/// Store values in JSON format.
		/// </summary>
		/// <returns>JSON format string. Return null if parsing fails.</returns>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Store values in JSON format.
		/// </summary>
		/// <param name="formatting">Formatting.</param>
		/// <returns>JSON format string. Return null if parsing fails.</returns>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
            // A null from ToJObject makes Store return null.
            var json = ToJObject();
            if (json != null)
            {
                ret = json.ToString(formatting);
            }
            return ret;
        }

        /// <summary>
        /// Store values in JObject format.
        /// </summary>
        /// <returns>JObject format string(Store values). Return null if parsing fails.</returns>
        public JObject ToJObject()
        {
            JObject json = null;
		
            try
            {
                json = new JObject();

                // Names must match the Load cases so that a stored record loads back into the same
                // fields.
                json.Add("step", step);
                json.Add("start_imdsn", start_imdsn);
                json.Add("reward_cash", reward_cash);
            }
            catch
            {
                // A failure while building returns null, never a partial object.
                return null;
            }
            
            return json;
        }

        /// <summary>
        /// Share fields with the specified instance.
        /// </summary>
        /// <param name="value">Instance</param>
        public bool CopyFrom(object value)
        {
            // Returns false for null or a different type.
            if (value is InfoTutorialStep)
            {
                return CopyFrom((InfoTutorialStep)value);
            }
            return false;
        }

        /// <summary>
        /// Share fields with the specified instance.
        /// </summary>
        /// <param name="value">Instance</param>
        public bool CopyFrom(InfoTutorialStep value)
        {
            // A null source leaves this record unchanged.
            if (value == null)
            {
                return false;
            }
            
            // Overwrites step as well, so the key of this record can change when copying.
            step = value.step;
            start_imdsn = value.start_imdsn;
            reward_cash = value.reward_cash;
            return true;
        }

        #endregion Other Methods
    }
}
