using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
/// <summary>
/// 이 클래스는 서버와 통신하는 JSON 객체로, 서버와 클라이언트에서 동일하게 사용됩니다.
/// 수정 시 주의 바랍니다.
/// </summary>
[System.Serializable] public class InfoGuardianLevel : NullCheck, IJsonClass, IJsonClassMapValue
{
    /// <summary>
    /// Name returned by GetClassName.
    /// </summary>
    public const string ClassName = "InfoGuardianLevel";

    /// <summary>
    /// Per the field comments: reqExp is the experience needed for this level. accReqExp and
    /// nextAccReqExp are the running totals up to this level and to the next. The code does not
    /// check that these agree.
    /// </summary>
    public int      level;                  /// 가디언 레벨
    public int      reqExp;                 /// 이전 레벨에서 요구되는 경험치
    public int      accReqExp;              /// 이전 레벨까지의 누적 경험치
    public int      nextAccReqExp;          /// 다음 레벨까지의 누적 경험치

    /// <summary>
    /// property key number cache
    /// </summary>
    private static Dictionary<string, int> propertyKeyNumbers;

    /// <summary>
    /// Every field starts at 0, so absent JSON properties read as 0.
    /// </summary>
    public InfoGuardianLevel()
    {
        this.Clear();
    }

    /// <summary>
    /// Values are stored unchecked.
    /// </summary>
    public InfoGuardianLevel(int level, int reqExp, int accReqExp, int nextAccReqExp)
    {
        this.level                = level;
        this.reqExp          = reqExp;
        this.accReqExp = accReqExp;
        this.nextAccReqExp    = nextAccReqExp;
    }

    public string GetClassName() {
        return ClassName;
    }

    /// <summary>
    /// These static getters return 0 for a null level instead of throwing.
    /// </summary>
    public static int Get_level(InfoGuardianLevel value) {
        return (value != null) ? value.level : 0;
    }

    public static int Get_reqExp(InfoGuardianLevel value) {
        return (value != null) ? value.reqExp : 0;
    }

    public static int Get_accReqExp(InfoGuardianLevel value) {
        return (value != null) ? value.accReqExp : 0;
    }

    public static int Get_nextAccReqExp(InfoGuardianLevel value) {
        return (value != null) ? value.nextAccReqExp : 0;
    }

    /// <summary>
    /// J-Text로부터 InfoGuardianLevel 객체를 생성합니다.
    /// </summary>
    public static InfoGuardianLevel Parse(string jsonText)
    {
        // Null, empty or the literal "null" yield null with no parse attempt.
        if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
            return null;

        InfoGuardianLevel value = new InfoGuardianLevel();
        // The outcome of Load is discarded. Bad text still returns a zeroed record, not null.
        value.Load(jsonText);
        return value;
    }

    /// <summary>
    /// JSON 객체로부터 InfoGuardianLevel 객체를 생성합니다.
    /// </summary>
    public static InfoGuardianLevel Parse(JObject json)
    {
        if(json == null)
            return null;

        InfoGuardianLevel value = new InfoGuardianLevel();
        value.Load(json);
        return value;
    }

    /// <summary>
    /// 모든 데이터를 초기화합니다.
    /// </summary>
    public void Clear()
    {
        this.level = 0;
        this.reqExp = 0;
        this.accReqExp = 0;
        this.nextAccReqExp = 0;
    }

    /// <summary>
    /// IJsonClass 인터페이스의 구현 메소드입니다. (Field #1)
    /// </summary>
    public int GetPK1() {
        // The level is the key that InfoGuardianLevelMap uses for this record.
        return this.level;
    }

    /// <summary>
    /// J-Text로부터 InfoGuardianLevel 객체를 로드합니다.
    /// </summary>
    public bool Load(string jsonText)
    {
        if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
            return false;

        JObject jObject = null;
        try {
            // On a parse failure jObject stays null, and Load(JObject) logs it and returns false.
            jObject = JObject.Parse(jsonText);
        } catch(System.Exception e) {
            Debug.LogWarning(e.ToString());
        }
        return this.Load(jObject);
    }

    /// <summary>
    /// Json 객체로부터 InfoGuardianLevel 객체를 로드합니다.
    /// </summary>
    public bool Load(JObject json)
    {
        if(json == null) {
            Debug.LogWarning("InfoGuardianLevel.Load : Cannot load JObject(null)!");
            return false;
        }

        // Only the present properties are assigned. Missing ones keep their prior values, so reuse
        // without Clear mixes old and new data.
        for(JToken token = json.First; token != null; token = token.Next)
        {
            if(token is JProperty)
            {
                JProperty jp = token as JProperty;
                string pn = jp.Name;
                JToken value = jp.Value;

                // Exact, case-sensitive names. Anything else is skipped.
                switch(pn)
                {
                    case "level"         :   this.level              = value.ToInteger();    break;
                    case "reqExp"   :   this.reqExp        = value.ToInteger();    break;
                    case "accReqExp"        :   this.accReqExp       = value.ToInteger();    break;
                    case "nextAccReqExp"      :   this.nextAccReqExp     = value.ToInteger();    break;
                }
            }
        }
        // True whenever the object was non-null, even if nothing matched.
        return true;
    }

    /// <summary>
    /// InfoGuardianLevel 객체 데이터를 Json 문자열로 반환합니다.
    /// </summary>
    public string Store()
    {
        return Store(Formatting.None);
    }

    /// <summary>
    /// InfoGuardianLevel 객체 데이터를 Json 문자열로 반환합니다. (포맷팅 옵션 추가)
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
    /// InfoGuardianLevel 객체 데이터를 Json 객체로 변환합니다.
    /// </summary>
    public JObject ToJObject()
    {
        JObject json = null;

        try {
            json = new JObject();
            // These keys must match the names read in Load so a stored record round-trips.
            json.Add("level"       , level);
            json.Add("reqExp"      , reqExp);
            json.Add("accReqExp"   , accReqExp);
            json.Add("nextAccReqExp"    , nextAccReqExp);
        } catch {
            // A failure on any Add discards the partial object. Store then returns null.
            return null;
        }

        return json;
    }

    /// <summary>
    /// 지정된 객체 데이터를 이 객체로 복사합니다.
    /// </summary>
    public bool CopyFrom(object value)
    {
        // Only an InfoGuardianLevel is accepted. Anything else, including null, returns false.
        if(value is InfoGuardianLevel)
            return this.CopyFrom((InfoGuardianLevel)value);

        return false;
    }

    /// <summary>
    /// 지정된 객체 데이터를 이 객체로 복사합니다.
    /// </summary>
    public bool CopyFrom(InfoGuardianLevel value)
    {
        // A null source leaves this record unchanged.
        if(value == null)
            return false;

        this.level = value.level;
        this.reqExp = value.reqExp;
        this.accReqExp = value.accReqExp;
        this.nextAccReqExp = value.nextAccReqExp;

        return true;
    }
}
}
