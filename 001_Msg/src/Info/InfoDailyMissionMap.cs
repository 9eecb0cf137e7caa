using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Info;

namespace Info
{
	/// <summary>
	/// InfoDailyMission 엔터티 목록을 담는 Map 클래스
	/// </summary>
	public class InfoDailyMissionMap : SafeDictionary<int, InfoDailyMission>, IJsonClassMap, IJsonClassMap<InfoDailyMission>
	{

		public InfoDailyMissionMap()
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
					InfoDailyMission item = InfoDailyMission.Parse(jToken as JObject);
					if (item) {
						// Records are keyed by their own idmsn; a later record with the same idmsn
						// replaces the earlier one.
						this[item.idmsn] = item;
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
				// Property names are not used as keys; the key always comes from the idmsn inside
				// each value.
				foreach (JProperty prop in jObject.Values<JProperty>()) {
					JToken jToken = prop.Value;
					InfoDailyMission item = InfoDailyMission.Parse(jToken as JObject);
					if (item) {
						this[item.idmsn] = item;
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
		public bool CopyFrom(InfoDailyMissionMap map)
		{
			if (map == null) {
				return false;
			}
			
			foreach (InfoDailyMission value0 in map.Values) {
				if (value0 == null) {
					continue;
				}
				// The null test below relies on a missing key reading as null rather than
				// throwing.
				InfoDailyMission value = this[value0.idmsn];
				if (value == null) {
					// A new key stores the source map's instance itself, so both maps then share
					// that record.
					this[value0.idmsn] = value0;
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
			foreach (InfoDailyMission item in ToValueArray()) {
				// Each element is added as the record's ToJObject(), so the array holds nested
				// objects.
				result.Add(item.ToJObject());
			}//foreach
			return result;
		}
		
		public override string ToString()
		{
			return string.Format("InfoDailyMission[{0}]", Count);
		}

		InfoDailyMission[] IJsonClassMap<InfoDailyMission>.ToValueArray() {
			return ToValueArray();
		}
	}
}
