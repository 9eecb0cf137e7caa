using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

#pragma warning disable 0219
#pragma warning disable 0414

namespace Info
{
    //==================================================================================================
    /// <summary>
    /// Database info class for InfoWeaponEffect.
    /// </summary>
    [Serializable]
    public class InfoWeaponEffect : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Class name
        /// </summary>
        public const string ClassName = "InfoWeaponEffect";

        /// <summary>
        /// 番号
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int sn = 0;

        /// <summary>
        /// キャラクターのレベル
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int charLv = 0;

        /// <summary>
        /// HP
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int effect01 = 0;

        /// <summary>
        /// 攻撃
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int effect02 = 0;

        /// <summary>
        /// 治療
        /// <para>Range : 0 ~ 2147483647</para>
        /// </summary>
        public int effect03 = 0;


        #region Other Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public InfoWeaponEffect()
        {
            // Starts from the all-zero state defined by Clear.
            Clear();
        }

        /// <summary>
        /// Sets all five fields directly without calling Clear; every argument is an int, so an
        /// order mix-up among effect01, effect02 and effect03 still compiles.
        /// </summary>
        public InfoWeaponEffect(int sn, int charLv, int effect01, int effect02, int effect03)
        {
            this.sn = sn;
            this.charLv = charLv;
            this.effect01 = effect01;
            this.effect02 = effect02;
            this.effect03 = effect03;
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
        /// Get attribute value [sn] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[sn] 番号</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[sn] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_sn(InfoWeaponEffect value)
        {
            // A null record reads as 0, the same key a record gets when its JSON lacks "sn".
            return value != null ? value.sn : 0;
        }
        
        /// <summary>
        /// Get attribute value [charLv] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[charLv] キャラクターのレベル</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[charLv] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_charLv(InfoWeaponEffect value)
        {
            // A null record reads as level 0.
            return value != null ? value.charLv : 0;
        }
        
        /// <summary>
        /// Get attribute value [effect01] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[effect01] HP</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[effect01] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_effect01(InfoWeaponEffect value)
        {
            // effect01 is the HP value per its description; a null record contributes 0.
            return value != null ? value.effect01 : 0;
        }
        
        /// <summary>
        /// Get attribute value [effect02] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[effect02] 攻撃</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[effect02] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_effect02(InfoWeaponEffect value)
        {
            // effect02 is the attack value per its description; a null record contributes 0.
            return value != null ? value.effect02 : 0;
        }
        
        /// <summary>
        /// Get attribute value [effect03] on the specified instance.
        /// If the specified instance is null then DEFAULT value is returned.
        /// <para>[effect03] 治療</para>
        /// </summary>
        /// <param name="value">Instance</param>
        /// <returns>[effect03] if the specified instance is not null; DEFAULT otherwise.</returns>
        public static int Get_effect03(InfoWeaponEffect value)
        {
            // effect03 is the healing value per its description; a null record contributes 0.
            return value != null ? value.effect03 : 0;
        }

        //----------------------------------------------------------------------------------------------

        /// <summary>
        /// Parse jsonText and return InfoWeaponEffect.
        /// </summary>
        /// <param name="jsonText">A 'JSON' formatted string</param>
        /// <returns>InfoWeaponEffect or null if parsing fails.</returns>
        public static InfoWeaponEffect Parse(string jsonText)
        {
            // Empty text and the literal "null" return null rather than a default record.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            
            var ret = new InfoWeaponEffect();
            // Load's result is ignored, so malformed text yields a non-null record with every
            // field at 0.
            ret.Load(jsonText);
            return ret;
        }

        /// <summary>
        /// Parse JObject and return InfoWeaponEffect.
        /// </summary>
        /// <param name="json">A 'JSON' JObject</param>
        /// <returns>InfoWeaponEffect or null if parsing fails.</returns>
        public static InfoWeaponEffect Parse(JObject json)
        {
            // A null JObject yields null, so a caller can skip non-object inputs.
            if (json == null)
            {
                return null;
            }
            
            var ret = new InfoWeaponEffect();
            ret.Load(json);
            return ret;
        }
        
        /// <summary>
        /// Clear member variables
        /// </summary>
        public void Clear()
        {
            // Keep in step with the field initialisers and with the Load and ToJObject name lists.
            sn = 0;
            charLv = 0;
            effect01 = 0;
            effect02 = 0;
            effect03 = 0;
        }

        /// <summary>
        /// Get Primary Key value(1)
        /// </summary>
        /// <returns>Primary Key value(1)</returns>
        public int GetPK1()
        {
            // The single key is sn.
            return sn;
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
                // Valid JSON that is not an object also throws here and is handled by the catch.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // Only logged; the null json then makes the next overload log again and return
                // false.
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
            // Fields are not cleared first, so properties missing from the JSON keep their
            // previous values.
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("InfoWeaponEffect.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are read in document order; unknown names are ignored.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                if (!(jt is JProperty))
                {
                    continue;
                }
                var jp = jt as JProperty;
                string name = jp.Name;
                var jv = jp.Value;

                // Names are matched case-sensitively; "charLv" must keep its exact casing.
                switch(name)
                {
                    case "sn" :
                        sn = JsonClassUtil.ToInteger(jv);
                        break;

                    case "charLv" :
                        charLv = JsonClassUtil.ToInteger(jv);
                        break;

                    case "effect01" :
                        effect01 = JsonClassUtil.ToInteger(jv);
                        break;

                    case "effect02" :
                        effect02 = JsonClassUtil.ToInteger(jv);
                        break;

                    case "effect03" :
                        effect03 = JsonClassUtil.ToInteger(jv);
                        break;
                }
            }
            // Returns true even for an object with no matching properties.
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
                json.Add("sn", sn);
                json.Add("charLv", charLv);
                json.Add("effect01", effect01);
                json.Add("effect02", effect02);
                json.Add("effect03", effect03);
            }
            catch
            {
                // A failure while building returns null instead of a partial object.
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
            if (value is InfoWeaponEffect)
            {
                return CopyFrom((InfoWeaponEffect)value);
            }
            return false;
        }

        /// <summary>
        /// Share fields with the specified instance.
        /// </summary>
        /// <param name="value">Instance</param>
        public bool CopyFrom(InfoWeaponEffect value)
        {
            // A null source leaves this record unchanged.
            if (value == null)
            {
                return false;
            }
            
            // sn is copied too, so the key of this record follows the source.
            sn = value.sn;
            charLv = value.charLv;
            effect01 = value.effect01;
            effect02 = value.effect02;
            effect03 = value.effect03;
            return true;
        }

        #endregion Other Methods
    }
}
