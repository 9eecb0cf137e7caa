/*
 * Converts four flat records (Gacha, GuardianBattle, GuardianBattleApply and
 * GuardianBattleMonthRecord) to and from Newtonsoft JObjects, and keeps GuardianBattle and
 * GuardianBattleApply records in dictionaries keyed by their sn field. Text enters through Parse
 * or Load(string), which parse it into a JObject and pass it to Load(JObject). There a switch on
 * each property name assigns the matching field through JsonClassUtil converters. Output runs the
 * other way: ToJObject builds an object from every field and Store renders it as text, with the
 * two maps wrapping their records in a JArray. CopyFrom copies fields between instances of the
 * same type, and the map version merges another map into this one.
 */
using System;

namespace Data
{
/// <summary>
/// Gacha holds two counts and two times as ints; the parameterless constructor zeroes them through
/// Clear, while the four-argument constructor sets them directly.
/// </summary>
[System.Serializable]
public class Gacha : NullCheck, IJsonClass
{
	public const string ClassName = "Gacha";
	public int igsn1_cnt;
	public int igsn3_cnt;
	public int last_igsn1_time;
	public int last_igsn3_time;

	public Gacha() { Clear(); }
	public Gacha(int igsn1_cnt, int igsn3_cnt, int last_igsn1_time, int last_igsn3_time) { this.igsn1_cnt = igsn1_cnt; this.igsn3_cnt = igsn3_cnt; this.last_igsn1_time = last_igsn1_time; this.last_igsn3_time = last_igsn3_time; }

	public string GetClassName() { return ClassName; }
	
	/// <summary>
	/// These static getters read a field from a reference that may be null: a null Gacha yields 0
	/// instead of throwing.
	/// </summary>
	public static int Get_igsn1_cnt(Gacha value) { return (value != null) ? value.igsn1_cnt : 0; }
	public static int Get_igsn3_cnt(Gacha value) { return (value != null) ? value.igsn3_cnt : 0; }
	public static int Get_last_igsn1_time(Gacha value) { return (value != null) ? value.last_igsn1_time : 0; }
	public static int Get_last_igsn3_time(Gacha value) { return (value != null) ? value.last_igsn3_time : 0; }

	/// <summary>
	/// Text that is null, empty or the literal "null" gives a null result, but any other text gives
	/// a new instance even when it is not valid JSON. Load's false result is ignored, so for
	/// "{oops" the caller gets a Gacha with all four fields still 0 from the constructor.
	/// </summary>
	public static Gacha Parse(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		var ret = new Gacha();
		ret.Load(jsonText);
		return ret;
	}

	/// <summary>
	/// Unlike the text overload, this rejects only a null JObject; an empty object {} still returns
	/// an instance with every field at 0.
	/// </summary>
	public static Gacha Parse(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) return null;
		var ret = new Gacha();
		ret.Load(json);
		return ret;
	}
	
	/// <summary>
	/// Load does not call Clear, so a caller who wants a fresh state before reloading an existing
	/// instance must call this first.
	/// </summary>
	public void Clear()
	{
		igsn1_cnt = 0;
		igsn3_cnt = 0;
		last_igsn1_time = 0;
		last_igsn3_time = 0;
	}
	  
