/*
 * Holds one character's configuration as a single record, loaded from and written back to JSON.
 * The record covers identity, display paths, level, HP, defence and four attack limits, cost and
 * reward ranges, base rates, turn speeds, skill ids with hit counts and VFX indexes, AI group,
 * turn-thumbnail size and offset, growth type and three card serials. Each numeric value sits in a
 * SecureTypeForUnity field that is converted by explicit cast on every property get and set, so
 * the constructors, Clear, Load and CopyFrom all write through the properties. Parse and Load map
 * known JSON keys onto properties, and ToJObject and Store write those same keys back out. The
 * static Get_ helpers read one value from a record that may be null. sn acts as the record key
 * through GetPK1 and tags the strings built by the GetSource_ methods.
 */
namespace Info {
[System.Serializable]
public class InfoCharacter : NullCheck, IJsonClass, IJsonClassMapValue { // 對應客戶端界面上角色頁籤中看到的那種，有攻，有防，有 Hp 這種概念
    /* 類別名稱 */ public const string ClassName = "InfoCharacter";

    /* 序號 */ private SecureTypeForUnity.SecureInt m_sn;

    /* 名稱 */ public string name;

    /* 描述 */ public string description;

    /* 縮圖實體路徑 */ public string thumbnail;

    /* Modeling實體路徑 */ public string modeling;

    /* 所屬 */ private SecureTypeForUnity.SecureInt m_attribution;

    /* Lv下限 */ private SecureTypeForUnity.SecureInt m_minLv;

    /* Lv上限 */ private SecureTypeForUnity.SecureInt m_maxLv;

    /* Hp上限 */ private SecureTypeForUnity.SecureInt m_maxHp;

    /* 防禦上限 */ private SecureTypeForUnity.SecureInt m_maxDef;

    /* 地系攻擊上限 */ private SecureTypeForUnity.SecureInt m_maxEarthAtk;

    /* 火系攻擊上限 */ private SecureTypeForUnity.SecureInt m_maxFireAtk;

    /* 風系攻擊上限 */ private SecureTypeForUnity.SecureInt m_maxAirAtk;

    /* 水系攻擊上限 */ private SecureTypeForUnity.SecureInt m_maxWaterAtk;

    /* 費用下限 */ private SecureTypeForUnity.SecureInt m_minCost;

    /* 費用上限 */ private SecureTypeForUnity.SecureInt m_maxCost;

    /* 未命中基礎機率 */ private SecureTypeForUnity.SecureFloat m_baseMissRate;

    /* 閃避基礎機率 */ private SecureTypeForUnity.SecureFloat m_baseDodgeRate;

    /* 暴擊基礎機率 */ private SecureTypeForUnity.SecureFloat m_baseCritRate;

    /* 初始轉數(0以上之整數) */ private SecureTypeForUnity.SecureInt m_start_speed;

    /* 行動輪轉數(1以上之整數) */ private SecureTypeForUnity.SecureInt m_speed;

    /* 擊倒給與金幣值下限 */ private SecureTypeForUnity.SecureInt m_minGiveGold;

    /* 擊倒給與金幣值上限 */ private SecureTypeForUnity.SecureInt m_maxGiveGold;

    /* 擊倒給與經驗值下限 */ private SecureTypeForUnity.SecureInt m_minGiveExp;

    /* 擊倒給與經驗值上限 */ private SecureTypeForUnity.SecureInt m_maxGiveExp;

    /* 擊倒寶箱限定卡片1 */ private SecureTypeForUnity.SecureInt m_treasurePkgCardSN1;

    /* 一般攻擊ISSN */ private SecureTypeForUnity.SecureInt m_attack_issn;

    /* 一般攻擊VFX包中的索引值 */ private SecureTypeForUnity.SecureInt m_attack_vfx;

    /* 必殺技ISSN */ private SecureTypeForUnity.SecureInt m_smash_issn;

    /* 必殺技攻擊次數 */ private SecureTypeForUnity.SecureInt m_smash_ratio;

    /* 必殺技VFX包中的索引值 */ private SecureTypeForUnity.SecureInt m_smash_vfx;

    /* 特殊技ISSN */ private SecureTypeForUnity.SecureInt m_spell_issn;

    /* 特殊技攻擊次數 */ private SecureTypeForUnity.SecureInt m_spell_ratio;

    /* 特殊技VFX包中的索引值 */ private SecureTypeForUnity.SecureInt m_spell_vfx;

    /* 究極技ISSN */ private SecureTypeForUnity.SecureInt m_ultimate_issn;

    /* 究極技攻擊次數 */ private SecureTypeForUnity.SecureInt m_ultimate_ratio;

    /* 究極技VFX包中的索引值 */ private SecureTypeForUnity.SecureInt m_ultimate_vfx;

    /* 被動技ISSN */ private SecureTypeForUnity.SecureInt m_passive_issn;

    /* AI群組 */ private SecureTypeForUnity.SecureInt m_aiGroup;

    /* 回合制縮圖大小X */ private SecureTypeForUnity.SecureFloat m_turnThumSizeX;

    /* 回合制縮圖大小Y */ private SecureTypeForUnity.SecureFloat m_turnThumSizeY;

    /* 回合制縮圖偏移X */ private SecureTypeForUnity.SecureFloat m_turnThumOffsetX;

    /* 回合制縮圖偏移Y */ private SecureTypeForUnity.SecureFloat m_turnThumOffsetY;

    /* 成長類型 */ private SecureTypeForUnity.SecureInt m_growthType;

    /* 寶箱限定排除卡片2 */ private SecureTypeForUnity.SecureInt m_treasurePkgCardSN2;

    /* 寶箱限定排除卡片3 */ private SecureTypeForUnity.SecureInt m_treasurePkgCardSN3;
    #region class functions
    /// <summary>
    /// The default constructor runs Clear, so every secure field is assigned through its setter
    /// before any getter reads it, and a new record starts at zeros, null strings and
    /// AttrType.None.
    /// </summary>
    public InfoCharacter() {
        Clear();
    }

