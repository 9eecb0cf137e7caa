/*
 * Holds two plain records of integer values that round-trip through Newtonsoft JSON: Achieve
 * carries one counter per activity, and AchieveComplete pairs an index with a time. Each class
 * follows the same cycle. The default constructor zeroes all fields through Clear, Parse or Load
 * fills them from JSON text or a JObject by matching property names, and Store or ToJObject writes
 * every field back out under the same names. CopyFrom copies field values between instances, and
 * the static Get_ accessors read a field while treating a null instance as zero.
 */
using System;



namespace Data{ 
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



/// <summary>
/// Data.Achieve
/// 업적 데이터
/// </summary>
[Serializable]
public class Achieve : NullCheck, IJsonClass
{
	/// <summary>
	/// The constant and GetClassName return the same text, so the name is available from the type
	/// or from an instance.
	/// </summary>
	public const string ClassName = "Achieve";
	public string GetClassName() { return "Achieve"; }
	/// <summary>
	/// Each int below maps to the JSON property of the same name in Load and ToJObject and is
	/// copied in CopyFrom; a new field must be added to all of these and to Clear and the full
	/// constructor.
	/// </summary>
	public int  hero_buy;  // 동료 구매
	public int  hero_upgrade;  // 동료 진급
	public int  hero_fullup;  // 동료 승급
	public int  mission_gold;  // 골드 획득
	public int  fbattle;  // 친구 대전
	public int  arena_battle;  // 투기장 승리
	public int  arena_ticket;  // 투기장 티켓 구매
	public int  dungeon_dkey;  // 이벤트 던전 키 구입
	public int  card_evolution;  // 카드 진급
	public int  card_strengthen;  // 카드 강화
	public int  card_skill_lvmax;  // 카드 스킬 MAX
	public int  compose_gold;  // 골드 교환
	public int  gacha_fp;  // FP 뽑기
	public int  gacha_ticket;  // 티켓 뽑기
	public int  gacha_cash;  // 영웅 유혹
	public int  friend;  // 친구 추가
	public int  fp;  // FP 전송
	public int  donate_spirit;  // 영혼 기부
	public int  donate_gold;  // 골드 기부
	public int  gbattle;  // 길드 대전
	public int  card_collection3;  // 영웅 수집(N)
	public int  card_collection4;  // 영웅 수집(SR)
	public int  card_collection5;  // 영웅 수집(SSR)
	public int  card_collection6;  // 영웅 수집(UR)
	public int  mission_boss;  // 보스 정벌
	
