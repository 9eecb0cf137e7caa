/*
 * Holds one row that ties a package key iipsn to an item key iisn with a count cnt, and converts
 * it to and from JSON with Newtonsoft.Json. Parse builds a cleared instance and fills it through
 * Load. ToJObject writes the three values back, and CopyFrom copies them from another row. GetPK1
 * and GetPK2 together form the composite key under which InfoItemPackageDetailMap stores rows.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoItemPackageDetail : NullCheck, IJsonClass, IJsonClassMapValue {

		public const string ClassName = "InfoItemPackageDetail";

		//아이템묶음일련번호
		public int iipsn;
		//아이템일련번호
		public int iisn;
		//갯수
		public int cnt;


		/// <summary>
		/// All three values start at 0.
		/// </summary>
		public InfoItemPackageDetail() {
			Clear();
		}

		public InfoItemPackageDetail(int iipsn, int iisn, int cnt) {
			this.iipsn = iipsn;
			this.iisn = iisn;
			this.cnt = cnt;
		}

		public string GetClassName() {
			return ClassName;
		}

		#region getter functions
		/// <summary>
		/// Null-safe getters: a null row gives 0 for every value.
		/// </summary>
		public static int Get_iipsn(InfoItemPackageDetail value) {
			return value != null ? value.iipsn : 0;
		}

		public static int Get_iisn(InfoItemPackageDetail value) {
			return value != null ? value.iisn : 0;
		}

		public static int Get_cnt(InfoItemPackageDetail value) {
			return value != null ? value.cnt : 0;
		}
		#endregion

		/// <summary>
		/// Returns null only for empty text or the literal null. A failed Load still yields a row
		/// of zeros.
		/// </summary>
		public static InfoItemPackageDetail Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			InfoItemPackageDetail value = new InfoItemPackageDetail();
			value.Load(jsonText);
			return value;
		}

		public static InfoItemPackageDetail Parse(JObject json) {
			if (json == null) {
				return null;
			}
			InfoItemPackageDetail value = new InfoItemPackageDetail();
			value.Load(json);
			return value;
		}

		public void Clear() {
			iipsn = 0;
			iisn = 0;
			cnt = 0;
		}

		/// <summary>
		/// First part of the composite key; GetPK2 supplies the second.
		/// </summary>
		public int GetPK1() {
			return iipsn;
		}

		public int GetPK2() {
			return iisn;
		}

		/// <summary>
		/// A parse error is logged; Load(JObject) then gets null and returns false.
		/// </summary>
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch (Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Each known property overwrites its field, and absent ones keep their values, so a row
		/// from Parse that lacks cnt has cnt 0.
		/// </summary>
		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoItemPackageDetail.Load : Cannot load JObject(null)!");
				return false;
			}
			foreach (JToken token in json.Children()) {
				if (!(token is JProperty)) continue; // Important!
				JProperty property = token as JProperty;
				string name = property.Name;
				JToken value = property.Value;
				switch (name) {
				case "iipsn": iipsn = JsonClassUtil.ToInteger(value); break;
				case "iisn": iisn = JsonClassUtil.ToInteger(value); break;
				case "cnt": cnt = JsonClassUtil.ToInteger(value); break;
				}
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		/// <summary>
		/// An exception here returns null, and Store then returns null.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("iipsn", iipsn);
				json.Add("iisn", iisn);
				json.Add("cnt", cnt);
			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(System.Object value) {
			if (value is InfoItemPackageDetail) {
				return CopyFrom((InfoItemPackageDetail)value);
			}
			return false;
		}

		/// <summary>
		/// Copies all three values, both key parts included. Returns false for null.
		/// </summary>
		public bool CopyFrom(InfoItemPackageDetail value) {
			if (value == null) return false;
			this.iipsn = value.iipsn;
			this.iisn = value.iisn;
			this.cnt = value.cnt;
			return true;
		}

	}

}