    /// <summary>
    /// Assigns each argument through its property in the same order as the fields are declared.
    /// Most parameters are plain ints, so an argument passed in the wrong position still compiles,
    /// and every call site must follow this exact order when a field is added.
    /// </summary>
    public InfoCharacter(int sn, string name, string description, string thumbnail, string modeling, AttrType attribution, int minLv, int maxLv, int maxHp, int maxDef, int maxEarthAtk, int maxFireAtk, int maxAirAtk, int maxWaterAtk, int minCost, int maxCost, float baseMissRate, float baseDodgeRate, float baseCritRate, int start_speed, int speed, int minGiveGold, int maxGiveGold, int minGiveExp, int maxGiveExp, int treasurePkgCardSN1, int attack_issn, int attack_vfx, int smash_issn, int smash_ratio, int smash_vfx, int spell_issn, int spell_ratio, int spell_vfx, int ultimate_issn, int ultimate_ratio, int ultimate_vfx, int passive_issn, int aiGroup, float turnThumSizeX, float turnThumSizeY, float turnThumOffsetX, float turnThumOffsetY, int growthType, int treasurePkgCardSN2, int treasurePkgCardSN3) {
        // The `this.` prefix is needed because each parameter shadows the property of the same
        // name; without it the parameter would be assigned to itself and the record would keep its
        // default value.
        this.sn = sn;
        this.name = name;
        this.description = description;
        this.thumbnail = thumbnail;
        this.modeling = modeling;
        // attribution arrives as an AttrType, and its setter stores the enum's numeric value in a
        // SecureInt field.
        this.attribution = attribution;
        this.minLv = minLv;
        this.maxLv = maxLv;
        this.maxHp = maxHp;
        this.maxDef = maxDef;
        this.maxEarthAtk = maxEarthAtk;
        this.maxFireAtk = maxFireAtk;
        this.maxAirAtk = maxAirAtk;
        this.maxWaterAtk = maxWaterAtk;
        this.minCost = minCost;
        this.maxCost = maxCost;
        this.baseMissRate = baseMissRate;
        this.baseDodgeRate = baseDodgeRate;
        this.baseCritRate = baseCritRate;
        this.start_speed = start_speed;
        this.speed = speed;
        this.minGiveGold = minGiveGold;
        this.maxGiveGold = maxGiveGold;
        this.minGiveExp = minGiveExp;
        this.maxGiveExp = maxGiveExp;
        this.treasurePkgCardSN1 = treasurePkgCardSN1;
        this.attack_issn = attack_issn;
        this.attack_vfx = attack_vfx;
        this.smash_issn = smash_issn;
        this.smash_ratio = smash_ratio;
        this.smash_vfx = smash_vfx;
        this.spell_issn = spell_issn;
        this.spell_ratio = spell_ratio;
        this.spell_vfx = spell_vfx;
        this.ultimate_issn = ultimate_issn;
        this.ultimate_ratio = ultimate_ratio;
        this.ultimate_vfx = ultimate_vfx;
        this.passive_issn = passive_issn;
        this.aiGroup = aiGroup;
        this.turnThumSizeX = turnThumSizeX;
        this.turnThumSizeY = turnThumSizeY;
        this.turnThumOffsetX = turnThumOffsetX;
        this.turnThumOffsetY = turnThumOffsetY;
        this.growthType = growthType;
        this.treasurePkgCardSN2 = treasurePkgCardSN2;
        this.treasurePkgCardSN3 = treasurePkgCardSN3;
    }

    /// <summary>
    /// Returns the same constant for every instance; the GetSource_ methods use the same constant
    /// as the first part of the tags they build.
    /// </summary>
    public string GetClassName() {
        return InfoCharacter.ClassName;
    }