	/// <summary>
	/// A JSON syntax error is caught and logged, which leaves json null. The call then falls
	/// through to Load(JObject), which logs a second warning and returns false.
	/// </summary>
	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		Newtonsoft.Json.Linq.JObject json = null;
		try { json = Newtonsoft.Json.Linq.JObject.Parse(jsonText); } catch(Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }
		return Load(json);
	}

	/// <summary>
	/// Fields whose names are absent from the object keep their current values, and names not
	/// listed in the switch are ignored. For example, loading {"igsn1_cnt":5,"extra":1} into a
	/// fresh Gacha sets igsn1_cnt to 5 and leaves the other three fields at 0. Returns true for any
	/// non-null object.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) { UnityEngine.Debug.LogWarning("Gacha.Load : Cannot load JObject(null)!"); return false; }
		for(var jToken = json.First; jToken != null; jToken = jToken.Next)
		{
			// Children of the JObject are walked through First and Next; the type test skips any
			// token that is not a property before the cast.
			if(!(jToken is Newtonsoft.Json.Linq.JProperty)) continue;
			var jProperty = jToken as Newtonsoft.Json.Linq.JProperty;
			var name = jProperty.Name;
			var val = jProperty.Value;
			switch(name)
			{
				case "igsn1_cnt":
					igsn1_cnt = JsonClassUtil.ToInteger(val);
					break;
				case "igsn3_cnt":
					igsn3_cnt = JsonClassUtil.ToInteger(val);
					break;
				// Both time fields are read with ToTimestamp rather than ToInteger, while
				// ToJObject writes them back as the plain stored int.
				case "last_igsn1_time":
					last_igsn1_time = JsonClassUtil.ToTimestamp(val);
					break;
				case "last_igsn3_time":
					last_igsn3_time = JsonClassUtil.ToTimestamp(val);
					break;
			}
		}
		return true;
	}

	public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
	/// <summary>
	/// ToJObject returns null only when building the object throws, and in that case Store returns
	/// null instead of text.
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string ret = null;
		var json = ToJObject();
		if(json != null) ret = json.ToString(formatting);
		return ret;
	}
	
	/// <summary>
	/// The property names written here match the case labels in Load(JObject), so output from Store
	/// can be fed back through Load.
	/// </summary>
	public Newtonsoft.Json.Linq.JObject ToJObject()
	{
		Newtonsoft.Json.Linq.JObject json = null;
		try
		{
			json = new Newtonsoft.Json.Linq.JObject();
			json.Add("igsn1_cnt", igsn1_cnt);
			json.Add("igsn3_cnt", igsn3_cnt);
			json.Add("last_igsn1_time", last_igsn1_time);
			json.Add("last_igsn3_time", last_igsn3_time);
		}
		catch { return null; }
		return json;
	}

	/// <summary>
	/// Returns false for null and for any object that is not a Gacha, because the is test fails in
	/// both cases.
	/// </summary>
	public bool CopyFrom(object value)
	{
		if(value is Gacha) { return CopyFrom((Gacha)value); }
		return false;
	}
	
	/// <summary>
	/// A null source leaves this instance unchanged and returns false; otherwise all four fields
	/// are overwritten.
	/// </summary>
	public bool CopyFrom(Gacha value)
	{
		if(value == null) return false;
		igsn1_cnt = value.igsn1_cnt;
		igsn3_cnt = value.igsn3_cnt;
		last_igsn1_time = value.last_igsn1_time;
		last_igsn3_time = value.last_igsn3_time;
		return true;
	}
}

/// <summary>
/// GuardianBattle follows the same load, store and copy pattern as Gacha over eleven fields, two of
/// them strings. It also implements IJsonClassMapValue, and its sn is the key used by
/// GuardianBattleMap.
/// </summary>
[System.Serializable]
public class GuardianBattle : NullCheck, IJsonClass, IJsonClassMapValue
{
	public const string ClassName = "GuardianBattle";
	public int sn;
	public int guildSN;
	public int guardianLevel;
	public int hp;
	public int maxHP;
	public int enemyGuild;
	public int enemyGuardianLevel;
	public int inning;
	public string date;
	public string state;
	public int lastTime;

	public GuardianBattle() { Clear(); }
	public GuardianBattle(int sn, int guildSN, int guardianLevel, int hp, int maxHP, int enemyGuild, int enemyGuardianLevel, int inning, string date, string state, int lastTime) { this.sn = sn; this.guildSN = guildSN; this.guardianLevel = guardianLevel; this.hp = hp; this.maxHP = maxHP; this.enemyGuild = enemyGuild; this.enemyGuardianLevel = enemyGuardianLevel; this.inning = inning; this.date = date; this.state = state; this.lastTime = lastTime; }

