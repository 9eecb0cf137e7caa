using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Info;

namespace Info
{
	/// <summary>
	/// InfoDailyMissionComplete 엔터티 목록을 담는 Map 클래스
	/// </summary>
	public class InfoDailyMissionCompleteMap : SafeDictionary<int, InfoDailyMissionComplete>, IJsonClassMap, IJsonClassMap<InfoDailyMissionComplete>
	{

		public InfoDailyMissionCompleteMap()
		{
		}

		/// <summary>
		/// JSON 텍스트로부터 채운다.
		/// </summary>
		public bool Load(string jsonText) {
			// The literal "null" and empty text are rejected before parsing and leave the map
			// unchanged.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			// Malformed JSON and top-level scalars both end in false, with no log. Records already
			// added before a failure stay in the map.
			try {
				JToken jToken = JToken.Parse(jsonText);
				if (jToken is JArray) {
					return Load(jToken as JArray);
				} else if (jToken is JObject) {
					return Load(jToken as JObject);
				}
			}
			catch {
			}			
			return false;
		}

		/// <summary>
		/// JArray 로부터 채운다.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					// Array elements that are not objects become null through "as", so Parse
					// returns null and they are skipped.
					InfoDailyMissionComplete item = InfoDailyMissionComplete.Parse(jToken as JObject);
					if (item) {
						// Records are keyed by weekday; a later record with the same weekday
						// replaces the earlier one.
						this[item.weekday] = item;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// JObject 로부터 채운다.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				// Property names are not used as keys; the key always comes from the weekday
				// inside each value.
				foreach (JProperty prop in jObject.Values<JProperty>()) {
					JToken jToken = prop.Value;
					InfoDailyMissionComplete item = InfoDailyMissionComplete.Parse(jToken as JObject);
					if (item) {
						this[item.weekday] = item;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// 지정한 맵 개체로 부터 복제
		/// </summary>
		public bool CopyFrom(InfoDailyMissionCompleteMap map)
		{
			if (map == null) {
				return false;
			}
			
			foreach (InfoDailyMissionComplete value0 in map.Values) {
				if (value0 == null) {
					continue;
				}
				// The null test below relies on a missing key reading as null rather than
				// throwing.
				InfoDailyMissionComplete value = this[value0.weekday];
				if (value == null) {
					// A new key stores the source map's instance itself, so both maps then share
					// that record.
					this[value0.weekday] = value0;
				} else {
					// An existing record is overwritten in place, so references already held to it
					// see the new values. Keys missing from the source are kept.
					value.CopyFrom(value0);
				}
			}
			return true;
		}

		/// <summary>
		/// JSON 텍스트로 저장
		/// </summary>
		public string Store() {
			return Store(Formatting.None);
		}

		/// <summary>
		/// JSON 텍스트로 저장
		/// </summary>
		public string Store(Formatting formatting) {
			string result = null;
			JArray jArray = ToJArray();
			if (jArray != null) {
				result = jArray.ToString(formatting);
			}//if(jArray != null)
			return result;
		}

		/// <summary>
		/// JArray 개체로 변형하여 반환한다.
		/// </summary>
		public JArray ToJArray() {
			JArray result = new JArray();
			foreach (InfoDailyMissionComplete item in ToValueArray()) {
				// Each element is added as the record's ToJObject(), so the array holds nested
				// objects.
				result.Add(item.ToJObject());
			}//foreach
			return result;
		}
		
		public override string ToString()
		{
			return string.Format("InfoDailyMissionComplete[{0}]", Count);
		}

		InfoDailyMissionComplete[] IJsonClassMap<InfoDailyMissionComplete>.ToValueArray() {
			return ToValueArray();
		}
	}
}