    /// <summary>
    /// 序號
    /// </summary>
    public int sn
    {
        // Each read converts the stored SecureInt back to int by explicit cast, so reading the
        // property runs a conversion rather than a plain field load. This value is also what
        // GetPK1 returns.
        get
        {
            return (int)m_sn;
        }
        set
        {
            // The setter wraps the int in a SecureInt by explicit cast. Every int property in this
            // class uses this same get and set pair over its own m_ field.
            m_sn = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 所屬
    /// </summary>
    public AttrType attribution
    {
        get
        {
            // The value is converted twice on each read, SecureInt to int and then int to
            // AttrType. A number with no named AttrType member still casts without error and comes
            // back as that raw value.
            return (AttrType)((int)m_attribution);
        }
        set
        {
            // Writing stores the enum's integer, so the pair round-trips any AttrType value. For
            // example, (AttrType)7 is stored as 7 and read back as (AttrType)7.
            m_attribution = (SecureTypeForUnity.SecureInt)((int)value);
        }
    }
    
    /// <summary>
    /// Lv下限
    /// </summary>
    public int minLv
    {
        get
        {
            return (int)m_minLv;
        }
        set
        {
            // Nothing here or in maxLv checks that minLv <= maxLv. The same holds for the Cost,
            // GiveGold and GiveExp pairs: each bound is stored on its own, so keeping the order
            // right depends on the data.
            m_minLv = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// Lv上限
    /// </summary>
    public int maxLv
    {
        get
        {
            return (int)m_maxLv;
        }
        set
        {
            m_maxLv = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// Hp上限
    /// </summary>
    public int maxHp
    {
        get
        {
            return (int)m_maxHp;
        }
        set
        {
            m_maxHp = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 防禦上限
    /// </summary>
    public int maxDef
    {
        get
        {
            return (int)m_maxDef;
        }
        set
        {
            m_maxDef = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 地系攻擊上限
    /// </summary>
    public int maxEarthAtk
    {
        get
        {
            return (int)m_maxEarthAtk;
        }
        set
        {
            m_maxEarthAtk = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 火系攻擊上限
    /// </summary>
    public int maxFireAtk
    {
        get
        {
            return (int)m_maxFireAtk;
        }
        set
        {
            m_maxFireAtk = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 風系攻擊上限
    /// </summary>
    public int maxAirAtk
    {
        get
        {
            return (int)m_maxAirAtk;
        }
        set
        {
            m_maxAirAtk = (SecureTypeForUnity.SecureInt)value;
        }
    }

    /// <summary>
    /// 水系攻擊上限
    /// </summary>
    public int maxWaterAtk
    {
        get
        {
            return (int)m_maxWaterAtk;
        }
        set
        {
            m_maxWaterAtk = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 費用下限
    /// </summary>
    public int minCost
    {
        get
        {
            return (int)m_minCost;
        }
        set
        {
            m_minCost = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 費用上限
    /// </summary>
    public int maxCost
    {
        get
        {
            return (int)m_maxCost;
        }
        set
        {
            m_maxCost = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 未命中基礎機率
    /// </summary>
    public float baseMissRate
    {
        get
        {
            // Float properties follow the int pattern but use SecureFloat. No range or NaN check
            // is made, so a rate is kept exactly as given, whatever scale the data uses.
            return (float)m_baseMissRate;
        }
        set
        {
            m_baseMissRate = (SecureTypeForUnity.SecureFloat)value;
        }
    }

    /// <summary>
    /// 閃避基礎機率
    /// </summary>
    public float baseDodgeRate
    {
        get
        {
            return (float)m_baseDodgeRate;
        }
        set
        {
            m_baseDodgeRate = (SecureTypeForUnity.SecureFloat)value;
        }
    }
    
    /// <summary>
    /// 暴擊基礎機率
    /// </summary>
    public float baseCritRate
    {
        get
        {
            return (float)m_baseCritRate;
        }
        set
        {
            m_baseCritRate = (SecureTypeForUnity.SecureFloat)value;
        }
    }
    
    /// <summary>
    /// 初始轉數(0以上之整數)
    /// </summary>
    public int start_speed
    {
        get
        {
            return (int)m_start_speed;
        }
        set
        {
            // The summary asks for an integer of 0 or more, but the setter accepts any int,
            // negatives included; the range has to be kept by whoever writes the value.
            m_start_speed = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 行動輪轉數(1以上之整數)
    /// </summary>
    public int speed
    {
        get
        {
            return (int)m_speed;
        }
        set
        {
            // The rule that speed is 1 or more is not enforced here. Zero or negative values from
            // the constructor, from Load or from CopyFrom are stored unchanged, so code that
            // divides by or steps with speed must allow for them.
            m_speed = (SecureTypeForUnity.SecureInt)value;
        }
    }

    /// <summary>
    /// 擊倒給與金幣值下限
    /// </summary>
    public int minGiveGold
    {
        get
        {
            return (int)m_minGiveGold;
        }
        set
        {
            m_minGiveGold = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 擊倒給與金幣值上限
    /// </summary>
    public int maxGiveGold
    {
        get
        {
            return (int)m_maxGiveGold;
        }
        set
        {
            m_maxGiveGold = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 擊倒給與經驗值下限
    /// </summary>
    public int minGiveExp
    {
        get
        {
            return (int)m_minGiveExp;
        }
        set
        {
            m_minGiveExp = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 擊倒給與經驗值上限
    /// </summary>
    public int maxGiveExp
    {
        get
        {
            return (int)m_maxGiveExp;
        }
        set
        {
            m_maxGiveExp = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 擊倒寶箱限定卡片1
    /// </summary>
    public int treasurePkgCardSN1
    {
        get
        {
            return (int)m_treasurePkgCardSN1;
        }
        set
        {
            m_treasurePkgCardSN1 = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 一般攻擊ISSN
    /// </summary>
    public int attack_issn
    {
        get
        {
            return (int)m_attack_issn;
        }
        set
        {
            m_attack_issn = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 一般攻擊VFX包中的索引值
    /// </summary>
    public int attack_vfx
    {
        get
        {
            return (int)m_attack_vfx;
        }
        set
        {
            m_attack_vfx = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 必殺技ISSN
    /// </summary>
    public int smash_issn
    {
        get
        {
            return (int)m_smash_issn;
        }
        set
        {
            m_smash_issn = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 必殺技攻擊次數
    /// </summary>
    public int smash_ratio
    {
        get
        {
            return (int)m_smash_ratio;
        }
        set
        {
            m_smash_ratio = (SecureTypeForUnity.SecureInt)value;
        }
    }

    /// <summary>
    /// 必殺技VFX包中的索引值
    /// </summary>
    public int smash_vfx
    {
        get
        {
            return (int)m_smash_vfx;
        }
        set
        {
            m_smash_vfx = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 特殊技ISSN
    /// </summary>
    public int spell_issn
    {
        get
        {
            return (int)m_spell_issn;
        }
        set
        {
            m_spell_issn = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 特殊技攻擊次數
    /// </summary>
    public int spell_ratio
    {
        get
        {
            return (int)m_spell_ratio;
        }
        set
        {
            m_spell_ratio = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 特殊技VFX包中的索引值
    /// </summary>
    public int spell_vfx
    {
        get
        {
            return (int)m_spell_vfx;
        }
        set
        {
            m_spell_vfx = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 究極技ISSN
    /// </summary>
    public int ultimate_issn
    {
        get
        {
            return (int)m_ultimate_issn;
        }
        set
        {
            m_ultimate_issn = (SecureTypeForUnity.SecureInt)value;
        }
    }

    /// <summary>
    /// 究極技攻擊次數
    /// </summary>
    public int ultimate_ratio
    {
        get
        {
            return (int)m_ultimate_ratio;
        }
        set
        {
            m_ultimate_ratio = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 究極技VFX包中的索引值
    /// </summary>
    public int ultimate_vfx
    {
        get
        {
            return (int)m_ultimate_vfx;
        }
        set
        {
            m_ultimate_vfx = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 被動技ISSN
    /// </summary>
    public int passive_issn
    {
        get
        {
            return (int)m_passive_issn;
        }
        set
        {
            m_passive_issn = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// AI群組
    /// </summary>
    public int aiGroup
    {
        get
        {
            return (int)m_aiGroup;
        }
        set
        {
            m_aiGroup = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 回合制縮圖大小X
    /// </summary>
    public float turnThumSizeX
    {
        get
        {
            return (float)m_turnThumSizeX;
        }
        set
        {
            m_turnThumSizeX = (SecureTypeForUnity.SecureFloat)value;
        }
    }
    
    /// <summary>
    /// 回合制縮圖大小Y
    /// </summary>
    public float turnThumSizeY
    {
        get
        {
            return (float)m_turnThumSizeY;
        }
        set
        {
            m_turnThumSizeY = (SecureTypeForUnity.SecureFloat)value;
        }
    }
    
    /// <summary>
    /// 回合制縮圖偏移X
    /// </summary>
    public float turnThumOffsetX
    {
        get
        {
            return (float)m_turnThumOffsetX;
        }
        set
        {
            m_turnThumOffsetX = (SecureTypeForUnity.SecureFloat)value;
        }
    }

    /// <summary>
    /// 回合制縮圖偏移Y
    /// </summary>
    public float turnThumOffsetY
    {
        get
        {
            return (float)m_turnThumOffsetY;
        }
        set
        {
            m_turnThumOffsetY = (SecureTypeForUnity.SecureFloat)value;
        }
    }
    
    /// <summary>
    /// 成長類型
    /// </summary>
    public int growthType
    {
        get
        {
            return (int)m_growthType;
        }
        set
        {
            m_growthType = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 寶箱限定排除卡片2
    /// </summary>
    public int treasurePkgCardSN2
    {
        get
        {
            return (int)m_treasurePkgCardSN2;
        }
        set
        {
            m_treasurePkgCardSN2 = (SecureTypeForUnity.SecureInt)value;
        }
    }
    
    /// <summary>
    /// 寶箱限定排除卡片3
    /// </summary>
    public int treasurePkgCardSN3
    {
        get
        {
            return (int)m_treasurePkgCardSN3;
        }
        set
        {
            m_treasurePkgCardSN3 = (SecureTypeForUnity.SecureInt)value;
        }
    }

    /// <summary>
    /// Null-safe static reader that returns value.sn, or 0 for a null record, so callers can use a
    /// lookup result without checking it first. A record whose sn really is 0 gives the same result
    /// as a missing record.
    /// </summary>
    public static int Get_sn(InfoCharacter value) {
        return (value != null) ? value.sn : 0; // 序號
    }

    /// <summary>
    /// Reference-typed fields fall back to null rather than 0 when the record is null, so callers
    /// still need a null check on the string itself.
    /// </summary>
    public static string Get_name(InfoCharacter value) {
        return (value != null) ? value.name : null; // 名稱
    }
    /// <summary>
    /// Builds a tag from the class name, the field name and the record key. For sn 12 it returns
    /// "InfoCharacter.name.sn=12". It is an instance method, so unlike Get_name it needs a non-null
    /// record.
    /// </summary>
    public string GetSource_name() {
        string retValue;
        retValue = InfoCharacter.ClassName + ".name";
        retValue += ".sn=" + this.GetPK1().ToString();
        return retValue;
    } // public string GetSource_name() {

    public static string Get_description(InfoCharacter value) {
        return (value != null) ? value.description : null; // 描述
    }
    /// <summary>
    /// Uses the same format for description; for example, sn 5 gives
    /// "InfoCharacter.description.sn=5". Only the four string fields (name, description, thumbnail,
    /// modeling) have a GetSource_ method.
    /// </summary>
    public string GetSource_description() {
        string retValue;
        retValue = InfoCharacter.ClassName + ".description";
        retValue += ".sn=" + this.GetPK1().ToString();
        return retValue;
    } // public string GetSource_description() {

    public static string Get_thumbnail(InfoCharacter value) {
        return (value != null) ? value.thumbnail : null; // 縮圖實體路徑
    }
    public string GetSource_thumbnail() {
        string retValue;
        retValue = InfoCharacter.ClassName + ".thumbnail";
        retValue += ".sn=" + this.GetPK1().ToString();
        return retValue;
    } // public string GetSource_thumbnail() {

    public static string Get_modeling(InfoCharacter value) {
        return (value != null) ? value.modeling : null; // Modeling實體路徑
    }
    public string GetSource_modeling() {
        string retValue;
        retValue = InfoCharacter.ClassName + ".modeling";
        retValue += ".sn=" + this.GetPK1().ToString();
        return retValue;
    } // public string GetSource_modeling() {

    /// <summary>
    /// A null record gives AttrType.None, the same value Clear assigns, so a cleared record and a
    /// missing record read alike.
    /// </summary>
    public static AttrType Get_attribution(InfoCharacter value) {
        return (value != null) ? value.attribution : AttrType.None; // 所屬
    }

    public static int Get_minLv(InfoCharacter value) {
        return (value != null) ? value.minLv : 0; // Lv下限
    }

    public static int Get_maxLv(InfoCharacter value) {
        return (value != null) ? value.maxLv : 0; // Lv上限
    }

    public static int Get_maxHp(InfoCharacter value) {
        return (value != null) ? value.maxHp : 0; // Hp上限
    }

    public static int Get_maxDef(InfoCharacter value) {
        return (value != null) ? value.maxDef : 0; // 防禦上限
    }

    public static int Get_maxEarthAtk(InfoCharacter value) {
        return (value != null) ? value.maxEarthAtk : 0; // 土系攻擊上限
    }

    public static int Get_maxFireAtk(InfoCharacter value) {
        return (value != null) ? value.maxFireAtk : 0; // 火系攻擊上限
    }

    public static int Get_maxAirAtk(InfoCharacter value) {
        return (value != null) ? value.maxAirAtk : 0; // 風系攻擊上限
    }

    public static int Get_maxWaterAtk(InfoCharacter value) {
        return (value != null) ? value.maxWaterAtk : 0; // 水系攻擊上限
    }

    public static int Get_minCost(InfoCharacter value) {
        return (value != null) ? value.minCost : 0; // 費用下限
    }

    public static int Get_maxCost(InfoCharacter value) {
        return (value != null) ? value.maxCost : 0; // 費用上限
    }

    /// <summary>
    /// The float readers return the literal 0, which becomes 0f, when the record is null.
    /// </summary>
    public static float Get_baseMissRate(InfoCharacter value) {
        return (value != null) ? value.baseMissRate : 0; // 未命中基礎機率
    }

    public static float Get_baseDodgeRate(InfoCharacter value) {
        return (value != null) ? value.baseDodgeRate : 0; // 閃避基礎機率
    }

    public static float Get_baseCritRate(InfoCharacter value) {
        return (value != null) ? value.baseCritRate : 0; // 暴擊基礎機率
    }

    public static int Get_start_speed(InfoCharacter value) {
        return (value != null) ? value.start_speed : 0; // 初始轉數(0以上之整數)
    }

    public static int Get_speed(InfoCharacter value) {
        return (value != null) ? value.speed : 0; // 行動輪轉數(1以上之整數)
    }

    public static int Get_minGiveGold(InfoCharacter value) {
        return (value != null) ? value.minGiveGold : 0; // 擊倒給與金幣值下限
    }

    public static int Get_maxGiveGold(InfoCharacter value) {
        return (value != null) ? value.maxGiveGold : 0; // 擊倒給與金幣值上限
    }

    public static int Get_minGiveExp(InfoCharacter value) {
        return (value != null) ? value.minGiveExp : 0; // 擊倒給與經驗值下限
    }

    public static int Get_maxGiveExp(InfoCharacter value) {
        return (value != null) ? value.maxGiveExp : 0; // 擊倒給與經驗值上限
    }

    public static int Get_treasurePkgCardSN1(InfoCharacter value) {
        return (value != null) ? value.treasurePkgCardSN1 : 0; // 寶箱限定卡片1
    }

    public static int Get_attack_issn(InfoCharacter value) {
        return (value != null) ? value.attack_issn : 0; // 一般攻擊ISSN
    }

    public static int Get_attack_vfx(InfoCharacter value) {
        return (value != null) ? value.attack_vfx : 0; // 一般攻擊VFX包中的索引值
    }

    public static int Get_smash_issn(InfoCharacter value) {
        return (value != null) ? value.smash_issn : 0; // 必殺技ISSN
    }

    public static int Get_smash_ratio(InfoCharacter value) {
        return (value != null) ? value.smash_ratio : 0; // 必殺技攻擊次數
    }

    public static int Get_smash_vfx(InfoCharacter value) {
        return (value != null) ? value.smash_vfx : 0; // 必殺技VFX包中的索引值
    }

    public static int Get_spell_issn(InfoCharacter value) {
        return (value != null) ? value.spell_issn : 0; // 特殊技ISSN
    }

    public static int Get_spell_ratio(InfoCharacter value) {
        return (value != null) ? value.spell_ratio : 0; // 特殊技攻擊次數
    }

    public static int Get_spell_vfx(InfoCharacter value) {
        return (value != null) ? value.spell_vfx : 0; // 特殊技VFX包中的索引值
    }

    public static int Get_ultimate_issn(InfoCharacter value) {
        return (value != null) ? value.ultimate_issn : 0; // 究極技ISSN
    }

    public static int Get_ultimate_ratio(InfoCharacter value) {
        return (value != null) ? value.ultimate_ratio : 0; // 究極技攻擊次數
    }

    public static int Get_ultimate_vfx(InfoCharacter value) {
        return (value != null) ? value.ultimate_vfx : 0; // 究極技VFX包中的索引值
    }

    public static int Get_passive_issn(InfoCharacter value) {
        return (value != null) ? value.passive_issn : 0; // 被動技ISSN
    }

    public static int Get_aiGroup(InfoCharacter value) {
        return (value != null) ? value.aiGroup : 0; // AI群組
    }

    public static float Get_turnThumSizeX(InfoCharacter value) {
        return (value != null) ? value.turnThumSizeX : 0; // 回合制縮圖大小X
    }

    public static float Get_turnThumSizeY(InfoCharacter value) {
        return (value != null) ? value.turnThumSizeY : 0; // 回合制縮圖大小Y
    }

    public static float Get_turnThumOffsetX(InfoCharacter value) {
        return (value != null) ? value.turnThumOffsetX : 0; // 回合制縮圖偏移X
    }

    public static float Get_turnThumOffsetY(InfoCharacter value) {
        return (value != null) ? value.turnThumOffsetY : 0; // 回合制縮圖偏移Y
    }

    public static int Get_growthType(InfoCharacter value) {
        return (value != null) ? value.growthType : 0; // 成長類型
    }

    public static int Get_treasurePkgCardSN2(InfoCharacter value) {
        return (value != null) ? value.treasurePkgCardSN2 : 0; // 寶箱限定排除卡片2
    }

    public static int Get_treasurePkgCardSN3(InfoCharacter value) {
        return (value != null) ? value.treasurePkgCardSN3 : 0; // 寶箱限定排除卡片3
    }

    /// <summary>
    /// 將 JSON 字串解析為 InfoCharacter 物件.
    /// </summary>
    /// <param name="jsonText">JSON 字串。</param>
    /// <returns>失敗則為null。</returns>
    public static InfoCharacter Parse(string jsonText) {
        // Null text, empty text or the literal text "null" returns null before anything is
        // allocated; "null" is how a null object looks once serialized.
        if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
            return null;
        }
        // Any other text produces a new record that starts from Clear's defaults. The bool that
        // Load returns is not checked, so text that fails to parse still returns a record holding
        // default values, and keys missing from valid JSON keep their defaults.
        InfoCharacter retValue = new InfoCharacter();
        retValue.Load(jsonText);
        return retValue;
    } // public static InfoCharacter Parse(string jsonText) {

    public static InfoCharacter Parse(Newtonsoft.Json.Linq.JObject json) {
        // Only a null JObject is rejected. An empty object {} returns a record with every field at
        // its default.
        if (json == null) { // json 不存在
            return null;
        }
        InfoCharacter retValue;
        retValue = new InfoCharacter();
        retValue.Load(json);
        return retValue;
    } // public static InfoCharacter Parse(Newtonsoft.Json.Linq.JObject json) {

    /// <summary>
    /// Resets every field through its setter to 0, null or AttrType.None. Load does not call this,
    /// so call Clear first when reloading into a used instance, or values from the earlier load
    /// will remain.
    /// </summary>
    public void Clear() {
        this.sn = 0;
        this.name = null;
        this.description = null;
        this.thumbnail = null;
        this.modeling = null;
        this.attribution = AttrType.None;
        this.minLv = 0;
        this.maxLv = 0;
        this.maxHp = 0;
        this.maxDef = 0;
        this.maxEarthAtk = 0;
        this.maxFireAtk = 0;
        this.maxAirAtk = 0;
        this.maxWaterAtk = 0;
        this.minCost = 0;
        this.maxCost = 0;
        this.baseMissRate = 0;
        this.baseDodgeRate = 0;
        this.baseCritRate = 0;
        this.start_speed = 0;
        this.speed = 0;
        this.minGiveGold = 0;
        this.maxGiveGold = 0;
        this.minGiveExp = 0;
        this.maxGiveExp = 0;
        this.treasurePkgCardSN1 = 0;
        this.attack_issn = 0;
        this.attack_vfx = 0;
        this.smash_issn = 0;
        this.smash_ratio = 0;
        this.smash_vfx = 0;
        this.spell_issn = 0;
        this.spell_ratio = 0;
        this.spell_vfx = 0;
        this.ultimate_issn = 0;
        this.ultimate_ratio = 0;
        this.ultimate_vfx = 0;
        this.passive_issn = 0;
        this.aiGroup = 0;
        this.turnThumSizeX = 0;
        this.turnThumSizeY = 0;
        this.turnThumOffsetX = 0;
        this.turnThumOffsetY = 0;
        this.growthType = 0;
        this.treasurePkgCardSN2 = 0;
        this.treasurePkgCardSN3 = 0;
    } // public void Clear() {

    public int GetPK1() {
        // sn is the single key field. GetSource_ appends this value, and a record that was never
        // loaded reports 0.
        return this.sn; // 序號
    } // public int GetPK1() {

    public bool Load(string jsonText) {
        // Applies the same null, empty and "null" check as Parse, returning false and leaving
        // every field unchanged.
        if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
            return false;
        }
        Newtonsoft.Json.Linq.JObject json = null;
        // A parse exception is logged as a warning and then swallowed. json stays null, so the
        // Load call below logs a second warning and returns false without changing any field.
        try {
            json = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
        } catch (System.Exception ex) {
            UnityEngine.Debug.LogWarning(ex.ToString());
        }
        return this.Load(json);
    } // public bool Load(string jsonText) {

    /// <summary>
    /// Overlays the object's values onto this record. Keys that are present overwrite the matching
    /// field, keys that are absent leave the current value, and unknown keys are dropped. It
    /// returns true whenever json is non-null, even if no key matched.
    /// </summary>
    public bool Load(Newtonsoft.Json.Linq.JObject json) {
        if (json == null) { // json 不存在
            UnityEngine.Debug.LogWarning("InfoCharacter.Load : Cannot load JObject(null)!");
            return false;
        }

        // Only the object's direct children are walked. Each known key's value is converted by
        // JsonClassUtil and assigned through the property setter.
        foreach (Newtonsoft.Json.Linq.JToken token in json.Children()) {
            // Only JProperty tokens carry a name and value pair, so any other kind of child is
            // skipped.
            if (!(token is Newtonsoft.Json.Linq.JProperty)) {
                continue;
            }
            Newtonsoft.Json.Linq.JProperty property = token as Newtonsoft.Json.Linq.JProperty;
            string key = property.Name;
            Newtonsoft.Json.Linq.JToken value = property.Value;

            // A C# switch on a string compares exactly and is case-sensitive, so keys such as "SN"
            // or "maxhp" fall through to default and are ignored.
            switch (key) {
                case "sn": sn = JsonClassUtil.ToInteger(value); break; // 序號
                case "name": name = JsonClassUtil.ToString(value); break; // 名稱
                case "description": description = JsonClassUtil.ToString(value); break; // 描述
                case "thumbnail": thumbnail = JsonClassUtil.ToString(value); break; // 縮圖實體路徑
                case "modeling": modeling = JsonClassUtil.ToString(value); break; // Modeling實體路徑
                // The JSON number is read as an integer and cast to AttrType, with no check that
                // it matches a named member.
                case "attribution": attribution = (AttrType)JsonClassUtil.ToInteger(value); break; // 所屬
                case "minLv": minLv = JsonClassUtil.ToInteger(value); break; // Lv下限
                case "maxLv": maxLv = JsonClassUtil.ToInteger(value); break; // Lv上限
                case "maxHp": maxHp = JsonClassUtil.ToInteger(value); break; // Hp上限
                case "maxDef": maxDef = JsonClassUtil.ToInteger(value); break; // 防禦上限
                case "maxEarthAtk": maxEarthAtk = JsonClassUtil.ToInteger(value); break; // 土系攻擊上限
                case "maxFireAtk": maxFireAtk = JsonClassUtil.ToInteger(value); break; // 火系攻擊上限
                case "maxAirAtk": maxAirAtk = JsonClassUtil.ToInteger(value); break; // 風系攻擊上限
                case "maxWaterAtk": maxWaterAtk = JsonClassUtil.ToInteger(value); break; // 水系攻擊上限
                case "minCost": minCost = JsonClassUtil.ToInteger(value); break; // 費用下限
                case "maxCost": maxCost = JsonClassUtil.ToInteger(value); break; // 費用上限
                // Float properties are read with ToFloat and all other numeric fields with
                // ToInteger. When adding a field, match the converter to the property's type.
                case "baseMissRate": baseMissRate = JsonClassUtil.ToFloat(value); break; // 未命中基礎機率
                case "baseDodgeRate": baseDodgeRate = JsonClassUtil.ToFloat(value); break; // 閃避基礎機率
                case "baseCritRate": baseCritRate = JsonClassUtil.ToFloat(value); break; // 暴擊基礎機率
                case "start_speed": start_speed = JsonClassUtil.ToInteger(value); break; // 初始轉數(0以上之整數)
                case "speed": speed = JsonClassUtil.ToInteger(value); break; // 行動輪轉數(1以上之整數)
                case "minGiveGold": minGiveGold = JsonClassUtil.ToInteger(value); break; // 擊倒給與金幣值下限
                case "maxGiveGold": maxGiveGold = JsonClassUtil.ToInteger(value); break; // 擊倒給與金幣值上限
                case "minGiveExp": minGiveExp = JsonClassUtil.ToInteger(value); break; // 擊倒給與經驗值下限
                case "maxGiveExp": maxGiveExp = JsonClassUtil.ToInteger(value); break; // 擊倒給與經驗值上限
                case "treasurePkgCardSN1": treasurePkgCardSN1 = JsonClassUtil.ToInteger(value); break; // 擊倒寶箱限定卡片1
                case "attack_issn": attack_issn = JsonClassUtil.ToInteger(value); break; // 一般攻擊ISSN
                case "attack_vfx": attack_vfx = JsonClassUtil.ToInteger(value); break; // 一般攻擊VFX包中的索引值
                case "smash_issn": smash_issn = JsonClassUtil.ToInteger(value); break; // 必殺技ISSN
                case "smash_ratio": smash_ratio = JsonClassUtil.ToInteger(value); break; // 必殺技攻擊次數
                case "smash_vfx": smash_vfx = JsonClassUtil.ToInteger(value); break; // 必殺技VFX包中的索引值
                case "spell_issn": spell_issn = JsonClassUtil.ToInteger(value); break; // 特殊技ISSN
                case "spell_ratio": spell_ratio = JsonClassUtil.ToInteger(value); break; // 特殊技攻擊次數
                case "spell_vfx": spell_vfx = JsonClassUtil.ToInteger(value); break; // 特殊技VFX包中的索引值
                case "ultimate_issn": ultimate_issn = JsonClassUtil.ToInteger(value); break; // 究極技ISSN
                case "ultimate_ratio": ultimate_ratio = JsonClassUtil.ToInteger(value); break; // 究極技攻擊次數
                case "ultimate_vfx": ultimate_vfx = JsonClassUtil.ToInteger(value); break; // 究極技VFX包中的索引值
                case "passive_issn": passive_issn = JsonClassUtil.ToInteger(value); break; // 被動技ISSN
                case "aiGroup": aiGroup = JsonClassUtil.ToInteger(value); break; // AI群組
                case "turnThumSizeX": turnThumSizeX = JsonClassUtil.ToFloat(value); break; // 回合制縮圖大小X
                case "turnThumSizeY": turnThumSizeY = JsonClassUtil.ToFloat(value); break; // 回合制縮圖大小Y
                case "turnThumOffsetX": turnThumOffsetX = JsonClassUtil.ToFloat(value); break; // 回合制縮圖偏移X
                case "turnThumOffsetY": turnThumOffsetY = JsonClassUtil.ToFloat(value); break; // 回合制縮圖偏移Y
                case "growthType": growthType = JsonClassUtil.ToInteger(value); break; // 成長類型
                case "treasurePkgCardSN2": treasurePkgCardSN2 = JsonClassUtil.ToInteger(value); break; // 寶箱限定排除卡片2
                case "treasurePkgCardSN3": treasurePkgCardSN3 = JsonClassUtil.ToInteger(value); break; // 寶箱限定排除卡片3
                // Unrecognized keys are ignored, so extra columns in the data do not fail the load
                // and are not kept.
                default: break;
            } // switch (key) {
        } // foreach (JToken token in json.Children()) {
        // True only means that json was a non-null object, not that any field was found or
        // changed.
        return true;
    } // public bool Load(Newtonsoft.Json.Linq.JObject json) {

    public string Store() {
        // The default overload produces compact single-line JSON; pass Formatting.Indented to the
        // other overload for readable output.
        return this.Store(Newtonsoft.Json.Formatting.None);
    }

    public string Store(Newtonsoft.Json.Formatting formatting) {
        string retValue = null;
        Newtonsoft.Json.Linq.JObject objJson = this.ToJObject();
        // ToJObject returns null when building the object throws, and in that case Store also
        // returns null rather than throwing.
        if (objJson != null) {
            retValue = objJson.ToString(formatting);
        }
        return retValue;
    } // public string Store(Newtonsoft.Json.Formatting formatting) {

    /// <summary>
    /// Writes every field under the same key that Load reads, so a Store followed by a Load gives
    /// back the same values. Null strings are written as JSON null values.
    /// </summary>
    public Newtonsoft.Json.Linq.JObject ToJObject() {
        Newtonsoft.Json.Linq.JObject retValue = null;
        try {
            retValue = new Newtonsoft.Json.Linq.JObject();
            // JObject.Add throws when a key is already present, so adding a key twice here would
            // land in the catch below and make both ToJObject and Store return null.
            retValue.Add("sn", this.sn);
            retValue.Add("name", this.name);
            retValue.Add("description", this.description);
            retValue.Add("thumbnail", this.thumbnail);
            retValue.Add("modeling", this.modeling);
            // The enum is cast to int so the JSON holds a plain number, which Load's ToInteger
            // reads back as the same AttrType.
            retValue.Add("attribution", (int)this.attribution);
            retValue.Add("minLv", this.minLv);
            retValue.Add("maxLv", this.maxLv);
            retValue.Add("maxHp", this.maxHp);
            retValue.Add("maxDef", this.maxDef);
            retValue.Add("maxEarthAtk", this.maxEarthAtk);
            retValue.Add("maxFireAtk", this.maxFireAtk);
            retValue.Add("maxAirAtk", this.maxAirAtk);
            retValue.Add("maxWaterAtk", this.maxWaterAtk);
            retValue.Add("minCost", this.minCost);
            retValue.Add("maxCost", this.maxCost);
            retValue.Add("baseMissRate", this.baseMissRate);
            retValue.Add("baseDodgeRate", this.baseDodgeRate);
            retValue.Add("baseCritRate", this.baseCritRate);
            retValue.Add("start_speed", this.start_speed);
            retValue.Add("speed", this.speed);
            retValue.Add("minGiveGold", this.minGiveGold);
            retValue.Add("maxGiveGold", this.maxGiveGold);
            retValue.Add("minGiveExp", this.minGiveExp);
            retValue.Add("maxGiveExp", this.maxGiveExp);
            retValue.Add("treasurePkgCardSN1", this.treasurePkgCardSN1);
            retValue.Add("attack_issn", this.attack_issn);
            retValue.Add("attack_vfx", this.attack_vfx);
            retValue.Add("smash_issn", this.smash_issn);
            retValue.Add("smash_ratio", this.smash_ratio);
            retValue.Add("smash_vfx", this.smash_vfx);
            retValue.Add("spell_issn", this.spell_issn);
            retValue.Add("spell_ratio", this.spell_ratio);
            retValue.Add("spell_vfx", this.spell_vfx);
            retValue.Add("ultimate_issn", this.ultimate_issn);
            retValue.Add("ultimate_ratio", this.ultimate_ratio);
            retValue.Add("ultimate_vfx", this.ultimate_vfx);
            retValue.Add("passive_issn", this.passive_issn);
            retValue.Add("aiGroup", this.aiGroup);
            retValue.Add("turnThumSizeX", this.turnThumSizeX);
            retValue.Add("turnThumSizeY", this.turnThumSizeY);
            retValue.Add("turnThumOffsetX", this.turnThumOffsetX);
            retValue.Add("turnThumOffsetY", this.turnThumOffsetY);
            retValue.Add("growthType", this.growthType);
            retValue.Add("treasurePkgCardSN2", this.treasurePkgCardSN2);
            retValue.Add("treasurePkgCardSN3", this.treasurePkgCardSN3);
        } catch {
            return null;
        }
        return retValue;
    } // public Newtonsoft.Json.Linq.JObject ToJObject() {

    public bool CopyFrom(object value) {
        // An object of any other type, or null, fails the type test, so the method returns false
        // and this record is left as it was.
        if (value is InfoCharacter) {
            return this.CopyFrom((InfoCharacter)value);
        }
        return false;
    }

    /// <summary>
    /// Copies every field through the properties, so each value is converted again on the way in.
    /// Strings are shared by reference, but .NET strings are immutable, so a change to one record
    /// can never show up in the other.
    /// </summary>
    public bool CopyFrom(InfoCharacter value) {
        if (value == null) {
            return false;
        }
        // sn is copied along with everything else, so afterwards GetPK1 and the GetSource_ tags
        // report the source record's key.
        this.sn = value.sn;
        this.name = value.name;
        this.description = value.description;
        this.thumbnail = value.thumbnail;
        this.modeling = value.modeling;
        this.attribution = value.attribution;
        this.minLv = value.minLv;
        this.maxLv = value.maxLv;
        this.maxHp = value.maxHp;
        this.maxDef = value.maxDef;
        this.maxEarthAtk = value.maxEarthAtk;
        this.maxFireAtk = value.maxFireAtk;
        this.maxAirAtk = value.maxAirAtk;
        this.maxWaterAtk = value.maxWaterAtk;
        this.minCost = value.minCost;
        this.maxCost = value.maxCost;
        this.baseMissRate = value.baseMissRate;
        this.baseDodgeRate = value.baseDodgeRate;
        this.baseCritRate = value.baseCritRate;
        this.start_speed = value.start_speed;
        this.speed = value.speed;
        this.minGiveGold = value.minGiveGold;
        this.maxGiveGold = value.maxGiveGold;
        this.minGiveExp = value.minGiveExp;
        this.maxGiveExp = value.maxGiveExp;
        this.treasurePkgCardSN1 = value.treasurePkgCardSN1;
        this.attack_issn = value.attack_issn;
        this.attack_vfx = value.attack_vfx;
        this.smash_issn = value.smash_issn;
        this.smash_ratio = value.smash_ratio;
        this.smash_vfx = value.smash_vfx;
        this.spell_issn = value.spell_issn;
        this.spell_ratio = value.spell_ratio;
        this.spell_vfx = value.spell_vfx;
        this.ultimate_issn = value.ultimate_issn;
        this.ultimate_ratio = value.ultimate_ratio;
        this.ultimate_vfx = value.ultimate_vfx;
        this.passive_issn = value.passive_issn;
        this.aiGroup = value.aiGroup;
        this.turnThumSizeX = value.turnThumSizeX;
        this.turnThumSizeY = value.turnThumSizeY;
        this.turnThumOffsetX = value.turnThumOffsetX;
        this.turnThumOffsetY = value.turnThumOffsetY;
        this.growthType = value.growthType;
        this.treasurePkgCardSN2 = value.treasurePkgCardSN2;
        this.treasurePkgCardSN3 = value.treasurePkgCardSN3;
        // Once the source is non-null the copy cannot fail part way, so the method returns true.
        return true;
    }
    #endregion class functions
} // public class InfoCharacter : NullCheck, IJsonClass, IJsonClassMapValue {
} // namespace Info {