	public string GetClassName() { return ClassName; }
	
	public static int Get_sn(GuardianBattle value) { return (value != null) ? value.sn : 0; }
	public static int Get_guildSN(GuardianBattle value) { return (value != null) ? value.guildSN : 0; }
	public static int Get_guardianLevel(GuardianBattle value) { return (value != null) ? value.guardianLevel : 0; }
	public static int Get_hp(GuardianBattle value) { return (value != null) ? value.hp : 0; }
	public static int Get_maxHP(GuardianBattle value) { return (value != null) ? value.maxHP : 0; }
	public static int Get_enemyGuild(GuardianBattle value) { return (value != null) ? value.enemyGuild : 0; }
	public static int Get_enemyGuardianLevel(GuardianBattle value) { return (value != null) ? value.enemyGuardianLevel : 0; }
	public static int Get_inning(GuardianBattle value) { return (value != null) ? value.inning : 0; }
	/// <summary>
	/// The string getters return null both for a null record and for a record whose string field
	/// was never set.
	/// </summary>
	public static string Get_date(GuardianBattle value) { return (value != null) ? value.date : null; }
	public static string Get_state(GuardianBattle value) { return (value != null) ? value.state : null; }
	public static int Get_lastTime(GuardianBattle value) { return (value != null) ? value.lastTime : 0; }

	/// <summary>
	/// As with Gacha.Parse, invalid text still produces a non-null record with its fields at their
	/// defaults: 0 for the ints, and null for date and state.
	/// </summary>
	public static GuardianBattle Parse(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		var ret = new GuardianBattle();
		ret.Load(jsonText);
		return ret;
	}