	//----------------------------------------------------------------
	// constructor
	//----------------------------------------------------------------
public Achieve()
{
	// Zeroes every field, so a freshly parsed record holds 0 for any property the JSON omits.
	Clear();
}

/// <summary>
/// Assigns every field from its argument in declaration order; Clear is not needed because no field
/// is left unset.
/// </summary>
public Achieve(			int hero_buy,
			int hero_upgrade,
			int hero_fullup,
			int mission_gold,
			int fbattle,
			int arena_battle,
			int arena_ticket,
			int dungeon_dkey,
			int card_evolution,
			int card_strengthen,
			int card_skill_lvmax,
			int compose_gold,
			int gacha_fp,
			int gacha_ticket,
			int gacha_cash,
			int friend,
			int fp,
			int donate_spirit,
			int donate_gold,
			int gbattle,
			int card_collection3,
			int card_collection4,
			int card_collection5,
			int card_collection6,
			int mission_boss)
{
	this.hero_buy = hero_buy;
	this.hero_upgrade = hero_upgrade;
	this.hero_fullup = hero_fullup;
	this.mission_gold = mission_gold;
	this.fbattle = fbattle;
	this.arena_battle = arena_battle;
	this.arena_ticket = arena_ticket;
	this.dungeon_dkey = dungeon_dkey;
	this.card_evolution = card_evolution;
	this.card_strengthen = card_strengthen;
	this.card_skill_lvmax = card_skill_lvmax;
	this.compose_gold = compose_gold;
	this.gacha_fp = gacha_fp;
	this.gacha_ticket = gacha_ticket;
	this.gacha_cash = gacha_cash;
	this.friend = friend;
	this.fp = fp;
	this.donate_spirit = donate_spirit;
	this.donate_gold = donate_gold;
	this.gbattle = gbattle;
	this.card_collection3 = card_collection3;
	this.card_collection4 = card_collection4;
	this.card_collection5 = card_collection5;
	this.card_collection6 = card_collection6;
	this.mission_boss = mission_boss;
}

/// <summary>
/// Each accessor returns its field, or 0 when the instance is null, so callers can read from an
/// optional record without checking.
/// </summary>
public static int Get_hero_buy(Achieve value) { return (value != null) ? value.hero_buy : 0; }
public static int Get_hero_upgrade(Achieve value) { return (value != null) ? value.hero_upgrade : 0; }
public static int Get_hero_fullup(Achieve value) { return (value != null) ? value.hero_fullup : 0; }
public static int Get_mission_gold(Achieve value) { return (value != null) ? value.mission_gold : 0; }
public static int Get_fbattle(Achieve value) { return (value != null) ? value.fbattle : 0; }
public static int Get_arena_battle(Achieve value) { return (value != null) ? value.arena_battle : 0; }
public static int Get_arena_ticket(Achieve value) { return (value != null) ? value.arena_ticket : 0; }
public static int Get_dungeon_dkey(Achieve value) { return (value != null) ? value.dungeon_dkey : 0; }
public static int Get_card_evolution(Achieve value) { return (value != null) ? value.card_evolution : 0; }
public static int Get_card_strengthen(Achieve value) { return (value != null) ? value.card_strengthen : 0; }
public static int Get_card_skill_lvmax(Achieve value) { return (value != null) ? value.card_skill_lvmax : 0; }
public static int Get_compose_gold(Achieve value) { return (value != null) ? value.compose_gold : 0; }
public static int Get_gacha_fp(Achieve value) { return (value != null) ? value.gacha_fp : 0; }
public static int Get_gacha_ticket(Achieve value) { return (value != null) ? value.gacha_ticket : 0; }
public static int Get_gacha_cash(Achieve value) { return (value != null) ? value.gacha_cash : 0; }
public static int Get_friend(Achieve value) { return (value != null) ? value.friend : 0; }
public static int Get_fp(Achieve value) { return (value != null) ? value.fp : 0; }
public static int Get_donate_spirit(Achieve value) { return (value != null) ? value.donate_spirit : 0; }
public static int Get_donate_gold(Achieve value) { return (value != null) ? value.donate_gold : 0; }
public static int Get_gbattle(Achieve value) { return (value != null) ? value.gbattle : 0; }
public static int Get_card_collection3(Achieve value) { return (value != null) ? value.card_collection3 : 0; }
public static int Get_card_collection4(Achieve value) { return (value != null) ? value.card_collection4 : 0; }
public static int Get_card_collection5(Achieve value) { return (value != null) ? value.card_collection5 : 0; }
public static int Get_card_collection6(Achieve value) { return (value != null) ? value.card_collection6 : 0; }
public static int Get_mission_boss(Achieve value) { return (value != null) ? value.mission_boss : 0; }

	/// <summary>
    	/// Parse a string and return the Achieve value.
    	/// </summary>
	public static Achieve Parse(string jsonText)
	{
	    // Null, empty or the literal text null gives no instance. Any other text always yields an
	    // instance, even when parsing fails, and in that case all fields stay 0.
	    if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
	    {
		return null;
	    }
	    Achieve value = new Achieve();
	    value.Load(jsonText);

	    return value;
	}

	/// <summary>
    	/// Parse a JObject and return the Achieve value.
    	/// </summary>
	public static Achieve Parse(JObject json)
	{
	    // Same as the text overload without string parsing; a JObject with none of the known
	    // properties also yields an all-zero record.
	    if (json == null)
	    {
		return null;
	    }
	    Achieve value = new Achieve();
	    value.Load(json);

	    return value;
	}

	public void Clear()
	{

		// Resets all twenty-five counters to 0; the default constructor relies on this.
		hero_buy = 0;
		hero_upgrade = 0;
		hero_fullup = 0;
		mission_gold = 0;
		fbattle = 0;
		arena_battle = 0;
		arena_ticket = 0;
		dungeon_dkey = 0;
		card_evolution = 0;
		card_strengthen = 0;
		card_skill_lvmax = 0;
		compose_gold = 0;
		gacha_fp = 0;
		gacha_ticket = 0;
		gacha_cash = 0;
		friend = 0;
		fp = 0;
		donate_spirit = 0;
		donate_gold = 0;
		gbattle = 0;
		card_collection3 = 0;
		card_collection4 = 0;
		card_collection5 = 0;
		card_collection6 = 0;
		mission_boss = 0;
	}

	
	//----------------------------------------------------------------
	// Load from jsonText.
	//----------------------------------------------------------------
	public bool Load(string jsonText)
	{
	    // Rejects the same null, empty and null-literal inputs as Parse, returning false and
	    // leaving fields unchanged.
	    if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
	    {
		return false;
	    }
	    JObject json = null;
	    try
	    {
		// Invalid JSON, or JSON whose top level is not an object, makes JObject.Parse throw. The
		// exception is only logged and json stays null, so the Load(JObject) call below logs again
		// and returns false.
		json = JObject.Parse(jsonText);
	    }
	    catch(Exception e)
	    {
		Debug.LogWarning(e.ToString());
	    }

	    return Load(json);
	}	

