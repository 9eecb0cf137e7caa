/*
 * Defines a record holding one device string, with JSON load and store, and a map of such records
 * keyed by that same string. Parse creates a cleared record and fills it through Load, which reads
 * only the device property. The map's Load overloads pass each element of an array or object
 * through Parse and store it under its device. CopyFrom merges another map in, and Store writes
 * every record out as a JSON array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Info
{
    [Serializable]
    public class InfoDynamicFontFix : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "InfoDynamicFontFix";
        /// <summary>
        /// The only data field. GetPK1 also returns it, and the map uses it as the key.
        /// </summary>
        public string device;

        // constructors
        public InfoDynamicFontFix()
        {
            this.Clear();
        }

        /// <summary>
        /// Sets device directly without calling Clear, which leaves the same state because device
        /// is the only field.
        /// </summary>
        public InfoDynamicFontFix(string device)
        {
            this.device = device;

        }
        // IJSonClass
        public string GetClassName()
        {
            return ClassName;
        }

        // shared
        public static string Get_device(InfoDynamicFontFix value)
        {
            return value != null ? value.device : null;
        }

        public string GetSource_device()
        {
            string source = this.GetClassName() + ".device";
            // The key is the device string itself, so device abc gives
            // InfoDynamicFontFix.device.device=abc. Calling ToString on GetPK1 needs device to be
            // non-null.
            source += ".device=" + this.GetPK1().ToString();
            return source;
        }

        // create
        public static InfoDynamicFontFix Parse(string jsonText)
        {
            if (System.String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            InfoDynamicFontFix data = new InfoDynamicFontFix();
            // Load's result is discarded, so invalid JSON still returns a record, with device
            // null.
            data.Load(jsonText);
            return data;
        }

        public static InfoDynamicFontFix Parse(JObject json)
        {
            if (json == null)
                return null;

            InfoDynamicFontFix data = new InfoDynamicFontFix();
            data.Load(json);
            return data;
        }

        // IJsonClass
        public void Clear()
        {
            this.device = null;
        }

        // IJsonClass
        public string GetPK1()
        {
            return this.device;
        }

        // IJsonClass
        public bool Load(string jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // A parse error is only logged and json stays null, so the next call logs a second
                // warning and returns false.
                Debug.LogWarning(e.ToString());
            }
            return this.Load(json);
        }

        // IJsonClass
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoDynamicFontFix.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (jToken is JProperty)
                {
                    JProperty jProperty = jToken as JProperty;
                    string jsonKey = jProperty.Name;
                    JToken jValue = jProperty.Value;

                    // Properties other than device are skipped. Without a device property, the
                    // field keeps its earlier value.
                    switch (jsonKey)
                    {
                        case "device":
                            this.device = JsonClassUtil.ToString(jValue);
                            break;
                    }
                }
            }
            return true;
        }

        // IJsonClass
        public string Store()
        {
            return this.Store(Formatting.None);
        }

        // IJsonClass
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject jsonRoot = this.ToJObject();
            if (jsonRoot != null)
                jsonText = jsonRoot.ToString(formatting);
            return jsonText;
        }

        // IJsonClass
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("device", this.device);
            }
            catch
            {
                return null;
            }
            return json;
        }

        // IJsonClass
        public bool CopyFrom(object value)
        {
            if (value is InfoDynamicFontFix)
                return this.CopyFrom((InfoDynamicFontFix)value);
            return false;
        }

        // IJsonClass
        public bool CopyFrom(InfoDynamicFontFix value)
        {
            if (value == null)
                return false;

            this.device = value.device;
            return true;
        }
    }

    public class InfoDynamicFontFixMap : SafeDictionary<string, InfoDynamicFontFix>, IJsonClassMap, IJsonClassMap<InfoDynamicFontFix>
    {
        public InfoDynamicFontFixMap() : base() { }

        // IJsonClassMap
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try
            {
                JToken jToken = JToken.Parse(jsonText);
                if (jToken is JArray)
                    return Load(jToken as JArray);
                else if (jToken is JObject)
                    return Load(jToken as JObject);
            }
            catch { }

            return false;
        }

        // IJsonClassMap
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    InfoDynamicFontFix value = InfoDynamicFontFix.Parse(jToken as JObject);
                    // Non-object elements give null from Parse. Only records that pass the bool
                    // check are stored, under their device string, and a later record with the
                    // same device replaces an earlier one.
                    if (value)
                        this[value.device] = value;
                }
            }
            catch
            {
                // Records stored before the exception remain in the map even though false is
                // returned.
                return false;
            }

            return true;
        }

        // IJsonClassMap
        public bool Load(JObject jObject)
        {
            try
            {
                // Outer property names are not read, and the key comes from each record's device.
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;

                    InfoDynamicFontFix value = InfoDynamicFontFix.Parse(jToken as JObject);
                    if (value)
                        this[value.device] = value;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        // IJsonClassMap
        public bool CopyFrom(InfoDynamicFontFixMap map)
        {
            if (map == null)
                return false;

            foreach (InfoDynamicFontFix value in map.Values)
            {
                if (value == null)
                    continue;
                // A null lookup is treated as no entry, and the source's instance is then stored
                // and shared with the other map. Otherwise the existing record has its device
                // copied over, which for entries stored by Load sets the same string again.
                InfoDynamicFontFix origin = this[value.device];
                if (origin == null)
                    this[value.device] = value;
                else
                    origin.CopyFrom(value);
            }

            return true;
        }

        // IJsonClassMap
        public string Store()
        {
            return this.Store(Formatting.None);
        }

        // IJsonClassMap
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = this.ToJArray();
            if (jArray != null)
                jsonText = jArray.ToString(formatting);
            return jsonText;
        }

        // IJsonClassMap
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            // Using extension method instead of base index operator.
            foreach (InfoDynamicFontFix item in this.ToValueArray())
                jArray.Add(item.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            // With two entries the result is InfoDynamicFontFix[2].
            return string.Format("InfoDynamicFontFix[{0}]", Count);
        }

        // IJsonClassMap<InfoDynamicFontFix>
        InfoDynamicFontFix[] IJsonClassMap<InfoDynamicFontFix>.ToValueArray()
        {
            // Binds to the ToValueArray extension method, because the explicit member itself is
            // not reachable through this.
            return this.ToValueArray();
        }
    }
}