	public static GuardianBattle Parse(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) return null;
		var ret = new GuardianBattle();
		ret.Load(json);
		return ret;
	}
	
	public void Clear()
	{
		sn = 0;
		guildSN = 0;
		guardianLevel = 0;
		hp = 0;
		maxHP = 0;
		enemyGuild = 0;
		enemyGuardianLevel = 0;
		inning = 0;
		// Strings reset to null rather than to empty, so code that reads date or state after Clear
		// or after a partial Load must handle null.
		date = null;
		state = null;
		lastTime = 0;
	}
	  
	/// <summary>
	/// Returns the same sn that the map uses as its key, so the two agree only while sn is not
	/// changed after the record is stored.
	/// </summary>
	public int GetPK1() { return sn; }

	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		Newtonsoft.Json.Linq.JObject json = null;
		try { json = Newtonsoft.Json.Linq.JObject.Parse(jsonText); } catch(Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }
		return Load(json);
	}

	/// <summary>
	/// Only the listed names are assigned; a missing sn stays 0, which matters once records are
	/// placed in GuardianBattleMap under their sn.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) { UnityEngine.Debug.LogWarning("GuardianBattle.Load : Cannot load JObject(null)!"); return false; }
		for(var jToken = json.First; jToken != null; jToken = jToken.Next)
		{
			if(!(jToken is Newtonsoft.Json.Linq.JProperty)) continue;
			var jProperty = jToken as Newtonsoft.Json.Linq.JProperty;
			var name = jProperty.Name;
			var val = jProperty.Value;
			switch(name)
			{
				case "sn":
					sn = JsonClassUtil.ToInteger(val);
					break;
				case "guildSN":
					guildSN = JsonClassUtil.ToInteger(val);
					break;
				case "guardianLevel":
					guardianLevel = JsonClassUtil.ToInteger(val);
					break;
				case "hp":
					hp = JsonClassUtil.ToInteger(val);
					break;
				case "maxHP":
					maxHP = JsonClassUtil.ToInteger(val);
					break;
				case "enemyGuild":
					enemyGuild = JsonClassUtil.ToInteger(val);
					break;
				case "enemyGuardianLevel":
					enemyGuardianLevel = JsonClassUtil.ToInteger(val);
					break;
				case "inning":
					inning = JsonClassUtil.ToInteger(val);
					break;
				case "date":
					date = JsonClassUtil.ToString(val);
					break;
				case "state":
					state = JsonClassUtil.ToString(val);
					break;
				// lastTime is the only field of this record read through ToTimestamp.
				case "lastTime":
					lastTime = JsonClassUtil.ToTimestamp(val);
					break;
			}
		}
		return true;
	}

	public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string ret = null;
		var json = ToJObject();
		if(json != null) ret = json.ToString(formatting);
		return ret;
	}
	
	public Newtonsoft.Json.Linq.JObject ToJObject()
	{
		Newtonsoft.Json.Linq.JObject json = null;
		try
		{
			json = new Newtonsoft.Json.Linq.JObject();
			json.Add("sn", sn);
			json.Add("guildSN", guildSN);
			json.Add("guardianLevel", guardianLevel);
			json.Add("hp", hp);
			json.Add("maxHP", maxHP);
			json.Add("enemyGuild", enemyGuild);
			json.Add("enemyGuardianLevel", enemyGuardianLevel);
			json.Add("inning", inning);
			json.Add("date", date);
			json.Add("state", state);
			json.Add("lastTime", lastTime);
		}
		catch { return null; }
		return json;
	}

	public bool CopyFrom(object value)
	{
		if(value is GuardianBattle) { return CopyFrom((GuardianBattle)value); }
		return false;
	}
	
	/// <summary>
	/// Copies every field including sn. If this record sits in a map, copying in a different sn
	/// changes the field without moving the record's dictionary key.
	/// </summary>
	public bool CopyFrom(GuardianBattle value)
	{
		if(value == null) return false;
		sn = value.sn;
		guildSN = value.guildSN;
		guardianLevel = value.guardianLevel;
		hp = value.hp;
		maxHP = value.maxHP;
		enemyGuild = value.enemyGuild;
		enemyGuardianLevel = value.enemyGuardianLevel;
		inning = value.inning;
		date = value.date;
		state = value.state;
		lastTime = value.lastTime;
		return true;
	}
}

/// <summary>
/// Dictionary of GuardianBattle records keyed by sn, filled either from a JSON array of records or
/// from a JSON object whose property values are records.
/// </summary>
public class GuardianBattleMap : SafeDictionary<int, GuardianBattle>, IJsonClassMap, IJsonClassMap<GuardianBattle>
{
	public GuardianBattleMap() : base() { }