	//----------------------------------------------------------------
	// Load from JObject.
	//----------------------------------------------------------------
	public bool Load(JObject json)
	{
	    // A null object logs a warning and fails without touching any field.
	    if (json == null)
	    {
		Debug.LogWarning("Achieve.Load : Cannot load JObject(null)!");
		return false;
	    }
		// Walks the top-level properties in document order. Fields are not cleared first, so
		// loading into a used instance merges: properties absent from the JSON keep their previous
		// values.
		for (JToken token = json.First; token != null; token = token.Next)
		{
		    // Every child of a JObject is a JProperty; the type test only guards the cast.
		    if (token is JProperty)
		    {
			JProperty property = token as JProperty;
			string strPropertyName = property.Name;
			JToken value = property.Value;
			// Names must match exactly, including letter case, and unknown names fall through the
			// switch and are ignored.
			switch (strPropertyName)
			{
				case "hero_buy":
					hero_buy = JsonClassUtil.ToInteger(value);
					break;
				case "hero_upgrade":
					hero_upgrade = JsonClassUtil.ToInteger(value);
					break;
				case "hero_fullup":
					hero_fullup = JsonClassUtil.ToInteger(value);
					break;
				case "mission_gold":
					mission_gold = JsonClassUtil.ToInteger(value);
					break;
				case "fbattle":
					fbattle = JsonClassUtil.ToInteger(value);
					break;
				case "arena_battle":
					arena_battle = JsonClassUtil.ToInteger(value);
					break;
				case "arena_ticket":
					arena_ticket = JsonClassUtil.ToInteger(value);
					break;
				case "dungeon_dkey":
					dungeon_dkey = JsonClassUtil.ToInteger(value);
					break;
				case "card_evolution":
					card_evolution = JsonClassUtil.ToInteger(value);
					break;
				case "card_strengthen":
					card_strengthen = JsonClassUtil.ToInteger(value);
					break;
				case "card_skill_lvmax":
					card_skill_lvmax = JsonClassUtil.ToInteger(value);
					break;
				case "compose_gold":
					compose_gold = JsonClassUtil.ToInteger(value);
					break;
				case "gacha_fp":
					gacha_fp = JsonClassUtil.ToInteger(value);
					break;
				case "gacha_ticket":
					gacha_ticket = JsonClassUtil.ToInteger(value);
					break;
				case "gacha_cash":
					gacha_cash = JsonClassUtil.ToInteger(value);
					break;
				case "friend":
					friend = JsonClassUtil.ToInteger(value);
					break;
				case "fp":
					fp = JsonClassUtil.ToInteger(value);
					break;
				case "donate_spirit":
					donate_spirit = JsonClassUtil.ToInteger(value);
					break;
				case "donate_gold":
					donate_gold = JsonClassUtil.ToInteger(value);
					break;
				case "gbattle":
					gbattle = JsonClassUtil.ToInteger(value);
					break;
				case "card_collection3":
					card_collection3 = JsonClassUtil.ToInteger(value);
					break;
				case "card_collection4":
					card_collection4 = JsonClassUtil.ToInteger(value);
					break;
				case "card_collection5":
					card_collection5 = JsonClassUtil.ToInteger(value);
					break;
				case "card_collection6":
					card_collection6 = JsonClassUtil.ToInteger(value);
					break;
				case "mission_boss":
					mission_boss = JsonClassUtil.ToInteger(value);
					break;
			}
		    }
		}

	    // Success means only that an object was supplied; it does not report whether any property
	    // matched.
	    return true;
	}

	//----------------------------------------------------------------
	// Store
	//----------------------------------------------------------------
	public string Store()
	{
	    // Formatting.None produces compact single-line JSON.
	    return Store(Formatting.None);
	}

	//----------------------------------------------------------------
	// Store with Formatting.
	//----------------------------------------------------------------
	public string Store(Formatting formatting)
	{
	    // Returns null when ToJObject fails, otherwise the JSON text in the requested formatting,
	    // for example one property per line with Formatting.Indented.
	    string str = null;
	    JObject sdJson = ToJObject();
	    if (sdJson != null)
	    {
		str = sdJson.ToString(formatting);
	    }

	    return str;
	}

