using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using SecureTypeForUnity;
using System;
using UnityEngine;

namespace Info
{
  /// <summary>
  /// Class for 'InfoBattle' JSON data.
  /// </summary>
  [Serializable]
  public class InfoBattle : NullCheck, IJsonClass, IJsonClassMapValue
  {
    public const string ClassName = "InfoBattle";

    // JSON loaded members.
    public int sn = 0;
    public int seasonStartTime = 0;
    public int seasonEndTime = 0;
    private SecureFloat m_weaknessDamageRate; // 0.5, 약점에 의한 피해 배율
    private SecureFloat m_strengthDamageRate; // 2, 강점에 의한 피해 배율
    private SecureFloat m_minMissRate; // 0.05, 최소 명중률
    private SecureFloat m_maxMissRate; // 0.95, 최대 명중률
    private SecureFloat m_minDodgeRate; // 0.05, 최소 회피율
    private SecureFloat m_maxDodgeRate; // 0.95, 최대 회피율
    private SecureFloat m_minCriticalRate; // 0, 최소 치명타율
    private SecureFloat m_maxCriticalRate; // 1, 최대 치명타율
    private SecureFloat m_criticalDamageRate; // 1.5, 치명타 피해 배율
    private SecureInt m_minAtk; // 1, 최소 공격력
    private SecureInt m_maxAtk; // 100000, 최대 공격력
    private SecureInt m_minHp; // 1, 최소 체력
    private SecureInt m_maxHp; // 10000000, 최대 체력
    private SecureInt m_minSpeed; // 1, 최소 속도
    private SecureInt m_maxSpeed; // 5000, 최대 속도
    private SecureFloat m_frontRowHitRatio; // 1, 후열은 전열 위치 공격 중 피해를 받는 수치
    private SecureFloat m_turnDelay; // 1, 매턴마다 대기 시간
    private SecureFloat m_lastTurnDelay; // 1.85, 마지막 턴 대기 시간
    public string guardianLv1MapName = null; // BOSS_fire, 수호신1이 등장하는 전투 맵 이름
    public string guardianLv2MapName = null; // BOSS_water, 수호신2가 등장하는 전투 맵 이름
    public string guardianLv3MapName = null; // BOSS_earth, 수호신3이 등장하는 전투 맵 이름
    public string guardianLv4MapName = null; // BOSS_darkness, 수호신4가 등장하는 전투 맵 이름
    public string guardianLv5MapName = null; // BOSS_ruin , 수호신5가 등장하는 전투 맵 이름
    public int continueCost = 0; // 10,000,000 , 이어하기 비용
    public float idle_speed_fast = 0; // 0 , idlemode fastforward
    public float idle_speed_slow = 0; // 0 , idlemode normal
    private SecureFloat m_auto_mode_speed; // 30 , auto mode fastforward
    private SecureFloat m_fast_mode_speed; // 1.5 , fast mode fastforward
    private SecureFloat m_default_speed; // 1 , default fastforward

    #region Constructors

    /// <summary>
    /// Default constructor.
    /// </summary>
    public InfoBattle()
    {
      // Clear is the only place the secure fields receive an initial value in this constructor.
      Clear();
    }

    /// <summary>
    /// Parameterized constructor.
    /// </summary>
    public InfoBattle(
      int sn,
      int seasonStartTime,
      int seasonEndTime,
      float weaknessDamageRate,
      float strengthDamageRate,
      float minMissRate,
      float maxMissRate,
      float minDodgeRate,
      float maxDodgeRate,
      float minCriticalRate,
      float maxCriticalRate,
      float criticalDamageRate,
      int minAtk,
      int maxAtk,
      int minHp,
      int maxHp,
      int minSpeed,
      int maxSpeed,
      float frontRowHitRatio,
      float turnDelay,
      float lastTurnDelay,
      string guardianLv1MapName,
      string guardianLv2MapName,
      string guardianLv3MapName,
      string guardianLv4MapName,
      string guardianLv5MapName,
      int continueCost,
      float idle_speed_fast,
      float idle_speed_slow,
      float auto_mode_speed,
      float fast_mode_speed,
      float default_speed)
    {
      // Assignments go through the properties, so the rate, limit, delay and speed arguments land
      // in their secure fields. Nothing is range-checked, so a minimum above its maximum is
      // accepted as given.
      this.sn = sn;
      this.seasonStartTime = seasonStartTime;
      this.seasonEndTime = seasonEndTime;
      this.weaknessDamageRate = weaknessDamageRate;
      this.strengthDamageRate = strengthDamageRate;
      this.minMissRate = minMissRate;
      this.maxMissRate = maxMissRate;
      this.minDodgeRate = minDodgeRate;
      this.maxDodgeRate = maxDodgeRate;
      this.minCriticalRate = minCriticalRate;
      this.maxCriticalRate = maxCriticalRate;
      this.criticalDamageRate = criticalDamageRate;
      this.minAtk = minAtk;
      this.maxAtk = maxAtk;
      this.minHp = minHp;
      this.maxHp = maxHp;
      this.minSpeed = minSpeed;
      this.maxSpeed = maxSpeed;
      this.frontRowHitRatio = frontRowHitRatio;
      this.turnDelay = turnDelay;
      this.lastTurnDelay = lastTurnDelay;
      this.guardianLv1MapName = guardianLv1MapName;
      this.guardianLv2MapName = guardianLv2MapName;
      this.guardianLv3MapName = guardianLv3MapName;
      this.guardianLv4MapName = guardianLv4MapName;
      this.guardianLv5MapName = guardianLv5MapName;
      this.continueCost = continueCost;
      this.idle_speed_fast = idle_speed_fast;
      this.idle_speed_slow = idle_speed_slow;
      this.auto_mode_speed = auto_mode_speed;
      this.fast_mode_speed = fast_mode_speed;
      this.default_speed = default_speed;
    }

