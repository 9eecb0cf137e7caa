/*
 * Holds a record of thirty int fields and converts it to and from Newtonsoft JSON. There are seven
 * numbered slots each of idmsn, cnt, receive_time and clear_time, plus single create_time and
 * complete_time values. Parse or Load start from Clear's all-zero state and overwrite only the
 * properties present. Ids and counts are read with JsonClassUtil.ToInteger and all sixteen time
 * fields with JsonClassUtil.ToTimestamp. Store and ToJObject write every field back as a plain int
 * under the same names, and CopyFrom copies all thirty. Nothing here checks that the numbered
 * slots of different groups agree with one another.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// Implements IJsonClass only and has no GetPK1, so unlike DMissionData and DungeonRanking it
    /// defines no key for a map.
    /// </summary>
    [Serializable]
    public class DailyMission : NullCheck, IJsonClass
    {
        public const string ClassName = "DailyMission";

        /// <summary>
        /// The seven slots are separate fields, not an array. Adding an eighth means adding a
        /// field, a constructor parameter, a getter, a Clear line, a Load case, a ToJObject line
        /// and a CopyFrom line, all kept in step.
        /// </summary>
        public int idmsn1;
        public int idmsn2;
        public int idmsn3;
        public int idmsn4;
        public int idmsn5;
        public int idmsn6;
        public int idmsn7;
        /// <summary>
        /// Read through JsonClassUtil.ToInteger, like the idmsn slots, and numbered with the same 1
        /// to 7 suffixes.
        /// </summary>
        public int cnt1;
        public int cnt2;
        public int cnt3;
        public int cnt4;
        public int cnt5;
        public int cnt6;
        public int cnt7;
        /// <summary>
        /// Has no slot number and is read through JsonClassUtil.ToTimestamp. ToJObject writes it
        /// back as the stored int with no reverse conversion.
        /// </summary>
        public int create_time;
        /// <summary>
        /// The seven receive_time slots are read through JsonClassUtil.ToTimestamp and written back
        /// by ToJObject as the plain int held here.
        /// </summary>
        public int receive_time1;
        public int receive_time2;
        public int receive_time3;
        public int receive_time4;
        public int receive_time5;
        public int receive_time6;
        public int receive_time7;
        /// <summary>
        /// The seven clear_time slots follow the same ToTimestamp-in, raw-int-out pattern as the
        /// receive_time slots.
        /// </summary>
        public int clear_time1;
        public int clear_time2;
        public int clear_time3;
        public int clear_time4;
        public int clear_time5;
        public int clear_time6;
        public int clear_time7;
        /// <summary>
        /// Like create_time, this is a single value read through JsonClassUtil.ToTimestamp.
        /// </summary>
        public int complete_time;

        #region Constructor

        public DailyMission()
        {
            // Every field starts at 0. This is also what any property missing from the loaded JSON
            // leaves, since Load only assigns the names it finds.
            Clear();
        }

        /// <summary>
        /// Thirty positional int parameters, in field order: idmsn1-7, cnt1-7, create_time,
        /// receive_time1-7, clear_time1-7, complete_time. Because all are int, a swapped argument
        /// compiles silently; for example, a cnt value passed where a receive_time belongs.
        /// </summary>
        public DailyMission(int idmsn1, int idmsn2, int idmsn3, int idmsn4, int idmsn5, int idmsn6, int idmsn7, int cnt1, int cnt2, int cnt3, int cnt4, int cnt5, int cnt6, int cnt7, int create_time, int receive_time1, int receive_time2, int receive_time3, int receive_time4, int receive_time5, int receive_time6, int receive_time7, int clear_time1, int clear_time2, int clear_time3, int clear_time4, int clear_time5, int clear_time6, int clear_time7, int complete_time)
        {
            this.idmsn1 = idmsn1;
            this.idmsn2 = idmsn2;
            this.idmsn3 = idmsn3;
            this.idmsn4 = idmsn4;
            this.idmsn5 = idmsn5;
            this.idmsn6 = idmsn6;
            this.idmsn7 = idmsn7;
            this.cnt1 = cnt1;
            this.cnt2 = cnt2;
            this.cnt3 = cnt3;
            this.cnt4 = cnt4;
            this.cnt5 = cnt5;
            this.cnt6 = cnt6;
            this.cnt7 = cnt7;
            this.create_time = create_time;
            this.receive_time1 = receive_time1;
            this.receive_time2 = receive_time2;
            this.receive_time3 = receive_time3;
            this.receive_time4 = receive_time4;
            this.receive_time5 = receive_time5;
            this.receive_time6 = receive_time6;
            this.receive_time7 = receive_time7;
            this.clear_time1 = clear_time1;
            this.clear_time2 = clear_time2;
            this.clear_time3 = clear_time3;
            this.clear_time4 = clear_time4;
            this.clear_time5 = clear_time5;
            this.clear_time6 = clear_time6;
            this.clear_time7 = clear_time7;
            this.complete_time = complete_time;
        }

        public string GetClassName() {
            return ClassName;
        }

        #endregion Constructor

        #region Property

        /// <summary>
        /// 일일 미션 일련번호1
        /// </summary>
        public static int Get_idmsn1(DailyMission value)
        {
            // Returns 0 for a null record, so a null record and a zero slot read the same. All
            // thirty getters below follow this pattern.
            return value != null ? value.idmsn1 : 0;
        }

        /// <summary>
        /// 일일 미션 일련번호2
        /// </summary>
        public static int Get_idmsn2(DailyMission value)
        {
            return value != null ? value.idmsn2 : 0;
        }

        /// <summary>
        /// 일일 미션 일련번호3
        /// </summary>
        public static int Get_idmsn3(DailyMission value)
        {
            return value != null ? value.idmsn3 : 0;
        }

        /// <summary>
        /// 일일 미션 일련번호4
        /// </summary>
        public static int Get_idmsn4(DailyMission value)
        {
            return value != null ? value.idmsn4 : 0;
        }

        /// <summary>
        /// 일일 미션 일련번호5
        /// </summary>
        public static int Get_idmsn5(DailyMission value)
        {
            return value != null ? value.idmsn5 : 0;
        }

        /// <summary>
        /// 일일 미션 일련번호6
        /// </summary>
        public static int Get_idmsn6(DailyMission value)
        {
            return value != null ? value.idmsn6 : 0;
        }

        /// <summary>
        /// 일일 미션 일련번호7
        /// </summary>
        public static int Get_idmsn7(DailyMission value)
        {
            return value != null ? value.idmsn7 : 0;
        }

        /// <summary>
        /// 달성 수치
        /// </summary>
        public static int Get_cnt1(DailyMission value)
        {
            // The cnt getters mirror the idmsn getters slot by slot, with 0 for a null record.
            return value != null ? value.cnt1 : 0;
        }

        /// <summary>
        /// 달성 수치
        /// </summary>
        public static int Get_cnt2(DailyMission value)
        {
            return value != null ? value.cnt2 : 0;
        }

        /// <summary>
        /// 달성 수치
        /// </summary>
        public static int Get_cnt3(DailyMission value)
        {
            return value != null ? value.cnt3 : 0;
        }

        /// <summary>
        /// 달성 수치
        /// </summary>
        public static int Get_cnt4(DailyMission value)
        {
            return value != null ? value.cnt4 : 0;
        }

        /// <summary>
        /// 달성 수치
        /// </summary>
        public static int Get_cnt5(DailyMission value)
        {
            return value != null ? value.cnt5 : 0;
        }

        /// <summary>
        /// 달성 수치
        /// </summary>
        public static int Get_cnt6(DailyMission value)
        {
            return value != null ? value.cnt6 : 0;
        }

        /// <summary>
        /// 달성 수치
        /// </summary>
        public static int Get_cnt7(DailyMission value)
        {
            return value != null ? value.cnt7 : 0;
        }

        /// <summary>
        /// 생성일
        /// </summary>
        public static int Get_create_time(DailyMission value)
        {
            // Returns the stored int as read by ToTimestamp, with no conversion here, or 0 for a
            // null record.
            return value != null ? value.create_time : 0;
        }

        /// <summary>
        /// 보상 수령일
        /// </summary>
        public static int Get_receive_time1(DailyMission value)
        {
            // The receive_time getters return the raw stored ints, or 0 when the record is null.
            return value != null ? value.receive_time1 : 0;
        }

        /// <summary>
        /// 보상 수령일
        /// </summary>
        public static int Get_receive_time2(DailyMission value)
        {
            return value != null ? value.receive_time2 : 0;
        }

        /// <summary>
        /// 보상 수령일
        /// </summary>
        public static int Get_receive_time3(DailyMission value)
        {
            return value != null ? value.receive_time3 : 0;
        }

        /// <summary>
        /// 보상 수령일
        /// </summary>
        public static int Get_receive_time4(DailyMission value)
        {
            return value != null ? value.receive_time4 : 0;
        }

        /// <summary>
        /// 보상 수령일
        /// </summary>
        public static int Get_receive_time5(DailyMission value)
        {
            return value != null ? value.receive_time5 : 0;
        }

        /// <summary>
        /// 보상 수령일
        /// </summary>
        public static int Get_receive_time6(DailyMission value)
        {
            return value != null ? value.receive_time6 : 0;
        }

        /// <summary>
        /// 보상 수령일
        /// </summary>
        public static int Get_receive_time7(DailyMission value)
        {
            return value != null ? value.receive_time7 : 0;
        }

        /// <summary>
        /// 달성일
        /// </summary>
        public static int Get_clear_time1(DailyMission value)
        {
            // The clear_time getters follow the same pattern as receive_time: the raw int, or 0
            // for null.
            return value != null ? value.clear_time1 : 0;
        }

        /// <summary>
        /// 달성일
        /// </summary>
        public static int Get_clear_time2(DailyMission value)
        {
            return value != null ? value.clear_time2 : 0;
        }

        /// <summary>
        /// 달성일
        /// </summary>
        public static int Get_clear_time3(DailyMission value)
        {
            return value != null ? value.clear_time3 : 0;
        }

        /// <summary>
        /// 달성일
        /// </summary>
        public static int Get_clear_time4(DailyMission value)
        {
            return value != null ? value.clear_time4 : 0;
        }

        /// <summary>
        /// 달성일
        /// </summary>
        public static int Get_clear_time5(DailyMission value)
        {
            return value != null ? value.clear_time5 : 0;
        }

        /// <summary>
        /// 달성일
        /// </summary>
        public static int Get_clear_time6(DailyMission value)
        {
            return value != null ? value.clear_time6 : 0;
        }

        /// <summary>
        /// 달성일
        /// </summary>
        public static int Get_clear_time7(DailyMission value)
        {
            return value != null ? value.clear_time7 : 0;
        }

        /// <summary>
        /// 모든 미션 달성일
        /// </summary>
        public static int Get_complete_time(DailyMission value)
        {
            // Like every getter here, gives 0 for a null record, which a caller cannot tell apart
            // from a zero stored value.
            return value != null ? value.complete_time : 0;
        }

        #endregion Property

        #region Serialize

        public static DailyMission Parse(string jsonText)
        {
            // Returns null only for null, empty or "null" text. Malformed JSON still gives a
            // non-null all-zero instance, because the Load result is ignored.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            DailyMission instance = new DailyMission();
            instance.Load(jsonText);

            return instance;
        }

        public static DailyMission Parse(JObject json)
        {
            // Any non-null JObject gives a non-null instance, even when none of its property names
            // match.
            if (json == null) return null;

            DailyMission instance = new DailyMission();
            instance.Load(json);

            return instance;
        }

        public void Clear()
        {
            // All thirty fields are value types, so Clear leaves no nulls. The zero it sets is the
            // same value a missing JSON property leaves.
            idmsn1 = 0;
            idmsn2 = 0;
            idmsn3 = 0;
            idmsn4 = 0;
            idmsn5 = 0;
            idmsn6 = 0;
            idmsn7 = 0;
            cnt1 = 0;
            cnt2 = 0;
            cnt3 = 0;
            cnt4 = 0;
            cnt5 = 0;
            cnt6 = 0;
            cnt7 = 0;
            create_time = 0;
            receive_time1 = 0;
            receive_time2 = 0;
            receive_time3 = 0;
            receive_time4 = 0;
            receive_time5 = 0;
            receive_time6 = 0;
            receive_time7 = 0;
            clear_time1 = 0;
            clear_time2 = 0;
            clear_time3 = 0;
            clear_time4 = 0;
            clear_time5 = 0;
            clear_time6 = 0;
            clear_time7 = 0;
            complete_time = 0;
        }

		public bool Load(string jsonText)
        {
            // This guard returns false without logging. A parse exception is logged, and json
            // stays null, so Load(JObject) logs a second warning and returns false.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;
			try {
                json = JObject.Parse(jsonText);
            }
			catch (Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("DailyMission.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the top-level properties in order. Names not in the switch are ignored, and
            // fields whose names are absent keep their current values, so loading into a filled
            // record merges.
            for (JToken item = json.First; item != null; item = item.Next)
            {
                if (item is JProperty)
                {
                    JProperty property = item as JProperty;
                    string propertyName = property.Name;
                    JToken propertyValue = property.Value;

                    switch (propertyName)
                    {
                        // The fourteen idmsn and cnt cases use ToInteger. The sixteen time cases
                        // below use ToTimestamp, so a new field must be put in the right group.
                        case "idmsn1":
                            idmsn1 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn2":
                            idmsn2 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn3":
                            idmsn3 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn4":
                            idmsn4 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn5":
                            idmsn5 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn6":
                            idmsn6 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn7":
                            idmsn7 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "cnt1":
                            cnt1 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "cnt2":
                            cnt2 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "cnt3":
                            cnt3 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "cnt4":
                            cnt4 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "cnt5":
                            cnt5 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "cnt6":
                            cnt6 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "cnt7":
                            cnt7 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        // From here on every case uses ToTimestamp. The result is stored as an
                        // int, the same type as the id and count fields.
                        case "create_time":
                            create_time = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "receive_time1":
                            receive_time1 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "receive_time2":
                            receive_time2 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "receive_time3":
                            receive_time3 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "receive_time4":
                            receive_time4 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "receive_time5":
                            receive_time5 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "receive_time6":
                            receive_time6 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "receive_time7":
                            receive_time7 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "clear_time1":
                            clear_time1 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "clear_time2":
                            clear_time2 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "clear_time3":
                            clear_time3 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "clear_time4":
                            clear_time4 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "clear_time5":
                            clear_time5 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "clear_time6":
                            clear_time6 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "clear_time7":
                            clear_time7 = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                        case "complete_time":
                            complete_time = JsonClassUtil.ToTimestamp(propertyValue);
                            break;
                    }
                }
            }

            // Returns true for any non-null object, even one where no property matched.
            return true;
        }

        public string Store()
        {
            // Formatting.None gives compact JSON, with the thirty properties in the order
            // ToJObject adds them.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // jsonText stays null when ToJObject caught an exception and returned null.
            if (json != null) jsonText = json.ToString(formatting);

            return jsonText;
        }

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                // The names written here match the Load case labels exactly, so Store output loads
                // back unchanged. Renaming a key on only one side drops that field on reload.
                json = new JObject();
                json.Add("idmsn1", idmsn1);
                json.Add("idmsn2", idmsn2);
                json.Add("idmsn3", idmsn3);
                json.Add("idmsn4", idmsn4);
                json.Add("idmsn5", idmsn5);
                json.Add("idmsn6", idmsn6);
                json.Add("idmsn7", idmsn7);
                json.Add("cnt1", cnt1);
                json.Add("cnt2", cnt2);
                json.Add("cnt3", cnt3);
                json.Add("cnt4", cnt4);
                json.Add("cnt5", cnt5);
                json.Add("cnt6", cnt6);
                json.Add("cnt7", cnt7);
                // The time fields are added as their raw int values and are not passed back
                // through any timestamp conversion.
                json.Add("create_time", create_time);
                json.Add("receive_time1", receive_time1);
                json.Add("receive_time2", receive_time2);
                json.Add("receive_time3", receive_time3);
                json.Add("receive_time4", receive_time4);
                json.Add("receive_time5", receive_time5);
                json.Add("receive_time6", receive_time6);
                json.Add("receive_time7", receive_time7);
                json.Add("clear_time1", clear_time1);
                json.Add("clear_time2", clear_time2);
                json.Add("clear_time3", clear_time3);
                json.Add("clear_time4", clear_time4);
                json.Add("clear_time5", clear_time5);
                json.Add("clear_time6", clear_time6);
                json.Add("clear_time7", clear_time7);
                json.Add("complete_time", complete_time);
            }
            catch
            {
                // Any exception while building discards the partial object, so callers get null
                // rather than an object missing some fields.
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Only a DailyMission is accepted. Any other type, or null, returns false without
            // touching fields.
            if (value is DailyMission)
            {
                return CopyFrom((DailyMission)value);
            }
            return false;
        }

		public bool CopyFrom(DailyMission value){
			// A null source returns false before any assignment, so the record is never left
			// half-copied.
			if (value == null) return false;
            idmsn1 = value.idmsn1;
            idmsn2 = value.idmsn2;
            idmsn3 = value.idmsn3;
            idmsn4 = value.idmsn4;
            idmsn5 = value.idmsn5;
            idmsn6 = value.idmsn6;
            idmsn7 = value.idmsn7;
            cnt1 = value.cnt1;
            cnt2 = value.cnt2;
            cnt3 = value.cnt3;
            cnt4 = value.cnt4;
            cnt5 = value.cnt5;
            cnt6 = value.cnt6;
            cnt7 = value.cnt7;
            create_time = value.create_time;
            receive_time1 = value.receive_time1;
            receive_time2 = value.receive_time2;
            receive_time3 = value.receive_time3;
            receive_time4 = value.receive_time4;
            receive_time5 = value.receive_time5;
            receive_time6 = value.receive_time6;
            receive_time7 = value.receive_time7;
            clear_time1 = value.clear_time1;
            clear_time2 = value.clear_time2;
            clear_time3 = value.clear_time3;
            clear_time4 = value.clear_time4;
            clear_time5 = value.clear_time5;
            clear_time6 = value.clear_time6;
            clear_time7 = value.clear_time7;
            // All thirty fields are copied. The method has no failure path after the null check.
            complete_time = value.complete_time;
			return true;
        }

        #endregion Serialize
    }
}