	//----------------------------------------------------------------
	// to JObject
	//----------------------------------------------------------------
	public JObject ToJObject()
	{
	    // Builds a new object holding all twenty-five counters under their field names; each int
	    // cast to JToken becomes a JSON number. Any exception discards the partial object and
	    // returns null.
	    JObject json = null;
	    try
	    {
		json = new JObject();
		json.Add("hero_buy",  (JToken)hero_buy);
		json.Add("hero_upgrade",  (JToken)hero_upgrade);
		json.Add("hero_fullup",  (JToken)hero_fullup);
		json.Add("mission_gold",  (JToken)mission_gold);
		json.Add("fbattle",  (JToken)fbattle);
		json.Add("arena_battle",  (JToken)arena_battle);
		json.Add("arena_ticket",  (JToken)arena_ticket);
		json.Add("dungeon_dkey",  (JToken)dungeon_dkey);
		json.Add("card_evolution",  (JToken)card_evolution);
		json.Add("card_strengthen",  (JToken)card_strengthen);
		json.Add("card_skill_lvmax",  (JToken)card_skill_lvmax);
		json.Add("compose_gold",  (JToken)compose_gold);
		json.Add("gacha_fp",  (JToken)gacha_fp);
		json.Add("gacha_ticket",  (JToken)gacha_ticket);
		json.Add("gacha_cash",  (JToken)gacha_cash);
		json.Add("friend",  (JToken)friend);
		json.Add("fp",  (JToken)fp);
		json.Add("donate_spirit",  (JToken)donate_spirit);
		json.Add("donate_gold",  (JToken)donate_gold);
		json.Add("gbattle",  (JToken)gbattle);
		json.Add("card_collection3",  (JToken)card_collection3);
		json.Add("card_collection4",  (JToken)card_collection4);
		json.Add("card_collection5",  (JToken)card_collection5);
		json.Add("card_collection6",  (JToken)card_collection6);
		json.Add("mission_boss",  (JToken)mission_boss);
	    }
	    catch
	    {
		return null;
	    }
	    return json;
	}

	/// <summary>
	/// Accepts any object but copies only from an Achieve; other types, including null, return
	/// false and leave this instance untouched.
	/// </summary>
	public bool CopyFrom(object value)
	{
	    if (value is Achieve)
	    {
		return CopyFrom((Achieve)value);
	    }
	    return false;
	}

	public bool CopyFrom(Achieve value)
	{
	    // A null source fails without changing any field; otherwise every counter is overwritten,
	    // making this a full value copy.
	    if (value == null)
	    {
		return false;
	    }

		hero_buy = value.hero_buy;
		hero_upgrade = value.hero_upgrade;
		hero_fullup = value.hero_fullup;
		mission_gold = value.mission_gold;
		fbattle = value.fbattle;
		arena_battle = value.arena_battle;
		arena_ticket = value.arena_ticket;
		dungeon_dkey = value.dungeon_dkey;
		card_evolution = value.card_evolution;
		card_strengthen = value.card_strengthen;
		card_skill_lvmax = value.card_skill_lvmax;
		compose_gold = value.compose_gold;
		gacha_fp = value.gacha_fp;
		gacha_ticket = value.gacha_ticket;
		gacha_cash = value.gacha_cash;
		friend = value.friend;
		fp = value.fp;
		donate_spirit = value.donate_spirit;
		donate_gold = value.donate_gold;
		gbattle = value.gbattle;
		card_collection3 = value.card_collection3;
		card_collection4 = value.card_collection4;
		card_collection5 = value.card_collection5;
		card_collection6 = value.card_collection6;
		mission_boss = value.mission_boss;
	    return true;
	}
};


/// <summary>
/// Data.AchieveComplete
/// 업적 보상 획득 여부
/// </summary>
[Serializable]
public class AchieveComplete : NullCheck, IJsonClass, IJsonClassMapValue 
{
	/// <summary>
	/// Same constant-plus-instance name pair as Achieve.
	/// </summary>
	public const string ClassName = "AchieveComplete";
	public string GetClassName() { return "AchieveComplete"; }
	/// <summary>
	/// iasn also serves as the record's key through GetPK1.
	/// </summary>
	public int  iasn;  // 인덱스
	/// <summary>
	/// Read through JsonClassUtil.ToTimestamp in Load, but written back by ToJObject as a plain
	/// integer.
	/// </summary>
	public int  create_time;  // 등록 시간
	
