/*
 * Carries one guardian battle reward row, identified by ranking, with gold, card-pack and
 * item-pack amounts for a win and for a loss, and moves it between JSON text, JObject and fields.
 * Parse creates a zeroed instance and hands it to Load, which overwrites only the properties
 * present in the JSON. ToJObject and Store produce the reverse mapping under the same seven names.
 * ranking is also the primary key returned by GetPK1 and the key that InfoGuardianBattleRewardMap
 * stores entries under. CopyFrom copies every field across, ranking included.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
/// <summary>
/// 이 클래스는 서버와 통신하는 JSON 객체로, 서버와 클라이언트에서 동일하게 사용됩니다.
/// 수정 시 주의 바랍니다.
/// </summary>
[System.Serializable] public class InfoGuardianBattleReward : NullCheck, IJsonClass, IJsonClassMapValue
{
    public const string ClassName = "InfoGuardianBattleReward";

    /// <summary>
    /// Key of the row: GetPK1 returns it, and InfoGuardianBattleRewardMap indexes entries by it.
    /// </summary>
    public int      ranking;                /// 순위
    public int      winRewardGold;          /// 승리시 보상 골드
    public int      winTreasurePkgCard;     /// 승리시 보상 카드팩 (개수)
    public int      winTreasurePkgItem;     /// 승리시 보상 아이템팩 (개수)
    public int      loseRewardGold;         /// 패배시 보상 골드
    public int      loseTreasurePkgCard;    /// 패배시 보상 카드팩 (개수)
    public int      loseTreasurePkgItem;    /// 패배시 보상 아이템팩 (개수)

    /// <summary>
    /// property key number cache
    /// </summary>
    private static Dictionary<string, int> propertyKeyNumbers;

    /// <summary>
    /// Clear starts every field at zero, and Parse relies on this so that properties missing from
    /// the JSON read as 0.
    /// </summary>
    public InfoGuardianBattleReward()
    {
        this.Clear();
    }

    public InfoGuardianBattleReward(int ranking, int winRewardGold, int winTreasurePkgCard, int winTreasurePkgItem, int loseRewardGold, int loseTreasurePkgCard, int loseTreasurePkgItem)
    {
        this.ranking                = ranking;
        this.winRewardGold          = winRewardGold;
        this.winTreasurePkgCard     = winTreasurePkgCard;
        this.winTreasurePkgItem     = winTreasurePkgItem;
        this.loseRewardGold  = loseRewardGold;
        this.loseTreasurePkgCard = loseTreasurePkgCard;
        this.loseTreasurePkgItem = loseTreasurePkgItem;
    }

    public string GetClassName() {
        return ClassName;
    }

    /// <summary>
    /// Each static getter accepts a null row and returns 0 for it, so Get_winRewardGold(null) is 0.
    /// </summary>
    public static int Get_ranking(InfoGuardianBattleReward value) {
        return (value != null) ? value.ranking : 0;
    }

    public static int Get_winRewardGold(InfoGuardianBattleReward value) {
        return (value != null) ? value.winRewardGold : 0;
    }

    public static int Get_winTreasurePkgCard(InfoGuardianBattleReward value) {
        return (value != null) ? value.winTreasurePkgCard : 0;
    }

    public static int Get_winTreasurePkgItem(InfoGuardianBattleReward value) {
        return (value != null) ? value.winTreasurePkgItem : 0;
    }

    public static int Get_loseRewardGold(InfoGuardianBattleReward value) {
        return (value != null) ? value.loseRewardGold : 0;
    }

    public static int Get_loseTreasurePkgCard(InfoGuardianBattleReward value) {
        return (value != null) ? value.loseTreasurePkgCard : 0;
    }

    public static int Get_loseTreasurePkgItem(InfoGuardianBattleReward value) {
        return (value != null) ? value.loseTreasurePkgItem : 0;
    }

    /// <summary>
    /// J-Text로부터 InfoGuardianBattleReward 객체를 생성합니다.
    /// </summary>
    public static InfoGuardianBattleReward Parse(string jsonText)
    {
        // Returns null only for empty text or the literal "null"; in every other case an object
        // comes back even if Load fails, with all fields left at 0, so a null check alone does not
        // catch malformed JSON.
        if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
            return null;

        InfoGuardianBattleReward value = new InfoGuardianBattleReward();
        value.Load(jsonText);
        return value;
    }

    /// <summary>
    /// JSON 객체로부터 InfoGuardianBattleReward 객체를 생성합니다.
    /// </summary>
    public static InfoGuardianBattleReward Parse(JObject json)
    {
        if(json == null)
            return null;

        InfoGuardianBattleReward value = new InfoGuardianBattleReward();
        value.Load(json);
        return value;
    }

    /// <summary>
    /// 모든 데이터를 초기화합니다.
    /// </summary>
    public void Clear()
    {
        this.ranking = 0;
        this.winRewardGold = 0;
        this.winTreasurePkgCard = 0;
        this.winTreasurePkgItem = 0;
        this.loseRewardGold = 0;
        this.loseTreasurePkgCard = 0;
        this.loseTreasurePkgItem = 0;
    }

    /// <summary>
    /// IJsonClass 인터페이스의 구현 메소드입니다. (Field #1)
    /// </summary>
    public int GetPK1() {
        return this.ranking;
    }

    /// <summary>
    /// J-Text로부터 InfoGuardianBattleReward 객체를 로드합니다.
    /// </summary>
    public bool Load(string jsonText)
    {
        if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
            return false;

        JObject jObject = null;
        // A parse error is logged and jObject stays null, so Load(JObject) then logs a second
        // warning and returns false, and the fields keep their previous values.
        try {
            jObject = JObject.Parse(jsonText);
        } catch(System.Exception e) {
            Debug.LogWarning(e.ToString());
        }
        return this.Load(jObject);
    }

    /// <summary>
    /// Json 객체로부터 InfoGuardianBattleReward 객체를 로드합니다.
    /// </summary>
    public bool Load(JObject json)
    {
        if(json == null) {
            Debug.LogWarning("InfoGuardianBattleReward.Load : Cannot load JObject(null)!");
            return false;
        }

        // Walks the object's direct children in order, ignoring any name outside the seven cases;
        // a field with no matching property keeps its current value, so loading
        // {"ranking":2,"winRewardGold":500} into a fresh object gives ranking 2, winRewardGold 500
        // and zeros elsewhere, while loading it into a filled object changes only those two
        // fields.
        for(JToken token = json.First; token != null; token = token.Next)
        {
            if(token is JProperty)
            {
                JProperty jp = token as JProperty;
                string pn = jp.Name;
                JToken value = jp.Value;

                switch(pn)
                {
                    case "ranking"              :   this.ranking              = value.ToInteger();          break;
                    case "winRewardGold"        :   this.winRewardGold        = value.ToInteger();          break;
                    case "winTreasurePkgCard"   :   this.winTreasurePkgCard   = value.ToInteger();          break;
                    case "winTreasurePkgItem"   :   this.winTreasurePkgItem   = value.ToInteger();          break;
                    case "loseRewardGold" :   this.loseRewardGold = value.ToInteger();          break;
                    case "loseTreasurePkgCard" :   this.loseTreasurePkgCard = value.ToInteger();          break;
                    case "loseTreasurePkgItem" :   this.loseTreasurePkgItem = value.ToInteger();          break;
                }
            }
        }
        // True means the input was a non-null object, not that a known property was found; {} also
        // returns true.
        return true;
    }

    /// <summary>
    /// InfoGuardianBattleReward 객체 데이터를 Json 문자열로 반환합니다.
    /// </summary>
    public string Store()
    {
        return Store(Formatting.None);
    }

    /// <summary>
    /// InfoGuardianBattleReward 객체 데이터를 Json 문자열로 반환합니다. (포맷팅 옵션 추가)
    /// </summary>
    public string Store(Formatting formatting)
    {
        string jsonText = null;
        JObject json = ToJObject();

        if(json != null)
            jsonText = json.ToString(formatting);

        return jsonText;
    }

    /// <summary>
    /// InfoGuardianBattleReward 객체 데이터를 Json 객체로 변환합니다.
    /// </summary>
    public JObject ToJObject()
    {
        JObject json = null;

        // The seven keys are distinct, so the Add calls do not collide on a new object; any
        // exception here becomes a null result instead of propagating, and Store then returns
        // null.
        try {
            json = new JObject();
            json.Add("ranking"              , ranking);
            json.Add("winRewardGold"        , winRewardGold);
            json.Add("winTreasurePkgCard"   , winTreasurePkgCard);
            json.Add("winTreasurePkgItem"   , winTreasurePkgItem);
            json.Add("loseRewardGold"       , loseRewardGold);
            json.Add("loseTreasurePkgCard"  , loseTreasurePkgCard);
            json.Add("loseTreasurePkgItem"  , loseTreasurePkgItem);
        } catch {
            return null;
        }
        return json;
    }

    /// <summary>
    /// 지정된 객체 데이터를 이 객체로 복사합니다.
    /// </summary>
    public bool CopyFrom(object value)
    {
        // A null argument or an object of another type returns false and leaves this object
        // unchanged.
        if(value is InfoGuardianBattleReward)
            return this.CopyFrom((InfoGuardianBattleReward)value);

        return false;
    }

    /// <summary>
    /// 지정된 객체 데이터를 이 객체로 복사합니다.
    /// </summary>
    public bool CopyFrom(InfoGuardianBattleReward value)
    {
        if(value == null)
            return false;

        // ranking is copied as well, so after the copy this object carries the source's key.
        this.ranking = value.ranking;
        this.winRewardGold = value.winRewardGold;
        this.winTreasurePkgCard = value.winTreasurePkgCard;
        this.winTreasurePkgItem = value.winTreasurePkgItem;
        this.loseRewardGold = value.loseRewardGold;
        this.loseTreasurePkgCard = value.loseTreasurePkgCard;
        this.loseTreasurePkgItem = value.loseTreasurePkgItem;

        return true;
    }
}
}