	/// <summary>
	/// The text is parsed as a generic token and dispatched by its shape: an array goes to
	/// Load(JArray) and an object goes to Load(JObject). Any other top-level token, such as a
	/// number, and any parse error end in false, with the error discarded.
	/// </summary>
	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		try
		{
			var json = Newtonsoft.Json.Linq.JToken.Parse(jsonText);
			if(json is Newtonsoft.Json.Linq.JArray) { return Load(json as Newtonsoft.Json.Linq.JArray); }
			if(json is Newtonsoft.Json.Linq.JObject) { return Load(json as Newtonsoft.Json.Linq.JObject); }
		}
		catch { }
		return false;
	}

	/// <summary>
	/// Each element is parsed on its own. The as cast gives null for an element that is not an
	/// object, so Parse returns null, and the bool test on inst decides whether the result is
	/// stored. Existing entries are kept, and a repeated sn replaces the earlier record: for
	/// [{"sn":1},{"sn":1,"hp":9}] the map ends with one entry whose hp is 9. Elements that lack sn
	/// all fall on key 0.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JArray jArray)
	{
		try
		{
			foreach(var jToken in jArray)
			{
				var inst = GuardianBattle.Parse(jToken as Newtonsoft.Json.Linq.JObject);
				if(inst) this[inst.sn] = inst;
			}
		}
		catch { return false; }
		return true;
	}

	/// <summary>
	/// The object's property names are not used as keys. Each value is parsed as a record and keyed
	/// by its own sn, so {"a":{"sn":7}} stores the record under 7.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JObject jObject)
	{
		try
		{
			foreach(var jProperty in jObject.Values<Newtonsoft.Json.Linq.JProperty>())
			{
				var jToken = jProperty.Value;
				var t = GuardianBattle.Parse(jToken as Newtonsoft.Json.Linq.JObject);
				if(t) this[t.sn] = t;
			}
		}
		catch { return false; }
		return true;
	}
	
	/// <summary>
	/// Merges by sn. A key missing here receives the source map's own instance, so both maps then
	/// share that object, while an existing record is updated in place through its CopyFrom. Keys
	/// found only in this map are left untouched, and null values in the source are skipped.
	/// </summary>
	public bool CopyFrom(GuardianBattleMap map)
	{
		if(map == null) return false;
			
		foreach(var val in map.Values)
		{
			if(val == null) continue;
			// The branch below treats a null lookup result as an absent key.
			var inst = this[val.sn];
			if(inst == null)
				this[val.sn] = val;
			else
				inst.CopyFrom(val);
		}
		return true;
	}

	public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
	/// <summary>
	/// ToJArray always returns a new array, so this yields text for any map, "[]" when the map is
	/// empty.
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string ret = null;
		var json = ToJArray();
		if(json != null) ret = json.ToString(formatting);
		return ret;
	}
	
	public Newtonsoft.Json.Linq.JArray ToJArray()
	{
		var json = new Newtonsoft.Json.Linq.JArray();
		// Each element is added as the record's JSON object, so the array holds nested objects.
		// Load(JArray) skips any element that is not an object.
		foreach(var t in this.ToValueArray()) json.Add(t.ToJObject());
		return json;
	}

	/// <summary>
	/// Reports only the entry count, for example GuardianBattle[3], and none of the records.
	/// </summary>
	public override string ToString() { return string.Format("GuardianBattle[{0}]", this.Count); }

	/// <summary>
	/// Inside the class, this.ToValueArray() does not bind to this explicit interface member, so
	/// the call reaches the other ToValueArray and does not recurse.
	/// </summary>
	GuardianBattle[] IJsonClassMap<GuardianBattle>.ToValueArray() { return this.ToValueArray(); }
}

/// <summary>
/// Seven-field record with the same Parse, Load, Store and CopyFrom flow as GuardianBattle, stored
/// in GuardianBattleApplyMap under its sn.
/// </summary>
[System.Serializable]
public class GuardianBattleApply : NullCheck, IJsonClass, IJsonClassMapValue
{
	public const string ClassName = "GuardianBattleApply";
	public int sn;
	public int inning;
	public string battleDate;
	public int guardianLevel;
	public int winrate;
	public int applyTime;
	public string result;

	public GuardianBattleApply() { Clear(); }
	public GuardianBattleApply(int sn, int inning, string battleDate, int guardianLevel, int winrate, int applyTime, string result) { this.sn = sn; this.inning = inning; this.battleDate = battleDate; this.guardianLevel = guardianLevel; this.winrate = winrate; this.applyTime = applyTime; this.result = result; }

	public string GetClassName() { return ClassName; }
	
	public static int Get_sn(GuardianBattleApply value) { return (value != null) ? value.sn : 0; }
	public static int Get_inning(GuardianBattleApply value) { return (value != null) ? value.inning : 0; }
	public static string Get_battleDate(GuardianBattleApply value) { return (value != null) ? value.battleDate : null; }
	public static int Get_guardianLevel(GuardianBattleApply value) { return (value != null) ? value.guardianLevel : 0; }
	public static int Get_winrate(GuardianBattleApply value) { return (value != null) ? value.winrate : 0; }
	public static int Get_applyTime(GuardianBattleApply value) { return (value != null) ? value.applyTime : 0; }
	public static string Get_result(GuardianBattleApply value) { return (value != null) ? value.result : null; }

