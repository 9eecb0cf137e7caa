using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data.Arena
{
    /// <summary>
    /// One arena party: a user and four hero slots, each slot holding a uhsn, an ihsn and a level.
    /// Maps key it by usn, so a user has at most one party per map.
    /// </summary>
    [Serializable]
    public class ArenaParty : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public  const String ClassName = "ArenaParty";

        #region Field
        /// <summary>유저 시리얼 넘버</summary>
		public int usn;

        /// <summary>유저 히어로 시리얼 넘버1</summary>
		public int uhsn1 = 0;

        /// <summary>히어로 인덱스 시리얼 넘버1</summary>
		public int ihsn1 = 0;

        /// <summary>유저 히어로 레벨1</summary>
		public int uhsn_lv1 = 0;

        /// <summary>유저 히어로 시리얼 넘버2</summary>
		public int uhsn2 = 0;

        /// <summary>히어로 인덱스 시리얼 넘버2</summary>
		public int ihsn2 = 0;

        /// <summary>유저 히어로 레벨2</summary>
		public int uhsn_lv2 = 0;

        /// <summary>유저 히어로 시리얼 넘버3</summary>
		public int uhsn3 = 0;

        /// <summary>히어로 인덱스 시리얼 넘버3</summary>
		public int ihsn3 = 0;

        /// <summary>유저 히어로 레벨3</summary>
		public int uhsn_lv3 = 0;

        /// <summary>유저 히어로 시리얼 넘버4</summary>
		public int uhsn4 = 0;

        /// <summary>히어로 인덱스 시리얼 넘버4</summary>
		public int ihsn4 = 0;

        /// <summary>유저 히어로 레벨4</summary>
		public int uhsn_lv4 = 0;

        #endregion  // Field


        #region 클래스 생성자
        /// <summary>
        /// Clear sets every slot to 0, so an unfilled slot reads as all zeros.
        /// </summary>
        public ArenaParty() { Clear(); }
        /// <summary>
        /// The arguments are taken in field order, usn first and then three values per slot.
        /// Swapping two int arguments still compiles but fills the wrong slot.
        /// </summary>
        public ArenaParty(int usn, int uhsn1, int ihsn1, int uhsn_lv1, int uhsn2, int ihsn2, int uhsn_lv2, int uhsn3, int ihsn3, int uhsn_lv3, int uhsn4, int ihsn4, int uhsn_lv4)
        {
            this.usn = usn;
            this.uhsn1 = uhsn1;
            this.ihsn1 = ihsn1;
            this.uhsn_lv1 = uhsn_lv1;
            this.uhsn2 = uhsn2;
            this.ihsn2 = ihsn2;
            this.uhsn_lv2 = uhsn_lv2;
            this.uhsn3 = uhsn3;
            this.ihsn3 = ihsn3;
            this.uhsn_lv3 = uhsn_lv3;
            this.uhsn4 = uhsn4;
            this.ihsn4 = ihsn4;
            this.uhsn_lv4 = uhsn_lv4;

        }
        #endregion  // 클래스 생성자


        #region public static access func
        public String GetClassName()
        {
            return ClassName;
        }

        /// <summary>유저 시리얼 넘버</summary>
		public static int Get_usn(ArenaParty value) { return value != null ? value.usn : 0; }

        /// <summary>유저 히어로 시리얼 넘버1</summary>
		public static int Get_uhsn1(ArenaParty value) { return value != null ? value.uhsn1 : 0; }

        /// <summary>히어로 인덱스 시리얼 넘버1</summary>
		public static int Get_ihsn1(ArenaParty value) { return value != null ? value.ihsn1 : 0; }

        /// <summary>유저 히어로 레벨1</summary>
		public static int Get_uhsn_lv1(ArenaParty value) { return value != null ? value.uhsn_lv1 : 0; }

        /// <summary>유저 히어로 시리얼 넘버2</summary>
		public static int Get_uhsn2(ArenaParty value) { return value != null ? value.uhsn2 : 0; }

        /// <summary>히어로 인덱스 시리얼 넘버2</summary>
		public static int Get_ihsn2(ArenaParty value) { return value != null ? value.ihsn2 : 0; }

        /// <summary>유저 히어로 레벨2</summary>
		public static int Get_uhsn_lv2(ArenaParty value) { return value != null ? value.uhsn_lv2 : 0; }

        /// <summary>유저 히어로 시리얼 넘버3</summary>
		public static int Get_uhsn3(ArenaParty value) { return value != null ? value.uhsn3 : 0; }

        /// <summary>히어로 인덱스 시리얼 넘버3</summary>
		public static int Get_ihsn3(ArenaParty value) { return value != null ? value.ihsn3 : 0; }

        /// <summary>유저 히어로 레벨3</summary>
		public static int Get_uhsn_lv3(ArenaParty value) { return value != null ? value.uhsn_lv3 : 0; }

        /// <summary>유저 히어로 시리얼 넘버4</summary>
		public static int Get_uhsn4(ArenaParty value) { return value != null ? value.uhsn4 : 0; }

        /// <summary>히어로 인덱스 시리얼 넘버4</summary>
		public static int Get_ihsn4(ArenaParty value) { return value != null ? value.ihsn4 : 0; }

        /// <summary>유저 히어로 레벨4</summary>
		public static int Get_uhsn_lv4(ArenaParty value) { return value != null ? value.uhsn_lv4 : 0; }


        #endregion  // public static access func


        #region public static func
        #region public static ArenaParty Parse(...)
        /// <summary>
        /// Returns null for empty text or the literal "null". Otherwise it always returns an
        /// instance, even when the text fails to parse, and then every field is 0.
        /// </summary>
        public static ArenaParty Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            { return null; }

            ArenaParty value = new ArenaParty();
            value.Load(jsonText);
            return value;
        }
        /// <summary>
        /// Returns null only for a null JObject. Unknown or missing keys still give an instance,
        /// with the missing fields left at 0.
        /// </summary>
        public static ArenaParty Parse(JObject json)
        {
            if (json == null)
            { return null; }

            ArenaParty value = new ArenaParty();
            value.Load(json);
            return value;
        }
        #endregion  // public static ArenaParty Parse
        #endregion  // public static func

        #region public func
        public void Clear()
        {
            // Clear : 유저 시리얼 넘버
			usn = 0;

            // Clear : 유저 히어로 시리얼 넘버1
			uhsn1 = 0;

            // Clear : 히어로 인덱스 시리얼 넘버1
			ihsn1 = 0;

            // Clear : 유저 히어로 레벨1
			uhsn_lv1 = 0;

            // Clear : 유저 히어로 시리얼 넘버2
			uhsn2 = 0;

            // Clear : 히어로 인덱스 시리얼 넘버2
			ihsn2 = 0;

            // Clear : 유저 히어로 레벨2
			uhsn_lv2 = 0;

            // Clear : 유저 히어로 시리얼 넘버3
			uhsn3 = 0;

            // Clear : 히어로 인덱스 시리얼 넘버3
			ihsn3 = 0;

            // Clear : 유저 히어로 레벨3
			uhsn_lv3 = 0;

            // Clear : 유저 히어로 시리얼 넘버4
			uhsn4 = 0;

            // Clear : 히어로 인덱스 시리얼 넘버4
			ihsn4 = 0;

            // Clear : 유저 히어로 레벨4
			uhsn_lv4 = 0;


        }

        /// <summary>
        /// The primary key is usn, the same key ArenaPartyMap uses. Changing it here without
        /// changing the map would make the two disagree.
        /// </summary>
        public int GetPK1()
        {
            return usn;
        }
        #endregion  // public func


        #region Json Interface
        /// <summary>
        /// A parse failure is only logged. The null JObject then goes to Load(JObject), which logs
        /// again and returns false, so bad text produces two warnings and leaves the fields
        /// unchanged.
        /// </summary>
        public bool Load(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
            { return false; }

            JObject json = null;
            try
            { json = JObject.Parse(jsonText); }
            catch (Exception e)
            { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// This merges the JSON into the current values and does not clear them first. Keys absent
        /// from the JSON keep their old values, and unknown keys are ignored.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ArenaParty.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are walked in document order. If a key appears twice, the later value
            // wins.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string key = jProp.Name;
                    JToken value = jProp.Value;

                    switch (key)
                    {
                        case "usn": // 유저 시리얼 넘버
							usn = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn1": // 유저 히어로 시리얼 넘버1
							uhsn1 = JsonClassUtil.ToInteger(value); break;
                        
                        case "ihsn1": // 히어로 인덱스 시리얼 넘버1
							ihsn1 = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn_lv1": // 유저 히어로 레벨1
							uhsn_lv1 = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn2": // 유저 히어로 시리얼 넘버2
							uhsn2 = JsonClassUtil.ToInteger(value); break;
                        
                        case "ihsn2": // 히어로 인덱스 시리얼 넘버2
							ihsn2 = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn_lv2": // 유저 히어로 레벨2
							uhsn_lv2 = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn3": // 유저 히어로 시리얼 넘버3
							uhsn3 = JsonClassUtil.ToInteger(value); break;
                        
                        case "ihsn3": // 히어로 인덱스 시리얼 넘버3
							ihsn3 = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn_lv3": // 유저 히어로 레벨3
							uhsn_lv3 = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn4": // 유저 히어로 시리얼 넘버4
							uhsn4 = JsonClassUtil.ToInteger(value); break;
                        
                        case "ihsn4": // 히어로 인덱스 시리얼 넘버4
							ihsn4 = JsonClassUtil.ToInteger(value); break;
                        
                        case "uhsn_lv4": // 유저 히어로 레벨4
							uhsn_lv4 = JsonClassUtil.ToInteger(value); break;
                        
                    }
                }
            }
            return true;
        }

        public String Store()
        {
            return Store(Formatting.None);
        }
        public String Store(Formatting formatting)
        {
            String json = null;
            JObject jObject = ToJObject();
            if (jObject != null)
            {
                json = jObject.ToString(formatting);
            }
            return json;
        }
        /// <summary>
        /// Returns null if building the object throws. Store then returns null too, rather than an
        /// empty string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                // These key names must match the case labels in Load, or a stored party will not
                // load back into the same fields.
                json.Add("usn", usn);
                json.Add("uhsn1", uhsn1);
                json.Add("ihsn1", ihsn1);
                json.Add("uhsn_lv1", uhsn_lv1);
                json.Add("uhsn2", uhsn2);
                json.Add("ihsn2", ihsn2);
                json.Add("uhsn_lv2", uhsn_lv2);
                json.Add("uhsn3", uhsn3);
                json.Add("ihsn3", ihsn3);
                json.Add("uhsn_lv3", uhsn_lv3);
                json.Add("uhsn4", uhsn4);
                json.Add("ihsn4", ihsn4);
                json.Add("uhsn_lv4", uhsn_lv4);

            }
            catch
            { return null; }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is ArenaParty)
                return CopyFrom((ArenaParty)value);
            return false;
        }
        /// <summary>
        /// A field-by-field copy into this instance, so other references to it see the new values.
        /// It returns false and changes nothing when the source is null.
        /// </summary>
        public bool CopyFrom(ArenaParty value)
        {
            if (value == null)
                return false;

            this.usn = value.usn;
            this.uhsn1 = value.uhsn1;
            this.ihsn1 = value.ihsn1;
            this.uhsn_lv1 = value.uhsn_lv1;
            this.uhsn2 = value.uhsn2;
            this.ihsn2 = value.ihsn2;
            this.uhsn_lv2 = value.uhsn_lv2;
            this.uhsn3 = value.uhsn3;
            this.ihsn3 = value.ihsn3;
            this.uhsn_lv3 = value.uhsn_lv3;
            this.uhsn4 = value.uhsn4;
            this.ihsn4 = value.ihsn4;
            this.uhsn_lv4 = value.uhsn_lv4;
            return true;
        }
        #endregion  // Json Interface
    }
}
