/*
 * Holds three kinds of client records (money, monster AI, NPC display) that convert to and from
 * Newtonsoft JSON, plus one map per kind keyed by the record's own serial field. A map's Load
 * accepts either a JSON array of record objects or an object whose property values are records.
 * Each value goes through the record's static Parse, which builds a cleared instance and fills it
 * through Load(JObject). Storing runs the other way through ToJObject and ToJArray and always
 * yields an array. Maps merge rather than replace: Load and CopyFrom add or overwrite entries and
 * never clear existing ones.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;


namespace Info
{
// InfoMoney は、ユーザーが現在持っている所持金額を保持しているクラスです。
[System.Serializable]
public class InfoMoney : NullCheck, IJsonClass, IJsonClassMapValue
{
	/// <summary>
	/// Returned by GetClassName and used as the prefix of the label built by GetSource_mcode.
	/// </summary>
	public const string ClassName = "InfoMoney";

	/// <summary>
	/// 所持金シリアル
	/// </summary>
	public int imsn;

	/// <summary>
	/// 通貨コード
	/// </summary>
	public string mcode;

	/// <summary>
	/// 最大所持金
	/// </summary>
	public int have_maxamt;

	/// <summary>
	/// 本日贈与済総額
	/// </summary>
	public int today_friendgift_amt;

	/// <summary>
	/// 本日贈与済回数
	/// </summary>
	public int today_friendgift_maxcnt;

	/// <summary>
	/// Clear zeroes the ints and nulls mcode, so a record parsed from JSON that lacks some keys
	/// keeps these defaults.
	/// </summary>
	public InfoMoney()
	{
		Clear();
	}

	public InfoMoney(int imsn, string mcode, int have_maxamt, int today_friendgift_amt, int today_friendgift_maxcnt)
	{
		this.imsn = imsn;
		this.mcode = mcode;
		this.have_maxamt = have_maxamt;
		this.today_friendgift_amt = today_friendgift_amt;
		this.today_friendgift_maxcnt = today_friendgift_maxcnt;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	/// <summary>
	/// The static accessors take the record as an argument, so a null record reads as 0, or null
	/// for strings, instead of throwing. The same pattern repeats for every field below.
	/// </summary>
	public static int Get_imsn(InfoMoney value)
	{
		return value != null ? value.imsn : 0;
	}

	public static string Get_mcode(InfoMoney value)
	{
		return value != null ? value.mcode : null;
	}

	/// <summary>
	/// Builds a label naming the field and the record's key; with imsn 5 the result is
	/// "InfoMoney.mcode.imsn=5".
	/// </summary>
	public string GetSource_mcode()
	{
		string source = GetClassName() + ".mcode";
		source += ".imsn=" + GetPK1();
		return source;
	}

	public static int Get_have_maxamt(InfoMoney value)
	{
		return value != null ? value.have_maxamt : 0;
	}

	public static int Get_today_friendgift_amt(InfoMoney value)
	{
		return value != null ? value.today_friendgift_amt : 0;
	}

	public static int Get_today_friendgift_maxcnt(InfoMoney value)
	{
		return value != null ? value.today_friendgift_maxcnt : 0;
	}

	/// <summary>
	/// Returns null only for null, empty or the literal text "null". Any other text, malformed JSON
	/// included, gives a new record left at its cleared defaults when Load fails, so a failed parse
	/// looks like a record of zeros.
	/// </summary>
	public static InfoMoney Parse(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return null;
		}
		var info = new InfoMoney();
		info.Load(jsonText);
		return info;
	}

	/// <summary>
	/// Same as the string overload without the text step: a null object gives null, any other
	/// object gives a record.
	/// </summary>
	public static InfoMoney Parse(JObject json)
	{
		if (json == null) {
			return null;
		}
		var info = new InfoMoney();
		info.Load(json);
		return info;
	}

	public void Clear()
	{
		imsn = 0;
		mcode = null;
		have_maxamt = 0;
		today_friendgift_amt = 0;
		today_friendgift_maxcnt = 0;
	}

	/// <summary>
	/// The single key under which InfoMoneyMap stores this record; GetSource_mcode also embeds it.
	/// </summary>
	public int GetPK1()
	{
		return imsn;
	}

	/// <summary>
	/// A parse exception is logged and swallowed, json stays null, and the call below then logs a
	/// second warning and returns false.
	/// </summary>
	public bool Load(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return false;
		}
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch (System.Exception e) {
			UnityEngine.Debug.LogWarning(e.ToString());
		}
		return Load(json);
	}

	/// <summary>
	/// Clear is not called first, so keys absent from json keep their current values and loading
	/// into an existing record merges the JSON over it. Unmatched property names and non-property
	/// children are ignored. Any non-null object returns true, even one with no known keys.
	/// </summary>
	public bool Load(JObject json)
	{
		if (json == null) {
			UnityEngine.Debug.LogWarning("InfoMoney.Load : Cannot load JObject(null)!");
			return false;
		}
		foreach (var item in json.Children()) {
			if (!(item is JProperty)) {
				continue;
			}
			var jProperty = item as JProperty;
			var name = jProperty.Name;
			var value = jProperty.Value;
			switch (name) {
			case "imsn":
				imsn = JsonClassUtil.ToInteger(value);
				break;
			case "mcode":
				mcode = JsonClassUtil.ToString (value);
				break;
			case "have_maxamt":
				have_maxamt = JsonClassUtil.ToInteger(value);
				break;
			case "today_friendgift_amt":
				today_friendgift_amt = JsonClassUtil.ToInteger(value);
				break;
			case "today_friendgift_maxcnt":
				today_friendgift_maxcnt = JsonClassUtil.ToInteger(value);
				break;
			}
		}
		return true;
	}

	/// <summary>
	/// Gives compact single-line JSON; the overload below takes a formatting choice such as
	/// indentation.
	/// </summary>
	public string Store()
	{
		return Store(Newtonsoft.Json.Formatting.None);
	}

	/// <summary>
	/// Yields null only when ToJObject failed and returned null.
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		JObject json = ToJObject();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}

	/// <summary>
	/// Writes exactly the five keys that Load reads, so Store followed by Load restores the same
	/// values. An exception while building drops the partial object and returns null.
	/// </summary>
	public JObject ToJObject()
	{
		JObject json = null;
		try {
			json = new JObject();
			json.Add("imsn", imsn);
			json.Add("mcode", mcode);
			json.Add("have_maxamt", have_maxamt);
			json.Add("today_friendgift_amt", today_friendgift_amt);
			json.Add("today_friendgift_maxcnt", today_friendgift_maxcnt);
		} catch {
			return null;
		}
		return json;
	}

	/// <summary>
	/// A null argument or one of another type fails the is test, so this returns false and leaves
	/// the record untouched.
	/// </summary>
	public bool CopyFrom(object value)
	{
		if (value is InfoMoney) {
			return CopyFrom((InfoMoney)value);
		}
		return false;
	}

	/// <summary>
	/// Copies the key as well, so afterwards this record answers GetPK1 with the source's imsn. A
	/// null value returns false with no field changed.
	/// </summary>
	public bool CopyFrom(InfoMoney value)
	{
		if (value == null) {
			return false;
		}
		imsn = value.imsn;
		mcode = value.mcode;
		have_maxamt = value.have_maxamt;
		today_friendgift_amt = value.today_friendgift_amt;
		today_friendgift_maxcnt = value.today_friendgift_maxcnt;
		return true;
	}

}


// InfoMoneyMap は、InfoMoney を Dictionary で保持するクラスです。
public class InfoMoneyMap : SafeDictionary<int, InfoMoney>, IJsonClassMap, IJsonClassMap<InfoMoney>
{
	public InfoMoneyMap() : base()
	{}

	/// <summary>
	/// Text that parses to a token other than an array or object, such as a bare number, returns
	/// false, and so does text that fails to parse; the map is unchanged in both cases.
	/// </summary>
	public bool Load(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return false;
		}
		try {
			var token = JToken.Parse(jsonText);
			if (token is JArray) {
				return Load(token as JArray);
			} else if (token is JObject) {
				return Load(token as JObject);
			}
		} catch {
		}
		return false;
	}

	/// <summary>
	/// Each element is stored under its imsn, and when two elements share an imsn the later one is
	/// assigned last. Entries with other keys stay. If an exception ends the loop, records already
	/// stored remain and false is returned.
	/// </summary>
	public bool Load(JArray jArray)
	{
		try {
			foreach (var item in jArray) {
				// An element that is not an object becomes null through the as cast, and Parse
				// returns null for it.
				var info = InfoMoney.Parse(item as JObject);
				if (info) {
					this[info.imsn] = info;
				}
			}
		} catch {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Property names play no part in the key; each record lands under its own imsn field, so a
	/// property named "1" holding imsn 9 is stored under 9.
	/// </summary>
	public bool Load(JObject jObject)
	{
		try {
			foreach (var jProperty in jObject.Values<JProperty>()) {
				var item = jProperty.Value;
				var info = InfoMoney.Parse (item as JObject);
				if (info) {
					this[info.imsn] = info;
				}
			}
		} catch {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Merges map into this one without removing anything. For a key already present, the existing
	/// record is updated in place, so other holders of that instance see the new values. For a new
	/// key, the source's own instance is stored, so both maps then share it. Null values in the
	/// source are skipped.
	/// </summary>
	public bool CopyFrom(InfoMoneyMap map)
	{
		if (map == null) {
			return false;
		}
		foreach (var value in map.Values) {
			if (value == null) {
				continue;
			}
			// A null result here is treated as a missing key, which routes to the add branch.
			var info = this[value.imsn];
			if (info == null) {
				this[value.imsn] = value;
			} else {
				info.CopyFrom(value);
			}
		}
		return true;
	}

	public string Store()
	{
		return Store(Newtonsoft.Json.Formatting.None);
	}

	/// <summary>
	/// Always writes an array, which the string Load reads back through its JArray branch.
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		JArray json = ToJArray();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}
	
	/// <summary>
	/// The array follows the order of ToValueArray; an empty map gives an empty array, which Store
	/// turns into "[]".
	/// </summary>
	public JArray ToJArray()
	{
		var store = new JArray();
		foreach (var info in ToValueArray()) {
			// Each element is added as the record's JSON object, so the array holds nested
			// objects. Load(JArray) only accepts object elements and skips the rest.
			store.Add (info.ToJObject());
		}
		return store;
	}

	/// <summary>
	/// Reports only the record type and entry count, for example "InfoMoney[3]" for three entries.
	/// </summary>
	public override string ToString()
	{
		return string.Format("InfoMoney[{0}]", Count);
	}

	//----ToValueArray-------------------
	InfoMoney[] IJsonClassMap<InfoMoney>.ToValueArray()
	{
		// Satisfies the generic interface by forwarding to the inherited ToValueArray.
		return ToValueArray();
	}

}

}//end of namespace Info.
namespace Info
{
// InfoMonsterAI は、敵キャラのAI情報を保持しているクラスです。
[System.Serializable]
public class InfoMonsterAI : NullCheck, IJsonClass, IJsonClassMapValue
{
	/// <summary>
	/// Returned by GetClassName; this record builds no GetSource_ labels.
	/// </summary>
	public const string ClassName = "InfoMonsterAI";

	/// <summary>
	/// 敵が戦闘行動する際に参照するAI情報
	/// </summary>
	public int imaisn;

	/// <summary>
	/// 複数あるAI情報のうち、ひとつのAI傾向を示すようにします。
	/// </summary>
	public int aigroup;

	/// <summary>
	/// スキルの演出を発動するスキルタイプの指定です。
	/// </summary>
	public Battle.SkillType skill_type;

	/// <summary>
	/// 演出を再生するための条件の指定
	/// </summary>
	public int check_condition;

	/// <summary>
	/// スキルの演出パターン
	/// </summary>
	public int rsn;

	/// <summary>
	/// スキルの対象
	/// </summary>
	public int skill_aim;

	/// <summary>
	/// 行動数
	/// </summary>
	public int action_cnt;

	/// <summary>
	/// 行動確率
	/// </summary>
	public int action_ratio;

	/// <summary>
	/// Starting from Clear means fields missing from loaded JSON read as zero and skill_type as
	/// Battle.SkillType.None.
	/// </summary>
	public InfoMonsterAI()
	{
		Clear();
	}

	public InfoMonsterAI(int imaisn, int aigroup, Battle.SkillType skill_type, int check_condition, int rsn, int skill_aim, int action_cnt, int action_ratio)
	{
		this.imaisn = imaisn;
		this.aigroup = aigroup;
		this.skill_type = skill_type;
		this.check_condition = check_condition;
		this.rsn = rsn;
		this.skill_aim = skill_aim;
		this.action_cnt = action_cnt;
		this.action_ratio = action_ratio;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	public static int Get_imaisn(InfoMonsterAI value)
	{
		return value != null ? value.imaisn : 0;
	}

	public static int Get_aigroup(InfoMonsterAI value)
	{
		return value != null ? value.aigroup : 0;
	}

	/// <summary>
	/// A null record gives SkillType.None, the same value Clear assigns.
	/// </summary>
	public static Battle.SkillType Get_skill_type(InfoMonsterAI value)
	{
		return value != null ? value.skill_type : Battle.SkillType.None;
	}

	public static int Get_check_condition(InfoMonsterAI value)
	{
		return value != null ? value.check_condition : 0;
	}

	public static int Get_rsn(InfoMonsterAI value)
	{
		return value != null ? value.rsn : 0;
	}

	public static int Get_skill_aim(InfoMonsterAI value)
	{
		return value != null ? value.skill_aim : 0;
	}

	public static int Get_action_cnt(InfoMonsterAI value)
	{
		return value != null ? value.action_cnt : 0;
	}

	public static int Get_action_ratio(InfoMonsterAI value)
	{
		return value != null ? value.action_ratio : 0;
	}

	/// <summary>
	/// Same contract as InfoMoney.Parse: null only for null, empty or "null" text, otherwise a
	/// record that still holds defaults if the JSON was bad.
	/// </summary>
	public static InfoMonsterAI Parse(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return null;
		}
		var info = new InfoMonsterAI();
		info.Load(jsonText);
		return info;
	}

	public static InfoMonsterAI Parse(JObject json)
	{
		if (json == null) {
			return null;
		}
		var info = new InfoMonsterAI();
		info.Load(json);
		return info;
	}

	public void Clear()
	{
		imaisn = 0;
		aigroup = 0;
		skill_type = Battle.SkillType.None;
		check_condition = 0;
		rsn = 0;
		skill_aim = 0;
		action_cnt = 0;
		action_ratio = 0;
	}

	public int GetPK1()
	{
		return imaisn;
	}

	/// <summary>
	/// Parse failures are logged, then the null object is passed on so Load(JObject) logs again and
	/// returns false.
	/// </summary>
	public bool Load(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return false;
		}
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch (System.Exception e) {
			UnityEngine.Debug.LogWarning(e.ToString());
		}
		return Load(json);
	}

	/// <summary>
	/// Fields merge over current values as in InfoMoney.Load, keyed by the eight names below; other
	/// names are ignored.
	/// </summary>
	public bool Load(JObject json)
	{
		if (json == null) {
			UnityEngine.Debug.LogWarning("InfoMonsterAI.Load : Cannot load JObject(null)!");
			return false;
		}
		foreach (var item in json.Children()) {
			if (!(item is JProperty)) {
				continue;
			}
			var jProperty = item as JProperty;
			var name = jProperty.Name;
			var value = jProperty.Value;
			switch (name) {
			case "imaisn":
				imaisn = JsonClassUtil.ToInteger(value);
				break;
			case "aigroup":
				aigroup = JsonClassUtil.ToInteger(value);
				break;
			case "skill_type":
				// The cast accepts any integer without a range check, so a value of 7 is kept as
				// (Battle.SkillType)7 and ToJObject writes 7 back, whether or not the enum names
				// it.
				skill_type = (Battle.SkillType)JsonClassUtil.ToInteger(value);
				break;
			case "check_condition":
				check_condition = JsonClassUtil.ToInteger(value);
				break;
			case "rsn":
				rsn = JsonClassUtil.ToInteger(value);
				break;
			case "skill_aim":
				skill_aim = JsonClassUtil.ToInteger(value);
				break;
			case "action_cnt":
				action_cnt = JsonClassUtil.ToInteger(value);
				break;
			case "action_ratio":
				action_ratio = JsonClassUtil.ToInteger(value);
				break;
			}
		}
		return true;
	}

	public string Store()
	{
		return Store(Newtonsoft.Json.Formatting.None);
	}

	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		JObject json = ToJObject();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}

	/// <summary>
	/// Writes the enum as its integer so Load can cast it back; the eight keys match those Load
	/// reads.
	/// </summary>
	public JObject ToJObject()
	{
		JObject json = null;
		try {
			json = new JObject();
			json.Add("imaisn", imaisn);
			json.Add("aigroup", aigroup);
			json.Add("skill_type", (int)skill_type);
			json.Add("check_condition", check_condition);
			json.Add("rsn", rsn);
			json.Add("skill_aim", skill_aim);
			json.Add("action_cnt", action_cnt);
			json.Add("action_ratio", action_ratio);
		} catch {
			return null;
		}
		return json;
	}

	public bool CopyFrom(object value)
	{
		if (value is InfoMonsterAI) {
			return CopyFrom((InfoMonsterAI)value);
		}
		return false;
	}

	/// <summary>
	/// Copies all eight fields, key included; returns false and changes nothing when value is null.
	/// </summary>
	public bool CopyFrom(InfoMonsterAI value)
	{
		if (value == null) {
			return false;
		}
		imaisn = value.imaisn;
		aigroup = value.aigroup;
		skill_type = value.skill_type;
		check_condition = value.check_condition;
		rsn = value.rsn;
		skill_aim = value.skill_aim;
		action_cnt = value.action_cnt;
		action_ratio = value.action_ratio;
		return true;
	}

}


// InfoMonsterAIMap は、InfoMonsterAI を Dictionary で保持するクラスです。
public class InfoMonsterAIMap : SafeDictionary<int, InfoMonsterAI>, IJsonClassMap, IJsonClassMap<InfoMonsterAI>
{
	public InfoMonsterAIMap() : base()
	{}

	/// <summary>
	/// Returns false for unparsable text and for tokens that are neither arrays nor objects,
	/// leaving the map unchanged.
	/// </summary>
	public bool Load(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return false;
		}
		try {
			var token = JToken.Parse(jsonText);
			if (token is JArray) {
				return Load(token as JArray);
			} else if (token is JObject) {
				return Load(token as JObject);
			}
		} catch {
		}
		return false;
	}

	/// <summary>
	/// Each record is stored under its imaisn; a later element with the same imaisn is assigned
	/// last. An exception returns false but keeps records already stored.
	/// </summary>
	public bool Load(JArray jArray)
	{
		try {
			foreach (var item in jArray) {
				var info = InfoMonsterAI.Parse(item as JObject);
				if (info) {
					this[info.imaisn] = info;
				}
			}
		} catch {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Keys come from each record's imaisn, not from the property names.
	/// </summary>
	public bool Load(JObject jObject)
	{
		try {
			foreach (var jProperty in jObject.Values<JProperty>()) {
				var item = jProperty.Value;
				var info = InfoMonsterAI.Parse (item as JObject);
				if (info) {
					this[info.imaisn] = info;
				}
			}
		} catch {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Existing records are updated in place; records for new keys are stored as the source's own
	/// instances, shared between both maps. Nothing is removed.
	/// </summary>
	public bool CopyFrom(InfoMonsterAIMap map)
	{
		if (map == null) {
			return false;
		}
		foreach (var value in map.Values) {
			if (value == null) {
				continue;
			}
			var info = this[value.imaisn];
			if (info == null) {
				this[value.imaisn] = value;
			} else {
				info.CopyFrom(value);
			}
		}
		return true;
	}

	public string Store()
	{
		return Store(Newtonsoft.Json.Formatting.None);
	}

	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		JArray json = ToJArray();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}
	
	public JArray ToJArray()
	{
		var store = new JArray();
		foreach (var info in ToValueArray()) {
			// Elements are the records' JSON objects, as Load(JArray) expects.
			store.Add (info.ToJObject());
		}
		return store;
	}

	public override string ToString()
	{
		// For example "InfoMonsterAI[2]" for a map with two entries.
		return string.Format("InfoMonsterAI[{0}]", Count);
	}

	//----ToValueArray-------------------
	InfoMonsterAI[] IJsonClassMap<InfoMonsterAI>.ToValueArray()
	{
		// Forwards to the inherited ToValueArray for the generic interface.
		return ToValueArray();
	}

}

}//end of namespace Info.
namespace Info
{
// InfoNPC は、キャラクター情報を保持しているクラスです。
[System.Serializable]
public class InfoNPC : NullCheck, IJsonClass, IJsonClassMapValue
{
	/// <summary>
	/// Returned by GetClassName and used as the prefix of the three GetSource_ labels for title,
	/// filename and is_symmetry.
	/// </summary>
	public const string ClassName = "InfoNPC";

	/// <summary>
	/// 登場人物シリアル
	/// </summary>
	public int insn;

	/// <summary>
	/// タイトル
	/// </summary>
	public string title;

	/// <summary>
	/// ファイル名
	/// </summary>
	public string filename;

	/// <summary>
	/// 左右対称位置フラグ
	/// </summary>
	public string is_symmetry;

	/// <summary>
	/// フレームサイズ（X軸）
	/// </summary>
	public int width;

	/// <summary>
	/// フレームサイズ（Y軸）
	/// </summary>
	public int height;

	/// <summary>
	/// 表示位置のオフセット（X軸）
	/// </summary>
	public int offset_x;

	/// <summary>
	/// 表示位置のオフセット（Y軸）
	/// </summary>
	public int offset_y;

	/// <summary>
	/// 通常画面での表示位置X座標
	/// </summary>
	public int posx;

	/// <summary>
	/// 通常画面での表示位置Y座標
	/// </summary>
	public int posy;

	/// <summary>
	/// 戦闘画面総合チャート閲覧時フレームサイズ（X軸）
	/// </summary>
	public int look_width;

	/// <summary>
	/// 戦闘画面総合チャート閲覧時フレームサイズ（Y軸）
	/// </summary>
	public int look_height;

	/// <summary>
	/// 戦闘画面総合チャート閲覧時の表示位置X座標
	/// </summary>
	public int look_posx;

	/// <summary>
	/// 戦闘画面総合チャート閲覧時の表示位置Y座標
	/// </summary>
	public int look_posy;

	/// <summary>
	/// Clear leaves the three strings null and every size, offset and position at zero.
	/// </summary>
	public InfoNPC()
	{
		Clear();
	}

	public InfoNPC(int insn, string title, string filename, string is_symmetry, int width, int height, int offset_x, int offset_y, int posx, int posy, int look_width, int look_height, int look_posx, int look_posy)
	{
		this.insn = insn;
		this.title = title;
		this.filename = filename;
		this.is_symmetry = is_symmetry;
		this.width = width;
		this.height = height;
		this.offset_x = offset_x;
		this.offset_y = offset_y;
		this.posx = posx;
		this.posy = posy;
		this.look_width = look_width;
		this.look_height = look_height;
		this.look_posx = look_posx;
		this.look_posy = look_posy;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	public static int Get_insn(InfoNPC value)
	{
		return value != null ? value.insn : 0;
	}

	public static string Get_title(InfoNPC value)
	{
		return value != null ? value.title : null;
	}

	/// <summary>
	/// With insn 12 this gives "InfoNPC.title.insn=12".
	/// </summary>
	public string GetSource_title()
	{
		string source = GetClassName() + ".title";
		source += ".insn=" + GetPK1();
		return source;
	}

	public static string Get_filename(InfoNPC value)
	{
		return value != null ? value.filename : null;
	}

	/// <summary>
	/// Same shape with the filename field, for example "InfoNPC.filename.insn=12".
	/// </summary>
	public string GetSource_filename()
	{
		string source = GetClassName() + ".filename";
		source += ".insn=" + GetPK1();
		return source;
	}

	public static string Get_is_symmetry(InfoNPC value)
	{
		return value != null ? value.is_symmetry : null;
	}

	/// <summary>
	/// is_symmetry is held as a string, not a bool, and its label follows the same pattern.
	/// </summary>
	public string GetSource_is_symmetry()
	{
		string source = GetClassName() + ".is_symmetry";
		source += ".insn=" + GetPK1();
		return source;
	}

	public static int Get_width(InfoNPC value)
	{
		return value != null ? value.width : 0;
	}

	public static int Get_height(InfoNPC value)
	{
		return value != null ? value.height : 0;
	}

	public static int Get_offset_x(InfoNPC value)
	{
		return value != null ? value.offset_x : 0;
	}

	public static int Get_offset_y(InfoNPC value)
	{
		return value != null ? value.offset_y : 0;
	}

	public static int Get_posx(InfoNPC value)
	{
		return value != null ? value.posx : 0;
	}

	public static int Get_posy(InfoNPC value)
	{
		return value != null ? value.posy : 0;
	}

	public static int Get_look_width(InfoNPC value)
	{
		return value != null ? value.look_width : 0;
	}

	public static int Get_look_height(InfoNPC value)
	{
		return value != null ? value.look_height : 0;
	}

	public static int Get_look_posx(InfoNPC value)
	{
		return value != null ? value.look_posx : 0;
	}

	public static int Get_look_posy(InfoNPC value)
	{
		return value != null ? value.look_posy : 0;
	}

	/// <summary>
	/// Returns null only for null, empty or "null" text; any other text gives a record, left at
	/// defaults when the JSON cannot be loaded.
	/// </summary>
	public static InfoNPC Parse(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return null;
		}
		var info = new InfoNPC();
		info.Load(jsonText);
		return info;
	}

	public static InfoNPC Parse(JObject json)
	{
		if (json == null) {
			return null;
		}
		var info = new InfoNPC();
		info.Load(json);
		return info;
	}

	public void Clear()
	{
		insn = 0;
		title = null;
		filename = null;
		is_symmetry = null;
		width = 0;
		height = 0;
		offset_x = 0;
		offset_y = 0;
		posx = 0;
		posy = 0;
		look_width = 0;
		look_height = 0;
		look_posx = 0;
		look_posy = 0;
	}

	public int GetPK1()
	{
		return insn;
	}

	/// <summary>
	/// A parse failure is logged here and again by Load(JObject), which then returns false.
	/// </summary>
	public bool Load(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return false;
		}
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch (System.Exception e) {
			UnityEngine.Debug.LogWarning(e.ToString());
		}
		return Load(json);
	}

	/// <summary>
	/// Merges the fourteen known keys over current values; absent keys keep what the record held,
	/// and unknown names are skipped.
	/// </summary>
	public bool Load(JObject json)
	{
		if (json == null) {
			UnityEngine.Debug.LogWarning("InfoNPC.Load : Cannot load JObject(null)!");
			return false;
		}
		foreach (var item in json.Children()) {
			if (!(item is JProperty)) {
				continue;
			}
			var jProperty = item as JProperty;
			var name = jProperty.Name;
			var value = jProperty.Value;
			switch (name) {
			case "insn":
				insn = JsonClassUtil.ToInteger(value);
				break;
			case "title":
				title = JsonClassUtil.ToString (value);
				break;
			case "filename":
				filename = JsonClassUtil.ToString (value);
				break;
			// Read as text; no conversion to a flag happens here or in ToJObject.
			case "is_symmetry":
				is_symmetry = JsonClassUtil.ToString (value);
				break;
			case "width":
				width = JsonClassUtil.ToInteger(value);
				break;
			case "height":
				height = JsonClassUtil.ToInteger(value);
				break;
			case "offset_x":
				offset_x = JsonClassUtil.ToInteger(value);
				break;
			case "offset_y":
				offset_y = JsonClassUtil.ToInteger(value);
				break;
			case "posx":
				posx = JsonClassUtil.ToInteger(value);
				break;
			case "posy":
				posy = JsonClassUtil.ToInteger(value);
				break;
			case "look_width":
				look_width = JsonClassUtil.ToInteger(value);
				break;
			case "look_height":
				look_height = JsonClassUtil.ToInteger(value);
				break;
			case "look_posx":
				look_posx = JsonClassUtil.ToInteger(value);
				break;
			case "look_posy":
				look_posy = JsonClassUtil.ToInteger(value);
				break;
			}
		}
		return true;
	}

	public string Store()
	{
		return Store(Newtonsoft.Json.Formatting.None);
	}

	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		JObject json = ToJObject();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}

	/// <summary>
	/// Writes all fourteen keys that Load reads, so a Store and Load round trip keeps every field.
	/// An exception while building returns null.
	/// </summary>
	public JObject ToJObject()
	{
		JObject json = null;
		try {
			json = new JObject();
			json.Add("insn", insn);
			json.Add("title", title);
			json.Add("filename", filename);
			json.Add("is_symmetry", is_symmetry);
			json.Add("width", width);
			json.Add("height", height);
			json.Add("offset_x", offset_x);
			json.Add("offset_y", offset_y);
			json.Add("posx", posx);
			json.Add("posy", posy);
			json.Add("look_width", look_width);
			json.Add("look_height", look_height);
			json.Add("look_posx", look_posx);
			json.Add("look_posy", look_posy);
		} catch {
			return null;
		}
		return json;
	}

	public bool CopyFrom(object value)
	{
		if (value is InfoNPC) {
			return CopyFrom((InfoNPC)value);
		}
		return false;
	}

	/// <summary>
	/// Copies all fourteen fields, insn included; a null value returns false with nothing changed.
	/// </summary>
	public bool CopyFrom(InfoNPC value)
	{
		if (value == null) {
			return false;
		}
		insn = value.insn;
		title = value.title;
		filename = value.filename;
		is_symmetry = value.is_symmetry;
		width = value.width;
		height = value.height;
		offset_x = value.offset_x;
		offset_y = value.offset_y;
		posx = value.posx;
		posy = value.posy;
		look_width = value.look_width;
		look_height = value.look_height;
		look_posx = value.look_posx;
		look_posy = value.look_posy;
		return true;
	}

}


// InfoNPCMap は、InfoNPC を Dictionary で保持するクラスです。
public class InfoNPCMap : SafeDictionary<int, InfoNPC>, IJsonClassMap, IJsonClassMap<InfoNPC>
{
	public InfoNPCMap() : base()
	{}

	/// <summary>
	/// Unparsable text and tokens other than arrays or objects give false and leave the map
	/// unchanged.
	/// </summary>
	public bool Load(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
			return false;
		}
		try {
			var token = JToken.Parse(jsonText);
			if (token is JArray) {
				return Load(token as JArray);
			} else if (token is JObject) {
				return Load(token as JObject);
			}
		} catch {
		}
		return false;
	}

	/// <summary>
	/// Records are keyed by insn; a later element with the same insn is assigned last, and an
	/// exception returns false while keeping records already stored.
	/// </summary>
	public bool Load(JArray jArray)
	{
		try {
			foreach (var item in jArray) {
				var info = InfoNPC.Parse(item as JObject);
				if (info) {
					this[info.insn] = info;
				}
			}
		} catch {
			return false;
		}
		return true;
	}

	/// <summary>
	/// The property names are ignored; each record lands under its own insn.
	/// </summary>
	public bool Load(JObject jObject)
	{
		try {
			foreach (var jProperty in jObject.Values<JProperty>()) {
				var item = jProperty.Value;
				var info = InfoNPC.Parse (item as JObject);
				if (info) {
					this[info.insn] = info;
				}
			}
		} catch {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Updates existing records in place and stores the source's own instances for new keys, so
	/// those instances are shared by both maps. Nothing is removed.
	/// </summary>
	public bool CopyFrom(InfoNPCMap map)
	{
		if (map == null) {
			return false;
		}
		foreach (var value in map.Values) {
			if (value == null) {
				continue;
			}
			var info = this[value.insn];
			if (info == null) {
				this[value.insn] = value;
			} else {
				info.CopyFrom(value);
			}
		}
		return true;
	}

	public string Store()
	{
		return Store(Newtonsoft.Json.Formatting.None);
	}

	/// <summary>
	/// Always writes an array, which the string Load reads back through its JArray branch.
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		JArray json = ToJArray();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}
	
	public JArray ToJArray()
	{
		var store = new JArray();
		foreach (var info in ToValueArray()) {
			// Elements are the records' JSON objects, as Load(JArray) expects.
			store.Add (info.ToJObject());
		}
		return store;
	}

	public override string ToString()
	{
		// For example "InfoNPC[4]" for a map with four entries.
		return string.Format("InfoNPC[{0}]", Count);
	}

	//----ToValueArray-------------------
	InfoNPC[] IJsonClassMap<InfoNPC>.ToValueArray()
	{
		// Forwards to the inherited ToValueArray for the generic interface.
		return ToValueArray();
	}

}

}//end of namespace Info.