	/// <summary>
	/// Like the other text Parse methods, malformed text returns a record with sn 0 rather than
	/// null.
	/// </summary>
	public static GuardianBattleApply Parse(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		var ret = new GuardianBattleApply();
		ret.Load(jsonText);
		return ret;
	}

	public static GuardianBattleApply Parse(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) return null;
		var ret = new GuardianBattleApply();
		ret.Load(json);
		return ret;
	}
	
	public void Clear()
	{
		sn = 0;
		inning = 0;
		battleDate = null;
		guardianLevel = 0;
		winrate = 0;
		applyTime = 0;
		// battleDate and result reset to null, not to empty strings.
		result = null;
	}
	  
	public int GetPK1() { return sn; }

	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		Newtonsoft.Json.Linq.JObject json = null;
		try { json = Newtonsoft.Json.Linq.JObject.Parse(jsonText); } catch(Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }
		return Load(json);
	}

	/// <summary>
	/// Missing properties keep their values. applyTime alone is read through ToTimestamp, while
	/// battleDate and result go through ToString.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) { UnityEngine.Debug.LogWarning("GuardianBattleApply.Load : Cannot load JObject(null)!"); return false; }
		for(var jToken = json.First; jToken != null; jToken = jToken.Next)
		{
			if(!(jToken is Newtonsoft.Json.Linq.JProperty)) continue;
			var jProperty = jToken as Newtonsoft.Json.Linq.JProperty;
			var name = jProperty.Name;
			var val = jProperty.Value;
			switch(name)
			{
				case "sn":
					sn = JsonClassUtil.ToInteger(val);
					break;
				case "inning":
					inning = JsonClassUtil.ToInteger(val);
					break;
				case "battleDate":
					battleDate = JsonClassUtil.ToString(val);
					break;
				case "guardianLevel":
					guardianLevel = JsonClassUtil.ToInteger(val);
					break;
				case "winrate":
					winrate = JsonClassUtil.ToInteger(val);
					break;
				case "applyTime":
					applyTime = JsonClassUtil.ToTimestamp(val);
					break;
				case "result":
					result = JsonClassUtil.ToString(val);
					break;
			}
		}
		return true;
	}

	public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string ret = null;
		var json = ToJObject();
		if(json != null) ret = json.ToString(formatting);
		return ret;
	}
	
	/// <summary>
	/// Builds the object in the same field order as the class declares; an exception during
	/// building returns null.
	/// </summary>
	public Newtonsoft.Json.Linq.JObject ToJObject()
	{
		Newtonsoft.Json.Linq.JObject json = null;
		try
		{
			json = new Newtonsoft.Json.Linq.JObject();
			json.Add("sn", sn);
			json.Add("inning", inning);
			json.Add("battleDate", battleDate);
			json.Add("guardianLevel", guardianLevel);
			json.Add("winrate", winrate);
			json.Add("applyTime", applyTime);
			json.Add("result", result);
		}
		catch { return null; }
		return json;
	}

	public bool CopyFrom(object value)
	{
		if(value is GuardianBattleApply) { return CopyFrom((GuardianBattleApply)value); }
		return false;
	}
	
	/// <summary>
	/// Copies sn too, so copying into an entry of GuardianBattleApplyMap can leave its key and its
	/// sn different.
	/// </summary>
	public bool CopyFrom(GuardianBattleApply value)
	{
		if(value == null) return false;
		sn = value.sn;
		inning = value.inning;
		battleDate = value.battleDate;
		guardianLevel = value.guardianLevel;
		winrate = value.winrate;
		applyTime = value.applyTime;
		result = value.result;
		return true;
	}
}