    #endregion

    #region Interface Implementations

    /// <summary>
    /// Returns the name of the class.
    /// </summary>
    /// <returns>Name of the class.</returns>
    public string GetClassName() { return ClassName; }

    #endregion

    #region Public Properties


    /// <summary>
    /// Read/Write property for 'weaknessDamageRate'.
    /// </summary>
    public float weaknessDamageRate
    {
      // The value is stored only in the secure wrapper and read back through an explicit
      // conversion. There is no plain float copy of it in the object.
      get { return (float)m_weaknessDamageRate; }
      set { m_weaknessDamageRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'strengthDamageRate'.
    /// </summary>
    public float strengthDamageRate
    {
      get { return (float)m_strengthDamageRate; }
      set { m_strengthDamageRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'minMissRate'.
    /// </summary>
    public float minMissRate
    {
      get { return (float)m_minMissRate; }
      set { m_minMissRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'maxMissRate'.
    /// </summary>
    public float maxMissRate
    {
      get { return (float)m_maxMissRate; }
      set { m_maxMissRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'minDodgeRate'.
    /// </summary>
    public float minDodgeRate
    {
      get { return (float)m_minDodgeRate; }
      set { m_minDodgeRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'maxDodgeRate'.
    /// </summary>
    public float maxDodgeRate
    {
      get { return (float)m_maxDodgeRate; }
      set { m_maxDodgeRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'minCriticalRate'.
    /// </summary>
    public float minCriticalRate
    {
      get { return (float)m_minCriticalRate; }
      set { m_minCriticalRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'maxCriticalRate'.
    /// </summary>
    public float maxCriticalRate
    {
      get { return (float)m_maxCriticalRate; }
      set { m_maxCriticalRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'criticalDamageRate'.
    /// </summary>
    public float criticalDamageRate
    {
      get { return (float)m_criticalDamageRate; }
      set { m_criticalDamageRate = value; }
    }

    /// <summary>
    /// Read/Write property for 'minAtk'.
    /// </summary>
    public int minAtk
    {
      get { return (int)m_minAtk; }
      set { m_minAtk = value; }
    }

    /// <summary>
    /// Read/Write property for 'maxAtk'.
    /// </summary>
    public int maxAtk
    {
      get { return (int)m_maxAtk; }
      set { m_maxAtk = value; }
    }

    /// <summary>
    /// Read/Write property for 'minHp'.
    /// </summary>
    public int minHp
    {
      get { return (int)m_minHp; }
      set { m_minHp = value; }
    }

    /// <summary>
    /// Read/Write property for 'maxHp'.
    /// </summary>
    public int maxHp
    {
      get { return (int)m_maxHp; }
      set { m_maxHp = value; }
    }

    /// <summary>
    /// Read/Write property for 'minSpeed'.
    /// </summary>
    public int minSpeed
    {
      get { return (int)m_minSpeed; }
      set { m_minSpeed = value; }
    }

    /// <summary>
    /// Read/Write property for 'maxSpeed'.
    /// </summary>
    public int maxSpeed
    {
      get { return (int)m_maxSpeed; }
      set { m_maxSpeed = value; }
    }

    /// <summary>
    /// Read/Write property for 'frontRowHitRatio'.
    /// </summary>
    public float frontRowHitRatio
    {
      get { return (float)m_frontRowHitRatio; }
      set { m_frontRowHitRatio = value; }
    }

    /// <summary>
    /// Read/Write property for 'turnDelay'.
    /// </summary>
    public float turnDelay
    {
      get { return (float)m_turnDelay; }
      set { m_turnDelay = value; }
    }

    /// <summary>
    /// Read/Write property for 'lastTurnDelay'.
    /// </summary>
    public float lastTurnDelay
    {
      get { return (float)m_lastTurnDelay; }
      set { m_lastTurnDelay = value; }
    }

    /// <summary>
    /// Read/Write property for 'auto_mode_speed'.
    /// </summary>
    public float auto_mode_speed
    {
      get { return (float)m_auto_mode_speed; }
      set { m_auto_mode_speed = value; }
    }

    /// <summary>
    /// Read/Write property for 'fast_mode_speed'.
    /// </summary>
    public float fast_mode_speed
    {
      get { return (float)m_fast_mode_speed; }
      set { m_fast_mode_speed = value; }
    }

    /// <summary>
    /// Read/Write property for 'default_speed'.
    /// </summary>
    public float default_speed
    {
      get { return (float)m_default_speed; }
      set { m_default_speed = value; }
    }

    #endregion

    #region Get Properties

    /// <summary>
    /// Static getter for 'Get_sn'.
    /// </summary>
    public static int Get_sn(InfoBattle value) { return (value != null) ? value.sn : (0); }

    /// <summary>
    /// Static getter for 'Get_seasonStartTime'.
    /// </summary>
    public static int Get_seasonStartTime(InfoBattle value) { return (value != null) ? value.seasonStartTime : (0); }

    /// <summary>
    /// Static getter for 'Get_seasonEndTime'.
    /// </summary>
    public static int Get_seasonEndTime(InfoBattle value) { return (value != null) ? value.seasonEndTime : (0); }

    /// <summary>
    /// Static getter for 'Get_weaknessDamageRate'.
    /// </summary>
    public static float Get_weaknessDamageRate(InfoBattle value) { return (value != null) ? (float)value.weaknessDamageRate : (0); }

    /// <summary>
    /// Static getter for 'Get_strengthDamageRate'.
    /// </summary>
    public static float Get_strengthDamageRate(InfoBattle value) { return (value != null) ? (float)value.strengthDamageRate : (0); }

    /// <summary>
    /// Static getter for 'Get_minMissRate'.
    /// </summary>
    public static float Get_minMissRate(InfoBattle value) { return (value != null) ? (float)value.minMissRate : (0); }

    /// <summary>
    /// Static getter for 'Get_maxMissRate'.
    /// </summary>
    public static float Get_maxMissRate(InfoBattle value) { return (value != null) ? (float)value.maxMissRate : (0); }

    /// <summary>
    /// Static getter for 'Get_minDodgeRate'.
    /// </summary>
    public static float Get_minDodgeRate(InfoBattle value) { return (value != null) ? (float)value.minDodgeRate : (0); }

    /// <summary>
    /// Static getter for 'Get_maxDodgeRate'.
    /// </summary>
    public static float Get_maxDodgeRate(InfoBattle value) { return (value != null) ? (float)value.maxDodgeRate : (0); }

    /// <summary>
    /// Static getter for 'Get_minCriticalRate'.
    /// </summary>
    public static float Get_minCriticalRate(InfoBattle value) { return (value != null) ? (float)value.minCriticalRate : (0); }

    /// <summary>
    /// Static getter for 'Get_maxCriticalRate'.
    /// </summary>
    public static float Get_maxCriticalRate(InfoBattle value) { return (value != null) ? (float)value.maxCriticalRate : (0); }

    /// <summary>
    /// Static getter for 'Get_criticalDamageRate'.
    /// </summary>
    public static float Get_criticalDamageRate(InfoBattle value) { return (value != null) ? (float)value.criticalDamageRate : (0); }

    /// <summary>
    /// Static getter for 'Get_minAtk'.
    /// </summary>
    public static int Get_minAtk(InfoBattle value) { return (value != null) ? value.minAtk : (0); }

    /// <summary>
    /// Static getter for 'Get_maxAtk'.
    /// </summary>
    public static int Get_maxAtk(InfoBattle value) { return (value != null) ? value.maxAtk : (0); }

    /// <summary>
    /// Static getter for 'Get_minHp'.
    /// </summary>
    public static int Get_minHp(InfoBattle value) { return (value != null) ? value.minHp : (0); }

    /// <summary>
    /// Static getter for 'Get_maxHp'.
    /// </summary>
    public static int Get_maxHp(InfoBattle value) { return (value != null) ? value.maxHp : (0); }

    /// <summary>
    /// Static getter for 'Get_minSpeed'.
    /// </summary>
    public static int Get_minSpeed(InfoBattle value) { return (value != null) ? value.minSpeed : (0); }

    /// <summary>
    /// Static getter for 'Get_maxSpeed'.
    /// </summary>
    public static int Get_maxSpeed(InfoBattle value) { return (value != null) ? value.maxSpeed : (0); }

    /// <summary>
    /// Static getter for 'Get_frontRowHitRatio'.
    /// </summary>
    public static float Get_frontRowHitRatio(InfoBattle value) { return (value != null) ? (float)value.frontRowHitRatio : (0); }

    /// <summary>
    /// Static getter for 'Get_turnDelay'.
    /// </summary>
    public static float Get_turnDelay(InfoBattle value) { return (value != null) ? (float)value.turnDelay : (0); }

    /// <summary>
    /// Static getter for 'Get_lastTurnDelay'.
    /// </summary>
    public static float Get_lastTurnDelay(InfoBattle value) { return (value != null) ? (float)value.lastTurnDelay : (0); }

    /// <summary>
    /// Static getter for 'Get_guardianLv1MapName'.
    /// </summary>
    public static string Get_guardianLv1MapName(InfoBattle value) { return (value != null) ? value.guardianLv1MapName : null; }

    /// <summary>
    /// Returns a Path to 'Get_guardianLv1MapName'.
    /// </summary>
    public string GetSource_guardianLv1MapName()
    {
      // The path names the class, the field and the row key. For sn 3 it gives
      // "InfoBattle.guardianLv1MapName.sn=3".
      string _path = GetClassName() + ".guardianLv1MapName";
      _path += ".sn=" + GetPK1().ToString();
      return _path;
    }

    /// <summary>
    /// Static getter for 'Get_guardianLv2MapName'.
    /// </summary>
    public static string Get_guardianLv2MapName(InfoBattle value) { return (value != null) ? value.guardianLv2MapName : null; }

    /// <summary>
    /// Returns a Path to 'Get_guardianLv2MapName'.
    /// </summary>
    public string GetSource_guardianLv2MapName()
    {
      string _path = GetClassName() + ".guardianLv2MapName";
      _path += ".sn=" + GetPK1().ToString();
      return _path;
    }

    /// <summary>
    /// Static getter for 'Get_guardianLv3MapName'.
    /// </summary>
    public static string Get_guardianLv3MapName(InfoBattle value) { return (value != null) ? value.guardianLv3MapName : null; }

    /// <summary>
    /// Returns a Path to 'Get_guardianLv3MapName'.
    /// </summary>
    public string GetSource_guardianLv3MapName()
    {
      string _path = GetClassName() + ".guardianLv3MapName";
      _path += ".sn=" + GetPK1().ToString();
      return _path;
    }

    /// <summary>
    /// Static getter for 'Get_guardianLv4MapName'.
    /// </summary>
    public static string Get_guardianLv4MapName(InfoBattle value) { return (value != null) ? value.guardianLv4MapName : null; }

    /// <summary>
    /// Returns a Path to 'Get_guardianLv4MapName'.
    /// </summary>
    public string GetSource_guardianLv4MapName()
    {
      string _path = GetClassName() + ".guardianLv4MapName";
      _path += ".sn=" + GetPK1().ToString();
      return _path;
    }

    /// <summary>
    /// Static getter for 'Get_guardianLv5MapName'.
    /// </summary>
    public static string Get_guardianLv5MapName(InfoBattle value) { return (value != null) ? value.guardianLv5MapName : null; }

    /// <summary>
    /// Returns a Path to 'Get_guardianLv5MapName'.
    /// </summary>
    public string GetSource_guardianLv5MapName()
    {
      string _path = GetClassName() + ".guardianLv5MapName";
      _path += ".sn=" + GetPK1().ToString();
      return _path;
    }

    /// <summary>
    /// Static getter for 'Get_continueCost'.
    /// </summary>
    public static int Get_continueCost(InfoBattle value) { return (value != null) ? value.continueCost : (0); }

    /// <summary>
    /// Static getter for 'Get_idle_speed_fast'.
    /// </summary>
    public static float Get_idle_speed_fast(InfoBattle value) { return (value != null) ? (float)value.idle_speed_fast : (0); }

    /// <summary>
    /// Static getter for 'Get_idle_speed_slow'.
    /// </summary>
    public static float Get_idle_speed_slow(InfoBattle value) { return (value != null) ? (float)value.idle_speed_slow : (0); }

    /// <summary>
    /// Static getter for 'Get_auto_mode_speed'.
    /// </summary>
    public static float Get_auto_mode_speed(InfoBattle value) { return (value != null) ? (float)value.auto_mode_speed : (0); }

    /// <summary>
    /// Static getter for 'Get_fast_mode_speed'.
    /// </summary>
    public static float Get_fast_mode_speed(InfoBattle value) { return (value != null) ? (float)value.fast_mode_speed : (0); }

    /// <summary>
    /// Static getter for 'Get_default_speed'.
    /// </summary>
    public static float Get_default_speed(InfoBattle value) { return (value != null) ? (float)value.default_speed : (0); }

    #endregion

    #region Parsers & Stores

    /// <summary>
    /// Parses 'InfoBattle' from JSON text.
    /// </summary>
    /// <param name="jsonText">JSON text to parse.</param>
    /// <returns>Parsed 'InfoBattle'.</returns>
    public static InfoBattle Parse(string jsonText)
    {
      // A null or empty string, or the literal text "null", yields no object at all rather than a
      // cleared one.
      if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        return null;

      // A new instance starts cleared, so any key missing from the JSON stays 0 or null. The
      // result of Load is ignored, so malformed text still returns a non-null, all-zero object.
      InfoBattle _obj = new InfoBattle();
      _obj.Load(jsonText);
      return _obj;
    }

    /// <summary>
    /// Parses 'InfoBattle' from JSON data.
    /// </summary>
    /// <param name="json">JSON data to parse.</param>
    /// <returns>Parsed 'InfoBattle'.</returns>
    public static InfoBattle Parse(JObject json)
    {
      if (json == null)
        return null;

      // As with the text overload, keys absent from the object leave their cleared defaults of 0
      // or null.
      InfoBattle _obj = new InfoBattle();
      _obj.Load(json);
      return _obj;
    }

    #endregion

    #region JSON Methods

    /// <summary>
    /// Clears all properties.
    /// </summary>
    public void Clear()
    {
      // Clear goes through the properties, so each secure field is rewritten as well as the public
      // ones. After this, getters report 0 and the map names are null. The constructor depends on
      // this to give the secure fields a value.
      sn = 0;
      seasonStartTime = 0;
      seasonEndTime = 0;
      weaknessDamageRate = 0;
      strengthDamageRate = 0;
      minMissRate = 0;
      maxMissRate = 0;
      minDodgeRate = 0;
      maxDodgeRate = 0;
      minCriticalRate = 0;
      maxCriticalRate = 0;
      criticalDamageRate = 0;
      minAtk = 0;
      maxAtk = 0;
      minHp = 0;
      maxHp = 0;
      minSpeed = 0;
      maxSpeed = 0;
      frontRowHitRatio = 0;
      turnDelay = 0;
      lastTurnDelay = 0;
      guardianLv1MapName = null;
      guardianLv2MapName = null;
      guardianLv3MapName = null;
      guardianLv4MapName = null;
      guardianLv5MapName = null;
      continueCost = 0;
      idle_speed_fast = 0;
      idle_speed_slow = 0;
      auto_mode_speed = 0;
      fast_mode_speed = 0;
      default_speed = 0;
    }

    /// <summary>
    /// Returns the primary key.
    /// 데이터 테이블에서 고유한 ID에 해당합니다. Classify Keys에 의해 식별된 ID들은 리스트에 있는 아이템일 경우 AddRawValues에 의해 반환된 배열이 되고 리스트에 있지 않는 아이템일 경우 각각의 식별 ID로 반환됩니다.
    /// </summary>
    /// <returns></returns>
    public int GetPK1()
    {
      // This is the key under which InfoBattleMap stores each entry, so two entries with the same
      // sn replace each other there.
      return sn;
    }

    /// <summary>
    /// Load JSON data from JSON text.
    /// </summary>
    /// <param name="jsonText">JSON text to load.</param>
    public bool Load(string jsonText)
    {
      // The literal text "null" is treated like an empty string and loads nothing.
      if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        return false;

      JObject _json = null;
      // A parse error is only logged. _json then stays null, so the call below logs a second
      // warning and returns false, leaving the current values untouched.
      try { _json = JObject.Parse(jsonText); }
      catch (Exception e) { Debug.LogWarning(e.ToString()); }
      return Load(_json);
    }

    /// <summary>
    /// Load JSON data from JSON object.
    /// </summary>
    /// <param name="json">JSON object to load.</param>
    public bool Load(JObject json)
    {
      // A null object reports failure without changing any field.
      if (json == null)
      {
        Debug.LogWarning("InfoBattle.Load : Cannot load JObject(null)!");
        return false;
      }

      // Only properties present in the JSON are assigned. On an instance that already holds data,
      // absent keys keep their previous values instead of being reset. Call Clear first for a full
      // replace.
      for (JToken _jToken = json.First; _jToken != null; _jToken = _jToken.Next)
      {
        // Non-property tokens are skipped. A JObject's direct children are normally properties, so
        // this is a guard.
        if (!(_jToken is JProperty))
          continue;

        JProperty _jProperty = _jToken as JProperty;
        string _key = _jProperty.Name;
        JToken _jValue = _jProperty.Value;

        // Key matching is exact and case-sensitive. Unknown keys fall to the default case and are
        // dropped silently. A renamed JSON key therefore leaves its field at the old or cleared
        // value without any warning.
        switch (_key)
        {
          case "sn": sn = JsonClassUtil.ToInteger(_jValue); break;
          // Both season bounds pass through the timestamp converter and are held as int, so they
          // follow that converter's range and units.
          case "seasonStartTime": seasonStartTime = JsonClassUtil.ToTimestamp(_jValue); break;
          case "seasonEndTime": seasonEndTime = JsonClassUtil.ToTimestamp(_jValue); break;
          // Float and int setters wrap the value in its secure type. The plain public fields such
          // as sn, continueCost and the idle speeds are stored directly.
          case "weaknessDamageRate": weaknessDamageRate = JsonClassUtil.ToFloat(_jValue); break;
          case "strengthDamageRate": strengthDamageRate = JsonClassUtil.ToFloat(_jValue); break;
          case "minMissRate": minMissRate = JsonClassUtil.ToFloat(_jValue); break;
          case "maxMissRate": maxMissRate = JsonClassUtil.ToFloat(_jValue); break;
          case "minDodgeRate": minDodgeRate = JsonClassUtil.ToFloat(_jValue); break;
          case "maxDodgeRate": maxDodgeRate = JsonClassUtil.ToFloat(_jValue); break;
          case "minCriticalRate": minCriticalRate = JsonClassUtil.ToFloat(_jValue); break;
          case "maxCriticalRate": maxCriticalRate = JsonClassUtil.ToFloat(_jValue); break;
          case "criticalDamageRate": criticalDamageRate = JsonClassUtil.ToFloat(_jValue); break;
          case "minAtk": minAtk = JsonClassUtil.ToInteger(_jValue); break;
          case "maxAtk": maxAtk = JsonClassUtil.ToInteger(_jValue); break;
          case "minHp": minHp = JsonClassUtil.ToInteger(_jValue); break;
          case "maxHp": maxHp = JsonClassUtil.ToInteger(_jValue); break;
          case "minSpeed": minSpeed = JsonClassUtil.ToInteger(_jValue); break;
          case "maxSpeed": maxSpeed = JsonClassUtil.ToInteger(_jValue); break;
          case "frontRowHitRatio": frontRowHitRatio = JsonClassUtil.ToFloat(_jValue); break;
          case "turnDelay": turnDelay = JsonClassUtil.ToFloat(_jValue); break;
          case "lastTurnDelay": lastTurnDelay = JsonClassUtil.ToFloat(_jValue); break;
          // A JSON null or missing map name leaves the field null, which the static getters pass
          // on as null.
          case "guardianLv1MapName": guardianLv1MapName = JsonClassUtil.ToString(_jValue); break;
          case "guardianLv2MapName": guardianLv2MapName = JsonClassUtil.ToString(_jValue); break;
          case "guardianLv3MapName": guardianLv3MapName = JsonClassUtil.ToString(_jValue); break;
          case "guardianLv4MapName": guardianLv4MapName = JsonClassUtil.ToString(_jValue); break;
          case "guardianLv5MapName": guardianLv5MapName = JsonClassUtil.ToString(_jValue); break;
          case "continueCost": continueCost = JsonClassUtil.ToInteger(_jValue); break;
          case "idle_speed_fast": idle_speed_fast = JsonClassUtil.ToFloat(_jValue); break;
          case "idle_speed_slow": idle_speed_slow = JsonClassUtil.ToFloat(_jValue); break;
          case "auto_mode_speed": auto_mode_speed = JsonClassUtil.ToFloat(_jValue); break;
          case "fast_mode_speed": fast_mode_speed = JsonClassUtil.ToFloat(_jValue); break;
          case "default_speed": default_speed = JsonClassUtil.ToFloat(_jValue); break;
          default: break;
      }
    }

      // True only means a non-null object was walked. It does not mean any recognised key was
      // found.
      return true;
    }

    /// <summary>
    /// Converts the object to JSON text.
    /// </summary>
    /// <returns>JSON text of the class.</returns>
    public string Store()
    {
      return Store(Formatting.None);
    }

    /// <summary>
    /// Converts the object to JSON text.
    /// </summary>
    /// <param name="formatting">Output text formatting.</param>
    /// <returns>JSON text of the class.</returns>
    public string Store(Formatting formatting)
    {
      string _jsonText = null;
      JObject _json = ToJObject();
      // If ToJObject failed, this method returns null instead of text, so callers must check the
      // result.
      if (_json != null) _jsonText = _json.ToString(formatting);
      return _jsonText;
    }

    /// <summary>
    /// Converts the object to JSON object.
    /// </summary>
    /// <returns>JSON object of the class.</returns>
    public JObject ToJObject()
    {
      // Keys are written in declaration order with the same names Load reads. A new field needs a
      // matching entry here, in Load, in Clear and in CopyFrom.
      JObject _json = null;
      try
      {
        _json = new JObject();
        _json.Add("sn", sn);
        _json.Add("seasonStartTime", seasonStartTime);
        _json.Add("seasonEndTime", seasonEndTime);
        _json.Add("weaknessDamageRate", weaknessDamageRate);
        _json.Add("strengthDamageRate", strengthDamageRate);
        _json.Add("minMissRate", minMissRate);
        _json.Add("maxMissRate", maxMissRate);
        _json.Add("minDodgeRate", minDodgeRate);
        _json.Add("maxDodgeRate", maxDodgeRate);
        _json.Add("minCriticalRate", minCriticalRate);
        _json.Add("maxCriticalRate", maxCriticalRate);
        _json.Add("criticalDamageRate", criticalDamageRate);
        _json.Add("minAtk", minAtk);
        _json.Add("maxAtk", maxAtk);
        _json.Add("minHp", minHp);
        _json.Add("maxHp", maxHp);
        _json.Add("minSpeed", minSpeed);
        _json.Add("maxSpeed", maxSpeed);
        _json.Add("frontRowHitRatio", frontRowHitRatio);
        _json.Add("turnDelay", turnDelay);
        _json.Add("lastTurnDelay", lastTurnDelay);
        _json.Add("guardianLv1MapName", guardianLv1MapName);
        _json.Add("guardianLv2MapName", guardianLv2MapName);
        _json.Add("guardianLv3MapName", guardianLv3MapName);
        _json.Add("guardianLv4MapName", guardianLv4MapName);
        _json.Add("guardianLv5MapName", guardianLv5MapName);
        _json.Add("continueCost", continueCost);
        _json.Add("idle_speed_fast", idle_speed_fast);
        _json.Add("idle_speed_slow", idle_speed_slow);
        _json.Add("auto_mode_speed", auto_mode_speed);
        _json.Add("fast_mode_speed", fast_mode_speed);
        _json.Add("default_speed", default_speed);
      }
      catch
      {
        // Any failure while building the object discards the partial result. The caller gets null,
        // not an incomplete object.
        return null;
      }
      return _json;
    }

    /// <summary>
    /// Copies all properties of 'InfoBattle'.
    /// </summary>
    /// <param name="value">Value to copy from.</param>
    public bool CopyFrom(object value)
    {
      // Any other type, or null, reports false and leaves this instance unchanged.
      if (value is InfoBattle)
        return CopyFrom((InfoBattle)value);
      return false;
    }

    /// <summary>
    /// Copies all properties of 'InfoBattle'.
    /// </summary>
    /// <param name="value">Value to copy from.</param>
    public bool CopyFrom(InfoBattle value)
    {
      // A null source leaves every field as it was and reports false.
      if (value == null)
        return false;

      // Fields are copied one by one into this instance, so references to it held elsewhere see
      // the new values. Secure fields are re-encoded through their setters rather than sharing the
      // source's wrappers. The map name strings are shared, which is harmless because strings are
      // immutable.
      sn = value.sn;
      seasonStartTime = value.seasonStartTime;
      seasonEndTime = value.seasonEndTime;
      weaknessDamageRate = value.weaknessDamageRate;
      strengthDamageRate = value.strengthDamageRate;
      minMissRate = value.minMissRate;
      maxMissRate = value.maxMissRate;
      minDodgeRate = value.minDodgeRate;
      maxDodgeRate = value.maxDodgeRate;
      minCriticalRate = value.minCriticalRate;
      maxCriticalRate = value.maxCriticalRate;
      criticalDamageRate = value.criticalDamageRate;
      minAtk = value.minAtk;
      maxAtk = value.maxAtk;
      minHp = value.minHp;
      maxHp = value.maxHp;
      minSpeed = value.minSpeed;
      maxSpeed = value.maxSpeed;
      frontRowHitRatio = value.frontRowHitRatio;
      turnDelay = value.turnDelay;
      lastTurnDelay = value.lastTurnDelay;
      guardianLv1MapName = value.guardianLv1MapName;
      guardianLv2MapName = value.guardianLv2MapName;
      guardianLv3MapName = value.guardianLv3MapName;
      guardianLv4MapName = value.guardianLv4MapName;
      guardianLv5MapName = value.guardianLv5MapName;
      continueCost = value.continueCost;
      idle_speed_fast = value.idle_speed_fast;
      idle_speed_slow = value.idle_speed_slow;
      auto_mode_speed = value.auto_mode_speed;
      fast_mode_speed = value.fast_mode_speed;
      default_speed = value.default_speed;
      return true;
    }

    #endregion
  }

  /// <summary>
  /// Map(sn:Int32, InfoBattle) class for 'InfoBattle' JSON data.
  /// </summary>
  public class InfoBattleMap : SafeDictionary<int, InfoBattle>, IJsonClassMap, IJsonClassMap<InfoBattle>
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public InfoBattleMap() : base()
    {
    }

    /// <summary>
    /// Load JSON data from JSON text.
    /// </summary>
    /// <param name="jsonText">JSON text to load.</param>
    public bool Load(string jsonText)
    {
      // The text may hold an array of entries or an object whose property values are entries. Any
      // other token type, or a parse error, returns false and adds nothing.
      if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        return false;

      try
      {
        // Parse exceptions are swallowed here without logging, unlike InfoBattle.Load.
        JToken _token = JToken.Parse(jsonText);
        if (_token is JArray)
          return Load(_token as JArray);
        else if (_token is JObject)
          return Load(_token as JObject);
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Load JSON data from JSON array.
    /// </summary>
    /// <param name="jArray">JSON array to load.</param>
    public bool Load(JArray jArray)
    {
      try
      {
        // Entries are added as they are read. If an exception stops the loop, the entries already
        // added stay in the map even though the result is false.
        foreach (JToken _jChild in jArray)
        {
          // An element that is not a JSON object becomes null through the cast, is parsed as null,
          // and is skipped.
          InfoBattle _value = InfoBattle.Parse(_jChild as JObject);
          // The entry is stored under its own sn. A later element with the same sn replaces the
          // earlier one, and entries without sn all land on key 0.
          if (_value)
            this[_value.sn] = _value;
        }
      }
      catch
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Load JSON data from JSON object.
    /// </summary>
    /// <param name="jObject">JSON object to load.</param>
    public bool Load(JObject jObject)
    {
      try
      {
        // The outer property names are not used as keys. Each child is stored under the sn it
        // carries, as in the array overload.
        foreach (JProperty _jProperty in jObject.Values<JProperty>())
        {
          JToken _jChild = _jProperty.Value;
          // A child value that is not an object yields null and is skipped.
          InfoBattle _value = InfoBattle.Parse(_jChild as JObject);
          if (_value)
            this[_value.sn] = _value;
        }
      }
      catch
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Copies all properties of 'InfoBattle'.
    /// </summary>
    /// <param name="map">Map to copy from.</param>
    public bool CopyFrom(InfoBattleMap map)
    {
      // This merges into the current map and never removes anything. Keys present only in this map
      // are kept.
      if (map == null)
        return false;

      // Copy all InfoBattle objects
      foreach (InfoBattle _value in map.Values)
      {
        // Null values in the source are skipped, so they cannot clear an existing entry.
        if (_value == null)
          continue;

        // The null branch treats a null lookup result as an absent key.
        InfoBattle _original = this[_value.sn];
        if (_original == null)
        {
          // Add new.
          this[_value.sn] = _value;
        }
        else
        {
          // An existing entry is updated in place, keeping its identity for anyone already holding
          // it. Its own CopyFrom rule applies: every field is overwritten.
          _original.CopyFrom(_value);
        }
      }

      return true;
    }

    /// <summary>
    /// Converts the object to JSON text.
    /// </summary>
    /// <returns>JSON text of the class.</returns>
    public string Store()
    {
      return Store(Formatting.None);
    }

    /// <summary>
    /// Converts the object to JSON text.
    /// </summary>
    /// <param name="formatting">Output text formatting.</param>
    /// <returns>JSON text of the class.</returns>
    public string Store(Formatting formatting)
    {
      string _jsonText = null;
      // ToJArray never returns null, so this method gives "[]" for an empty map rather than null.
      JArray _json = ToJArray();
      if (_json != null) _jsonText = _json.ToString(formatting);
      return _jsonText;
    }

    /// <summary>
    /// Converts the object to JSON array.
    /// </summary>
    /// <returns>JSON array of the class.</returns>
    public JArray ToJArray()
    {
      JArray _json = new JArray();
      // Each element is the entry's JSON object, added as a nested object that Load can read back.
      foreach (InfoBattle _value in ToValueArray())
        _json.Add(_value.ToJObject());
      return _json;
    }

    /// <summary>
    /// Returns 'InfoBattle' as text.
    /// </summary>
    public override string ToString()
    {
      // This shows only the entry count, for example "InfoBattle[3]" for three entries, and not
      // their contents.
      return string.Format("InfoBattle[{0}]", Count);
    }

    // Patch for Generics.
    InfoBattle[] IJsonClassMap<InfoBattle>.ToValueArray() { return ToValueArray(); }
  }
}