	//----------------------------------------------------------------
	// constructor
	//----------------------------------------------------------------
public AchieveComplete()
{
	// Starts both fields at 0, so properties absent from the JSON read as 0.
	Clear();
}

public AchieveComplete(			int iasn,
			int create_time)
{
	this.iasn = iasn;
	this.create_time = create_time;
}

/// <summary>
/// Return 0 for a null instance, like the Achieve accessors.
/// </summary>
public static int Get_iasn(AchieveComplete value) { return (value != null) ? value.iasn : 0; }
public static int Get_create_time(AchieveComplete value) { return (value != null) ? value.create_time : 0; }

	/// <summary>
    	/// Parse a string and return the AchieveComplete value.
    	/// </summary>
	public static AchieveComplete Parse(string jsonText)
	{
	    // Null, empty or null-literal text gives null; any other text yields an instance even if
	    // parsing fails.
	    if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
	    {
		return null;
	    }
	    AchieveComplete value = new AchieveComplete();
	    value.Load(jsonText);

	    return value;
	}

	/// <summary>
    	/// Parse a JObject and return the AchieveComplete value.
    	/// </summary>
	public static AchieveComplete Parse(JObject json)
	{
	    if (json == null)
	    {
		return null;
	    }
	    AchieveComplete value = new AchieveComplete();
	    value.Load(json);

	    return value;
	}

	public void Clear()
	{

		iasn = 0;
		create_time = 0;
	}

	//----------------------------------------------------------------
	// GetPK1 - IJsonClassMapValue
	//----------------------------------------------------------------
	public int GetPK1()
	{
		// Supplies iasn as the key that IJsonClassMapValue asks for, so records with the same iasn
		// produce the same key.
		return iasn;
	}
	
	//----------------------------------------------------------------
	// Load from jsonText.
	//----------------------------------------------------------------
	public bool Load(string jsonText)
	{
	    if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
	    {
		return false;
	    }
	    JObject json = null;
	    try
	    {
		json = JObject.Parse(jsonText);
	    }
	    catch(Exception e)
	    {
		Debug.LogWarning(e.ToString());
	    }

	    // A parse failure leaves json null, which Load(JObject) reports with a warning and false.
	    return Load(json);
	}	

	//----------------------------------------------------------------
	// Load from JObject.
	//----------------------------------------------------------------
	public bool Load(JObject json)
	{
	    if (json == null)
	    {
		Debug.LogWarning("AchieveComplete.Load : Cannot load JObject(null)!");
		return false;
	    }
		// Unknown properties are ignored and absent ones keep their current values, as in
		// Achieve.Load.
		for (JToken token = json.First; token != null; token = token.Next)
		{
		    if (token is JProperty)
		    {
			JProperty property = token as JProperty;
			string strPropertyName = property.Name;
			JToken value = property.Value;
			switch (strPropertyName)
			{
				case "iasn":
					iasn = JsonClassUtil.ToInteger(value);
					break;
				case "create_time":
					// create_time is the only field converted with ToTimestamp instead of
					// ToInteger.
					create_time = JsonClassUtil.ToTimestamp(value);
					break;
			}
		    }
		}

	    // Returns true even when neither property was present.
	    return true;
	}

	//----------------------------------------------------------------
	// Store
	//----------------------------------------------------------------
	public string Store()
	{
	    return Store(Formatting.None);
	}

	//----------------------------------------------------------------
	// Store with Formatting.
	//----------------------------------------------------------------
	public string Store(Formatting formatting)
	{
	    string str = null;
	    JObject sdJson = ToJObject();
	    if (sdJson != null)
	    {
		// The output lists iasn first, then create_time, the order ToJObject adds them.
		str = sdJson.ToString(formatting);
	    }

	    return str;
	}

	//----------------------------------------------------------------
	// to JObject
	//----------------------------------------------------------------
	public JObject ToJObject()
	{
	    JObject json = null;
	    try
	    {
		// Both fields are emitted as JSON numbers; any exception returns null, which makes Store
		// return null too.
		json = new JObject();
		json.Add("iasn",  (JToken)iasn);
		json.Add("create_time",  (JToken)create_time);
	    }
	    catch
	    {
		return null;
	    }
	    return json;
	}

	public bool CopyFrom(object value)
	{
	    // Copies only from an AchieveComplete instance; anything else returns false.
	    if (value is AchieveComplete)
	    {
		return CopyFrom((AchieveComplete)value);
	    }
	    return false;
	}

	public bool CopyFrom(AchieveComplete value)
	{
	    // A null source changes nothing; otherwise both fields are overwritten.
	    if (value == null)
	    {
		return false;
	    }

		iasn = value.iasn;
		create_time = value.create_time;
	    return true;
	}
};


}