/// <summary>
/// Same structure and rules as GuardianBattleMap, keyed by GuardianBattleApply.sn.
/// </summary>
public class GuardianBattleApplyMap : SafeDictionary<int, GuardianBattleApply>, IJsonClassMap, IJsonClassMap<GuardianBattleApply>
{
	public GuardianBattleApplyMap() : base() { }

	/// <summary>
	/// Arrays and objects are accepted; other top-level tokens and syntax errors return false.
	/// </summary>
	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		try
		{
			var json = Newtonsoft.Json.Linq.JToken.Parse(jsonText);
			if(json is Newtonsoft.Json.Linq.JArray) { return Load(json as Newtonsoft.Json.Linq.JArray); }
			if(json is Newtonsoft.Json.Linq.JObject) { return Load(json as Newtonsoft.Json.Linq.JObject); }
		}
		catch { }
		return false;
	}

	/// <summary>
	/// Later elements with a repeated sn replace earlier ones, and an exception returns false after
	/// keeping whatever was already stored.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JArray jArray)
	{
		try
		{
			foreach(var jToken in jArray)
			{
				var inst = GuardianBattleApply.Parse(jToken as Newtonsoft.Json.Linq.JObject);
				if(inst) this[inst.sn] = inst;
			}
		}
		catch { return false; }
		return true;
	}

	/// <summary>
	/// Keys come from each value's sn, not from the object's property names.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JObject jObject)
	{
		try
		{
			foreach(var jProperty in jObject.Values<Newtonsoft.Json.Linq.JProperty>())
			{
				var jToken = jProperty.Value;
				var t = GuardianBattleApply.Parse(jToken as Newtonsoft.Json.Linq.JObject);
				if(t) this[t.sn] = t;
			}
		}
		catch { return false; }
		return true;
	}
	
	/// <summary>
	/// An added record is the source's own instance, not a copy; existing records are overwritten
	/// field by field.
	/// </summary>
	public bool CopyFrom(GuardianBattleApplyMap map)
	{
		if(map == null) return false;
			
		foreach(var val in map.Values)
		{
			if(val == null) continue;
			var inst = this[val.sn];
			if(inst == null)
				this[val.sn] = val;
			else
				inst.CopyFrom(val);
		}
		return true;
	}

	public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
	/// <summary>
	/// Produces "[]" for an empty map, since ToJArray never returns null.
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string ret = null;
		var json = ToJArray();
		if(json != null) ret = json.ToString(formatting);
		return ret;
	}
	
	public Newtonsoft.Json.Linq.JArray ToJArray()
	{
		var json = new Newtonsoft.Json.Linq.JArray();
		// As in GuardianBattleMap, elements are nested JSON objects.
		foreach(var t in this.ToValueArray()) json.Add(t.ToJObject());
		return json;
	}

	/// <summary>
	/// Shows only the count, such as GuardianBattleApply[2].
	/// </summary>
	public override string ToString() { return string.Format("GuardianBattleApply[{0}]", this.Count); }

	GuardianBattleApply[] IJsonClassMap<GuardianBattleApply>.ToValueArray() { return this.ToValueArray(); }
}

/// <summary>
/// Five-field record following the same pattern, with two string fields. GetPK1 exposes sn as its
/// key.
/// </summary>
[System.Serializable]
public class GuardianBattleMonthRecord : NullCheck, IJsonClass, IJsonClassMapValue
{
	public const string ClassName = "GuardianBattleMonthRecord";
	public int sn;
	public int guildSN;
	public string guildName;
	public int rank;
	public string month;

	public GuardianBattleMonthRecord() { Clear(); }
	public GuardianBattleMonthRecord(int sn, int guildSN, string guildName, int rank, string month) { this.sn = sn; this.guildSN = guildSN; this.guildName = guildName; this.rank = rank; this.month = month; }

	public string GetClassName() { return ClassName; }
	
