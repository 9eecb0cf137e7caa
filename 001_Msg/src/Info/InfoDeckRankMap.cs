using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Info;

namespace Info
{
	/// <summary>
	/// InfoDeckRank 엔터티 목록을 담는 Map 클래스
	/// </summary>
	public class InfoDeckRankMap : SafeDictionary<int, InfoDeckRank>, IJsonClassMap, IJsonClassMap<InfoDeckRank>
	{

		public InfoDeckRankMap()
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
					InfoDeckRank item = InfoDeckRank.Parse(jToken as JObject);
					if (item) {
						// Records are keyed by level; a later record with the same level replaces
						// the earlier one.
						this[item.level] = item;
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
				// Property names are not used as keys; the key always comes from the level inside
				// each value.
				foreach (JProperty prop in jObject.Values<JProperty>()) {
					JToken jToken = prop.Value;
					InfoDeckRank item = InfoDeckRank.Parse(jToken as JObject);
					if (item) {
						this[item.level] = item;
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
		public bool CopyFrom(InfoDeckRankMap map)
		{
			if (map == null) {
				return false;
			}
			
			foreach (InfoDeckRank value0 in map.Values) {
				if (value0 == null) {
					continue;
				}
				// The null test below relies on a missing key reading as null rather than
				// throwing.
				InfoDeckRank value = this[value0.level];
				if (value == null) {
					// A new key stores the source map's instance itself, so both maps then share
					// that record.
					this[value0.level] = value0;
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
			foreach (InfoDeckRank item in ToValueArray()) {
				// Each record is added as its ToJObject(), so the array holds nested
				// objects.
				result.Add(item.ToJObject());
			}//foreach
			return result;
		}
		
		public override string ToString()
		{
			return string.Format("InfoDeckRank[{0}]", Count);
		}

		InfoDeckRank[] IJsonClassMap<InfoDeckRank>.ToValueArray() {
			return ToValueArray();
		}
	}
}