	public static int Get_sn(GuardianBattleMonthRecord value) { return (value != null) ? value.sn : 0; }
	public static int Get_guildSN(GuardianBattleMonthRecord value) { return (value != null) ? value.guildSN : 0; }
	public static string Get_guildName(GuardianBattleMonthRecord value) { return (value != null) ? value.guildName : null; }
	public static int Get_rank(GuardianBattleMonthRecord value) { return (value != null) ? value.rank : 0; }
	public static string Get_month(GuardianBattleMonthRecord value) { return (value != null) ? value.month : null; }

	/// <summary>
	/// Returns null only for null, empty or "null" text; malformed JSON yields a record with sn and
	/// rank at 0 and both strings null.
	/// </summary>
	public static GuardianBattleMonthRecord Parse(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		var ret = new GuardianBattleMonthRecord();
		ret.Load(jsonText);
		return ret;
	}

	public static GuardianBattleMonthRecord Parse(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) return null;
		var ret = new GuardianBattleMonthRecord();
		ret.Load(json);
		return ret;
	}
	
	/// <summary>
	/// guildName and month reset to null.
	/// </summary>
	public void Clear()
	{
		sn = 0;
		guildSN = 0;
		guildName = null;
		rank = 0;
		month = null;
	}
	  
	public int GetPK1() { return sn; }

	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		Newtonsoft.Json.Linq.JObject json = null;
		try { json = Newtonsoft.Json.Linq.JObject.Parse(jsonText); } catch(Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }
		return Load(json);
	}

	/// <summary>
	/// Properties not named in the switch are ignored and missing ones keep their values; for
	/// example {"rank":2} on a fresh record sets rank to 2 and leaves sn at 0.
	/// </summary>
	public bool Load(Newtonsoft.Json.Linq.JObject json)
	{
		if(json == null) { UnityEngine.Debug.LogWarning("GuardianBattleMonthRecord.Load : Cannot load JObject(null)!"); return false; }
		for(var jToken = json.First; jToken != null; jToken = jToken.Next)
		{
			if(!(jToken is Newtonsoft.Json.Linq.JProperty)) continue;
			var jProperty = jToken as Newtonsoft.Json.Linq.JProperty;
			var name = jProperty.Name;
			var val = jProperty.Value;
			switch(name)
			{
				case "sn":
					sn = JsonClassUtil.ToInteger(val);
					break;
				case "guildSN":
					guildSN = JsonClassUtil.ToInteger(val);
					break;
				case "guildName":
					guildName = JsonClassUtil.ToString(val);
					break;
				case "rank":
					rank = JsonClassUtil.ToInteger(val);
					break;
				case "month":
					month = JsonClassUtil.ToString(val);
					break;
			}
		}
		return true;
	}

	public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string ret = null;
		var json = ToJObject();
		if(json != null) ret = json.ToString(formatting);
		return ret;
	}
	
	/// <summary>
	/// Writes all five fields; guildName and month are added even when null.
	/// </summary>
	public Newtonsoft.Json.Linq.JObject ToJObject()
	{
		Newtonsoft.Json.Linq.JObject json = null;
		try
		{
			json = new Newtonsoft.Json.Linq.JObject();
			json.Add("sn", sn);
			json.Add("guildSN", guildSN);
			json.Add("guildName", guildName);
			json.Add("rank", rank);
			json.Add("month", month);
		}
		catch { return null; }
		return json;
	}

	public bool CopyFrom(object value)
	{
		if(value is GuardianBattleMonthRecord) { return CopyFrom((GuardianBattleMonthRecord)value); }
		return false;
	}
	
	/// <summary>
	/// A null source returns false and changes nothing; otherwise all five fields, sn included, are
	/// replaced.
	/// </summary>
	public bool CopyFrom(GuardianBattleMonthRecord value)
	{
		if(value == null) return false;
		sn = value.sn;
		guildSN = value.guildSN;
		guildName = value.guildName;
		rank = value.rank;
		month = value.month;
		return true;
	}
}
}
