/*
 * Carries the server's reply after a mission battle ends, and the reply that lists mission quests;
 * each class can read, write and copy itself as JSON. For both classes, Parse builds a cleared
 * instance and hands it to Load(string), which parses the text and passes the JObject on to
 * Load(JObject). That method matches property names in a switch and fills scalar fields through
 * JsonClassUtil converters, and nested maps or records through their own Load or Parse. ToJObject
 * rebuilds a JObject from the fields, Store serialises it, and CopyFrom transfers every field from
 * another instance. A parse failure is reported in msgCode and msgStr as well as in the log.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Msg.Mission
{
  /// <summary>
  /// 强制停止任务成功
  /// </summary>
  [System.Serializable]
  public class AnsEndMissionBattle : NullCheck, IJsonClass
  {
    /// <summary>
    /// 类别名称，用于json解析
    /// </summary>
    public const string ClassName = "AnsEndMissionBattle";

    /// <summary>
    /// 返回代码
    /// </summary>
    public int msgCode;

    /// <summary>
    /// 返回说明
    /// </summary>
    public string msgStr;

    /// <summary>
    /// ""N""：クエスト未クリア
    /// ""Y""：クエストクリア
    /// ""A""：クエスト初クリア
    /// ""L""：リミテッドクエストクリア
    /// </summary>
    public bool is_questclear;

    /// <summary>
    /// 完了有無
    /// </summary>
    public string is_complete;

    /// <summary>
    /// 行動結果("Win" or "Lose" or "Run")
    /// </summary>
    public string is_win;

    /// <summary>
    /// 獲得ブーストボーナスGOLD
    /// </summary>
    public int d_boost_gold;

    /// <summary>
    /// 獲得GOLD
    /// </summary>
    public int d_gold;

    /// <summary>
    /// 変動後GOLD
    /// </summary>
    public int c_gold;

    /// <summary>
    /// コンプリートボーナスカードを取得したコンプリートボーナスID（０＝コンプリートボーナスではない）
    /// </summary>
    public int uhsn1;

    /// <summary>
    /// カードを取得したクエストの国ID（０＝取得しなかった）
    /// </summary>
    public int uhsn2;

    /// <summary>
    /// コンプリートボーナスカードを取得したクエストの国ID(クエストの国ID in (1,2,3)ではない）（０＝取得しなかった）
    /// </summary>
    public int uhsn3;

    /// <summary>
    /// 友情度が上昇していた場合のクエストの国ID（０＝友情度が上昇していない
    /// </summary>
    public int fuhsn;

    /// <summary>
    /// Cards in the reply. Load fills the map from either a JSON object or a JSON array, and
    /// ToJObject always writes it back as an array.
    /// </summary>
    public Data.CardMap cDataMap;

    /// <summary>
    /// Single record read with Data.UserMission.Parse. Unlike the map fields, it is replaced rather
    /// than loaded into on each Load.
    /// </summary>
    public Data.UserMission umData;

    /// <summary>
    /// Item map, read from either object or array form and written back as an array through
    /// ToJArray.
    /// </summary>
    public Data.ItemMap iDataMap;

    /// <summary>
    /// Record replaced through Data.MissionQuest.Parse on Load and written back with its own
    /// ToJObject.
    /// </summary>
    public Data.MissionQuest mqData;

    /// <summary>
    /// キャラのEXP加算結果
    /// </summary>
    public Data.CharGainExpMap chExpDataMap;

    /// <summary>
    /// キャラのレベルUP結果(キャラが増えた場合は、増えたキャラも含まれる)
    /// </summary>
    public Data.CharacterMap chDataMap;

    /// <summary>
    /// Map read from either object or array form and written back as an array.
    /// </summary>
    public Data.AchieveDataMap aDataMap;

    /// <summary>
    /// 獲得した数
    /// </summary>
    public int d_cash;

    /// <summary>
    /// 変動後個数
    /// </summary>
    public int c_cash;

    /// <summary>
    /// Map filled the same way as cDataMap, from either JSON shape, and written as an array.
    /// </summary>
    public Data.Mail2Map mDataMap;

    /// <summary>
    /// クリア報酬としてキャラが新規追加された場合は、続けてまたはコールしてください
    /// </summary>
    public Data.Card mb_cData;

    /// <summary>
    /// コンプリートボーナスを受け取れる場合に1以上の値が格納されます 。
    /// 受け取れない場合はnullが格納されます。
    /// </summary>
    public int d_fp;

    /// <summary>
    /// 変動後コンプリートボーナス残数
    /// </summary>
    public int c_fp;

    /// <summary>
    /// 消費したスタミナ
    /// </summary>
    public int d_stamina;

    /// <summary>
    /// 変動後スタミナ値
    /// </summary>
    public int c_stamina;

    /// <summary>
    /// 変動前スタミナ値
    /// </summary>
    public int uhsn4;

    /// <summary>
    /// Last map field. It is read from object or array form and, like the other maps, written as an
    /// array.
    /// </summary>
    public Data.DMissionDataMap dmDataMap;

    /// 構造化
    public AnsEndMissionBattle()
    {
      // Starts from the same defaults Clear sets: zero numbers, false, and null strings, maps and
      // records.
      this.Clear();
    }

    /// 構造化（按成員变量）
    public AnsEndMissionBattle(int msgCode, string msgStr, bool is_questclear, string is_complete, string is_win, int d_boost_gold, int d_gold, int c_gold, int uhsn1, int uhsn2, int uhsn3, int fuhsn, Data.CardMap cDataMap, Data.UserMission umData, Data.ItemMap iDataMap, Data.MissionQuest mqData, Data.CharGainExpMap chExpDataMap, Data.CharacterMap chDataMap, Data.AchieveDataMap aDataMap, int d_cash, int c_cash, Data.Mail2Map mDataMap, Data.Card mb_cData, int d_fp, int c_fp, int d_stamina, int c_stamina, int uhsn4, Data.DMissionDataMap dmDataMap)
    {
      // Stores each argument as given. Map and record arguments are kept by reference, not copied.
      this.msgCode = msgCode;
      this.msgStr = msgStr;
      this.is_questclear = is_questclear;
      this.is_complete = is_complete;
      this.is_win = is_win;
      this.d_boost_gold = d_boost_gold;
      this.d_gold = d_gold;
      this.c_gold = c_gold;
      this.uhsn1 = uhsn1;
      this.uhsn2 = uhsn2;
      this.uhsn3 = uhsn3;
      this.fuhsn = fuhsn;
      this.cDataMap = cDataMap;
      this.umData = umData;
      this.iDataMap = iDataMap;
      this.mqData = mqData;
      this.chExpDataMap = chExpDataMap;
      this.chDataMap = chDataMap;
      this.aDataMap = aDataMap;
      this.d_cash = d_cash;
      this.c_cash = c_cash;
      this.mDataMap = mDataMap;
      this.mb_cData = mb_cData;
      this.d_fp = d_fp;
      this.c_fp = c_fp;
      this.d_stamina = d_stamina;
      this.c_stamina = c_stamina;
      this.uhsn4 = uhsn4;
      this.dmDataMap = dmDataMap;
    }

    /// 获取类名
    public string GetClassName()
    {
      return AnsEndMissionBattle.ClassName;
    }

    /// 静态方法，取得成员变量 msgCode
    public static int Get_msgCode(AnsEndMissionBattle value)
    {
      // Each Get_ helper below reads one field null-safely. A null instance yields 0, false or
      // null, matching what Clear assigns.
      return value != null ? value.msgCode : 0;
    }

    /// 静态方法，取得成员变量 msgStr
    public static string Get_msgStr(AnsEndMissionBattle value)
    {
      return value != null ? value.msgStr : null;
    }

    /// 静态方法，取得成员变量 is_questclear
    public static bool Get_is_questclear(AnsEndMissionBattle value)
    {
      // Gives the flag in the bool form it was loaded into; the field itself holds no letter code.
      return value != null ? value.is_questclear : false;
    }

    /// 静态方法，取得成员变量 is_complete
    public static string Get_is_complete(AnsEndMissionBattle value)
    {
      return value != null ? value.is_complete : null;
    }

    /// 静态方法，取得成员变量 is_win
    public static string Get_is_win(AnsEndMissionBattle value)
    {
      return value != null ? value.is_win : null;
    }

    /// 静态方法，取得成员变量 d_boost_gold
    public static int Get_d_boost_gold(AnsEndMissionBattle value)
    {
      return value != null ? value.d_boost_gold : 0;
    }

    /// 静态方法，取得成员变量 d_gold
    public static int Get_d_gold(AnsEndMissionBattle value)
    {
      return value != null ? value.d_gold : 0;
    }

    /// 静态方法，取得成员变量 c_gold
    public static int Get_c_gold(AnsEndMissionBattle value)
    {
      return value != null ? value.c_gold : 0;
    }

    /// 静态方法，取得成员变量 uhsn1
    public static int Get_uhsn1(AnsEndMissionBattle value)
    {
      return value != null ? value.uhsn1 : 0;
    }

    /// 静态方法，取得成员变量 uhsn2
    public static int Get_uhsn2(AnsEndMissionBattle value)
    {
      return value != null ? value.uhsn2 : 0;
    }

    /// 静态方法，取得成员变量 uhsn3
    public static int Get_uhsn3(AnsEndMissionBattle value)
    {
      return value != null ? value.uhsn3 : 0;
    }

    /// 静态方法，取得成员变量 fuhsn
    public static int Get_fuhsn(AnsEndMissionBattle value)
    {
      return value != null ? value.fuhsn : 0;
    }

    /// 静态方法，取得成员变量 cDataMap
    public static Data.CardMap Get_cDataMap(AnsEndMissionBattle value)
    {
      return value != null ? value.cDataMap : null;
    }

    /// 静态方法，取得成员变量 umData
    public static Data.UserMission Get_umData(AnsEndMissionBattle value)
    {
      return value != null ? value.umData : null;
    }

    /// 静态方法，取得成员变量 iDataMap
    public static Data.ItemMap Get_iDataMap(AnsEndMissionBattle value)
    {
      return value != null ? value.iDataMap : null;
    }

    /// 静态方法，取得成员变量 mqData
    public static Data.MissionQuest Get_mqData(AnsEndMissionBattle value)
    {
      return value != null ? value.mqData : null;
    }

    /// 静态方法，取得成员变量 chExpDataMap
    public static Data.CharGainExpMap Get_chExpDataMap(AnsEndMissionBattle value)
    {
      return value != null ? value.chExpDataMap : null;
    }

    /// 静态方法，取得成员变量 chDataMap
    public static Data.CharacterMap Get_chDataMap(AnsEndMissionBattle value)
    {
      return value != null ? value.chDataMap : null;
    }

    /// 静态方法，取得成员变量 aDataMap
    public static Data.AchieveDataMap Get_aDataMap(AnsEndMissionBattle value)
    {
      return value != null ? value.aDataMap : null;
    }

    /// 静态方法，取得成员变量 d_cash
    public static int Get_d_cash(AnsEndMissionBattle value)
    {
      return value != null ? value.d_cash : 0;
    }

    /// 静态方法，取得成员变量 c_cash
    public static int Get_c_cash(AnsEndMissionBattle value)
    {
      return value != null ? value.c_cash : 0;
    }

    /// 静态方法，取得成员变量 mDataMap
    public static Data.Mail2Map Get_mDataMap(AnsEndMissionBattle value)
    {
      return value != null ? value.mDataMap : null;
    }

    /// 静态方法，取得成员变量 mb_cData
    public static Data.Card Get_mb_cData(AnsEndMissionBattle value)
    {
      return value != null ? value.mb_cData : null;
    }

    /// 静态方法，取得成员变量 d_fp
    public static int Get_d_fp(AnsEndMissionBattle value)
    {
      return value != null ? value.d_fp : 0;
    }

    /// 静态方法，取得成员变量 c_fp
    public static int Get_c_fp(AnsEndMissionBattle value)
    {
      return value != null ? value.c_fp : 0;
    }

    /// 静态方法，取得成员变量 d_stamina
    public static int Get_d_stamina(AnsEndMissionBattle value)
    {
      return value != null ? value.d_stamina : 0;
    }

    /// 静态方法，取得成员变量 c_stamina
    public static int Get_c_stamina(AnsEndMissionBattle value)
    {
      return value != null ? value.c_stamina : 0;
    }

    /// 静态方法，取得成员变量 uhsn4
    public static int Get_uhsn4(AnsEndMissionBattle value)
    {
      return value != null ? value.uhsn4 : 0;
    }

    /// 静态方法，取得成员变量 dmDataMap
    public static Data.DMissionDataMap Get_dmDataMap(AnsEndMissionBattle value)
    {
      return value != null ? value.dmDataMap : null;
    }

    /// 转成对象
    public static AnsEndMissionBattle Parse(string jsonText)
    {
      AnsEndMissionBattle result = null;
      if (!string.IsNullOrEmpty(jsonText) && jsonText != "null")
      {
        result = new AnsEndMissionBattle();
        // The return value of Load is ignored, so malformed text still yields an instance. In that
        // case msgCode carries -7296 and msgStr holds the formatted error text.
        result.Load(jsonText);
      }
      return result;
    }

    /// 转成对象
    public static AnsEndMissionBattle Parse(JObject json)
    {
      AnsEndMissionBattle result = null;
      if (json != null)
      {
        result = new AnsEndMissionBattle();
        // Reads the already parsed object without clearing it. The instance is new, so any
        // property that is absent keeps Clear's default.
        result.Load(json);
      }
      return result;
    }

    /// 初始化
    public void Clear()
    {
      // Resets every field. Map and record references are dropped rather than emptied, so objects
      // obtained earlier through the Get_ helpers are not changed.
      this.msgCode = 0;
      this.msgStr = null;
      this.is_questclear = false;
      this.is_complete = null;
      this.is_win = null;
      this.d_boost_gold = 0;
      this.d_gold = 0;
      this.c_gold = 0;
      this.uhsn1 = 0;
      this.uhsn2 = 0;
      this.uhsn3 = 0;
      this.fuhsn = 0;
      this.cDataMap = null;
      this.umData = null;
      this.iDataMap = null;
      this.mqData = null;
      this.chExpDataMap = null;
      this.chDataMap = null;
      this.aDataMap = null;
      this.d_cash = 0;
      this.c_cash = 0;
      this.mDataMap = null;
      this.mb_cData = null;
      this.d_fp = 0;
      this.c_fp = 0;
      this.d_stamina = 0;
      this.c_stamina = 0;
      this.uhsn4 = 0;
      this.dmDataMap = null;
    }

    /// 用字符串初始化成员变量
    public bool Load(string jsonText)
    {
      bool result = false;
      if (!string.IsNullOrEmpty(jsonText) && jsonText != "null")
      {
        JObject jobject = null;
        try
        {
          // Throws for malformed text, and also when the top-level JSON value is not an object,
          // such as an array.
          jobject = JObject.Parse(jsonText);
        }
        catch (System.Exception ex)
        {
          // Marks the failure in the reply fields themselves, so a caller that checks only msgCode
          // sees an error. Load(null) below leaves these two values untouched, logs, and returns
          // false.
          this.msgCode = -7296;
          // msgStr comes from the COMMON_ERROR_MSG script entry, formatted with the code just set.
          this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
          UnityEngine.Debug.LogWarning(ex.ToString());
        }
        result = this.Load(jobject);
      }
      return result;
    }

    /// 用JSON对象初始化成员变量
    public bool Load(JObject json)
    {
      bool result = false;
      if (json != null)
      {
        // True means only that an object was supplied. Unknown names are skipped, and absent
        // properties leave their fields as they were, because nothing is cleared here.
        result = true;
        for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
        {
          if (jToken is JProperty)
          {
            JProperty jproperty = jToken as JProperty;
            string name = jproperty.Name;
            JToken value = jproperty.Value;
            switch (name)
            {
              case "msgCode":
                this.msgCode = JsonClassUtil.ToInteger(value);
                break;
              case "msgStr":
                this.msgStr = JsonClassUtil.ToString(value);
                break;
              case "is_questclear":
                // The JSON value is converted to a bool through ToBoolean. ToJObject later writes
                // it as the string Y or N.
                this.is_questclear = JsonClassUtil.ToBoolean(value);
                break;
              case "is_complete":
                this.is_complete = JsonClassUtil.ToString(value);
                break;
              case "is_win":
                this.is_win = JsonClassUtil.ToString(value);
                break;
              case "d_boost_gold":
                this.d_boost_gold = JsonClassUtil.ToInteger(value);
                break;
              case "d_gold":
                this.d_gold = JsonClassUtil.ToInteger(value);
                break;
              case "c_gold":
                this.c_gold = JsonClassUtil.ToInteger(value);
                break;
              case "uhsn1":
                this.uhsn1 = JsonClassUtil.ToInteger(value);
                break;
              case "uhsn2":
                this.uhsn2 = JsonClassUtil.ToInteger(value);
                break;
              case "uhsn3":
                this.uhsn3 = JsonClassUtil.ToInteger(value);
                break;
              case "fuhsn":
                this.fuhsn = JsonClassUtil.ToInteger(value);
                break;
              case "cDataMap":
                // The existing map is kept and loaded into; only a null field gets a fresh map. A
                // token that is neither an object nor an array, such as JSON null, leaves the
                // newly created map unloaded.
                if (this.cDataMap == null)
                {
                  this.cDataMap = new Data.CardMap();
                }
                if (value is JObject)
                {
                  this.cDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.cDataMap.Load(value as JArray);
                }
                break;
              case "umData":
                // The as cast turns any non-object token into null before Parse is called. The
                // field is then replaced by whatever Parse returns.
                this.umData = Data.UserMission.Parse(value as JObject);
                break;
              case "iDataMap":
                if (this.iDataMap == null)
                {
                  this.iDataMap = new Data.ItemMap();
                }
                if (value is JObject)
                {
                  this.iDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.iDataMap.Load(value as JArray);
                }
                break;
              case "mqData":
                this.mqData = Data.MissionQuest.Parse(value as JObject);
                break;
              case "chExpDataMap":
                if (this.chExpDataMap == null)
                {
                  this.chExpDataMap = new Data.CharGainExpMap();
                }
                if (value is JObject)
                {
                  this.chExpDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.chExpDataMap.Load(value as JArray);
                }
                break;
              case "chDataMap":
                if (this.chDataMap == null)
                {
                  this.chDataMap = new Data.CharacterMap();
                }
                if (value is JObject)
                {
                  this.chDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.chDataMap.Load(value as JArray);
                }
                break;
              case "aDataMap":
                if (this.aDataMap == null)
                {
                  this.aDataMap = new Data.AchieveDataMap();
                }
                if (value is JObject)
                {
                  this.aDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.aDataMap.Load(value as JArray);
                }
                break;
              case "d_cash":
                this.d_cash = JsonClassUtil.ToInteger(value);
                break;
              case "c_cash":
                this.c_cash = JsonClassUtil.ToInteger(value);
                break;
              case "mDataMap":
                if (this.mDataMap == null)
                {
                  this.mDataMap = new Data.Mail2Map();
                }
                if (value is JObject)
                {
                  this.mDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.mDataMap.Load(value as JArray);
                }
                break;
              case "mb_cData":
                // Uses the same replace-by-Parse handling as umData and mqData.
                this.mb_cData = Data.Card.Parse(value as JObject);
                break;
              case "d_fp":
                this.d_fp = JsonClassUtil.ToInteger(value);
                break;
              case "c_fp":
                this.c_fp = JsonClassUtil.ToInteger(value);
                break;
              case "d_stamina":
                this.d_stamina = JsonClassUtil.ToInteger(value);
                break;
              case "c_stamina":
                this.c_stamina = JsonClassUtil.ToInteger(value);
                break;
              case "uhsn4":
                this.uhsn4 = JsonClassUtil.ToInteger(value);
                break;
              case "dmDataMap":
                // Handled like cDataMap: the map is created only if it is missing, then loaded
                // from object or array form.
                if (this.dmDataMap == null)
                {
                  this.dmDataMap = new Data.DMissionDataMap();
                }
                if (value is JObject)
                {
                  this.dmDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.dmDataMap.Load(value as JArray);
                }
                break;
            }
          }
        }
      }
      else
      {
        // Also reached when Load(string) failed to parse, so that path logs twice and returns
        // false.
        UnityEngine.Debug.LogWarning("AnsEndMissionBattle.Load : Cannot load JObject(null)!");
      }
      return result;
    }

    /// 转成字符串
    public string Store()
    {
      // Formatting.None gives compact single-line JSON.
      return this.Store(Newtonsoft.Json.Formatting.None);
    }

    /// 转成字符串
    public string Store(Newtonsoft.Json.Formatting formatting)
    {
      string result = null;
      JObject jobject = this.ToJObject();
      if (jobject != null)
      {
        // Null when ToJObject returned null, so callers must check the result before sending or
        // logging it.
        result = jobject.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
      }
      return result;
    }

    /// 转成JSON对象
    public JObject ToJObject()
    {
      JObject jobject = null;
      try
      {
        jobject = new JObject();
        jobject.Add("msgCode", this.msgCode);
        jobject.Add("msgStr", this.msgStr);
        // Example: true becomes the string "Y" and false becomes "N", not a JSON boolean. Load
        // reads the flag back through ToBoolean.
        jobject.Add("is_questclear", this.is_questclear ? "Y" : "N");
        jobject.Add("is_complete", this.is_complete);
        jobject.Add("is_win", this.is_win);
        jobject.Add("d_boost_gold", this.d_boost_gold);
        jobject.Add("d_gold", this.d_gold);
        jobject.Add("c_gold", this.c_gold);
        jobject.Add("uhsn1", this.uhsn1);
        jobject.Add("uhsn2", this.uhsn2);
        jobject.Add("uhsn3", this.uhsn3);
        jobject.Add("fuhsn", this.fuhsn);
        // Nested maps and records are stored as nested JSON (their ToJArray() or ToJObject()). A
        // missing map or record is written as JSON null.
        jobject.Add("cDataMap", this.cDataMap != null ? this.cDataMap.ToJArray() : null);
        // Records use ToJObject while maps use ToJArray, so a map received in object form is
        // written back as an array.
        jobject.Add("umData", this.umData != null ? this.umData.ToJObject() : null);
        jobject.Add("iDataMap", this.iDataMap != null ? this.iDataMap.ToJArray() : null);
        jobject.Add("mqData", this.mqData != null ? this.mqData.ToJObject() : null);
        jobject.Add("chExpDataMap", this.chExpDataMap != null ? this.chExpDataMap.ToJArray() : null);
        jobject.Add("chDataMap", this.chDataMap != null ? this.chDataMap.ToJArray() : null);
        jobject.Add("aDataMap", this.aDataMap != null ? this.aDataMap.ToJArray() : null);
        jobject.Add("d_cash", this.d_cash);
        jobject.Add("c_cash", this.c_cash);
        jobject.Add("mDataMap", this.mDataMap != null ? this.mDataMap.ToJArray() : null);
        jobject.Add("mb_cData", this.mb_cData != null ? this.mb_cData.ToJObject() : null);
        jobject.Add("d_fp", this.d_fp);
        jobject.Add("c_fp", this.c_fp);
        jobject.Add("d_stamina", this.d_stamina);
        jobject.Add("c_stamina", this.c_stamina);
        jobject.Add("uhsn4", this.uhsn4);
        jobject.Add("dmDataMap", this.dmDataMap != null ? this.dmDataMap.ToJArray() : null);
      }
      catch
      {
        // Any exception while building, including one from a nested ToJArray or ToJObject,
        // discards the partial object and yields null.
        return null;
      }
      return jobject;
    }

    /// 复制
    /// 传入类型不匹配时返回失败。
    public bool CopyFrom(object value)
    {
      bool result = false;
      if (value is AnsEndMissionBattle)
      {
        // Dispatches to the typed overload. A null value or a value of another type gives false
        // without touching this instance.
        return this.CopyFrom((AnsEndMissionBattle)value);
      }
      return result;
    }

    /// 复制
    public bool CopyFrom(AnsEndMissionBattle value)
    {
      bool result = false;
      if (value != null)
      {
        // Scalars and strings are assigned directly.
        this.msgCode = value.msgCode;
        this.msgStr = value.msgStr;
        this.is_questclear = value.is_questclear;
        this.is_complete = value.is_complete;
        this.is_win = value.is_win;
        this.d_boost_gold = value.d_boost_gold;
        this.d_gold = value.d_gold;
        this.c_gold = value.c_gold;
        this.uhsn1 = value.uhsn1;
        this.uhsn2 = value.uhsn2;
        this.uhsn3 = value.uhsn3;
        this.fuhsn = value.fuhsn;
        // The is test is false while this field is null, so a cleared target takes the source's
        // map reference. Only a non-null field whose type implements IJsonClass receives a content
        // copy through its own CopyFrom. For example, if the map type implements IJsonClass,
        // copying into a fresh instance leaves both objects sharing one map, and a second CopyFrom
        // into the same target then copies into that shared map.
        if (this.cDataMap is IJsonClass)
        {
          if (this.cDataMap == null)
          {
            this.cDataMap = new Data.CardMap();
          }
          (this.cDataMap as IJsonClass).CopyFrom(value.cDataMap);
        }
        else
        {
          this.cDataMap = value.cDataMap;
        }
        if (this.umData is IJsonClass)
        {
          if (this.umData == null)
          {
            this.umData = new Data.UserMission();
          }
          (this.umData as IJsonClass).CopyFrom(value.umData);
        }
        else
        {
          // Same rule for the record: it is assigned by reference unless the current field is a
          // non-null IJsonClass.
          this.umData = value.umData;
        }
        if (this.iDataMap is IJsonClass)
        {
          if (this.iDataMap == null)
          {
            this.iDataMap = new Data.ItemMap();
          }
          (this.iDataMap as IJsonClass).CopyFrom(value.iDataMap);
        }
        else
        {
          this.iDataMap = value.iDataMap;
        }
        if (this.mqData is IJsonClass)
        {
          if (this.mqData == null)
          {
            this.mqData = new Data.MissionQuest();
          }
          (this.mqData as IJsonClass).CopyFrom(value.mqData);
        }
        else
        {
          this.mqData = value.mqData;
        }
        if (this.chExpDataMap is IJsonClass)
        {
          if (this.chExpDataMap == null)
          {
            this.chExpDataMap = new Data.CharGainExpMap();
          }
          (this.chExpDataMap as IJsonClass).CopyFrom(value.chExpDataMap);
        }
        else
        {
          this.chExpDataMap = value.chExpDataMap;
        }
        if (this.chDataMap is IJsonClass)
        {
          if (this.chDataMap == null)
          {
            this.chDataMap = new Data.CharacterMap();
          }
          (this.chDataMap as IJsonClass).CopyFrom(value.chDataMap);
        }
        else
        {
          this.chDataMap = value.chDataMap;
        }
        if (this.aDataMap is IJsonClass)
        {
          if (this.aDataMap == null)
          {
            this.aDataMap = new Data.AchieveDataMap();
          }
          (this.aDataMap as IJsonClass).CopyFrom(value.aDataMap);
        }
        else
        {
          this.aDataMap = value.aDataMap;
        }
        this.d_cash = value.d_cash;
        this.c_cash = value.c_cash;
        if (this.mDataMap is IJsonClass)
        {
          if (this.mDataMap == null)
          {
            this.mDataMap = new Data.Mail2Map();
          }
          (this.mDataMap as IJsonClass).CopyFrom(value.mDataMap);
        }
        else
        {
          this.mDataMap = value.mDataMap;
        }
        if (this.mb_cData is IJsonClass)
        {
          if (this.mb_cData == null)
          {
            this.mb_cData = new Data.Card();
          }
          (this.mb_cData as IJsonClass).CopyFrom(value.mb_cData);
        }
        else
        {
          this.mb_cData = value.mb_cData;
        }
        this.d_fp = value.d_fp;
        this.c_fp = value.c_fp;
        this.d_stamina = value.d_stamina;
        this.c_stamina = value.c_stamina;
        this.uhsn4 = value.uhsn4;
        if (this.dmDataMap is IJsonClass)
        {
          if (this.dmDataMap == null)
          {
            this.dmDataMap = new Data.DMissionDataMap();
          }
          (this.dmDataMap as IJsonClass).CopyFrom(value.dmDataMap);
        }
        else
        {
          this.dmDataMap = value.dmDataMap;
        }
        // True as soon as the source is non-null. The results of the nested CopyFrom calls are not
        // checked.
        result = true;
      }
      return result;
    }
  }

  /// <summary>
  /// クエスト情報一覧取得結果
  /// </summary>
  [System.Serializable]
  public class AnsGetMissionQuest : NullCheck, IJsonClass
  {
    /// <summary>
    /// 類別名稱，用於json解析
    /// </summary>
    public const string ClassName = "AnsGetMissionQuest";
    
    /// <summary>
    /// Reply status. Load(string) sets it to -7296 when the text cannot be parsed.
    /// </summary>
    public int msgCode;
    
    /// <summary>
    /// Reply text, or the formatted COMMON_ERROR_MSG after a parse failure.
    /// </summary>
    public string msgStr;
    
    /// <summary>
    /// Mission quest map, loaded into in place from object or array JSON and written back as an
    /// array.
    /// </summary>
    public Data.MissionQuestMap mqDataMap;
    

    /// 構造化
    public AnsGetMissionQuest()
    {
      // Leaves msgCode at 0 and both references null.
      this.Clear();
    }

    /// 構造化（按成員變量）
    public AnsGetMissionQuest(int msgCode, string msgStr, Data.MissionQuestMap mqDataMap)
    {
      this.msgCode = msgCode;
      this.msgStr = msgStr;
      // Keeps the map argument by reference.
      this.mqDataMap = mqDataMap;
    }

    /// 获取類名
    public string GetClassName()
    {
      return AnsGetMissionQuest.ClassName;
    }

    
    /// 靜態方法，取得成員變數 msgCode
    public static int Get_msgCode(AnsGetMissionQuest value)
    {
      // Null-safe getters as in AnsEndMissionBattle: a null instance gives 0 or null.
      return value != null ? value.msgCode : 0;
    }
    
    /// 靜態方法，取得成員變數 msgStr
    public static string Get_msgStr(AnsGetMissionQuest value)
    {
      return value != null ? value.msgStr : null;
    }
    
    /// 靜態方法，取得成員變數 mqDataMap
    public static Data.MissionQuestMap Get_mqDataMap(AnsGetMissionQuest value)
    {
      return value != null ? value.mqDataMap : null;
    }

    /// 轉成類
    public static AnsGetMissionQuest Parse(string jsonText)
    {
      AnsGetMissionQuest result = null;
      if (!string.IsNullOrEmpty(jsonText) && jsonText != "null")
      {
        result = new AnsGetMissionQuest();
        // Ignores the result of Load. Malformed text still returns an instance, flagged through
        // msgCode.
        result.Load(jsonText);
      }
      return result;
    }

    /// 轉成類
    public static AnsGetMissionQuest Parse(JObject json)
    {
      AnsGetMissionQuest result = null;
      if (json != null)
      {
        result = new AnsGetMissionQuest();
        result.Load(json);
      }
      return result;
    }

    /// 初始化
    public void Clear()
    {
      this.msgCode = 0;
      this.msgStr = null;
      this.mqDataMap = null;
    }

    /// 用字串初始化成員變量
    public bool Load(string jsonText)
    {
      bool result = false;
      if (!string.IsNullOrEmpty(jsonText) && jsonText != "null")
      {
        JObject jobject = null;
        try
        {
          // Throws for malformed text or for a top-level value that is not an object.
          jobject = JObject.Parse(jsonText);
        }
        catch (System.Exception ex)
        {
          // Uses the same error marking as AnsEndMissionBattle.Load(string). The null jobject then
          // makes Load(JObject) log and return false.
          this.msgCode = -7296;
          this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
          UnityEngine.Debug.LogWarning(ex.ToString());
        }
        result = this.Load(jobject);
      }
      return result;
    }

    /// 用JSON物件初始化成員變量
    public bool Load(JObject json)
    {
      bool result = false;
      if (json != null)
      {
        // Only the three listed names are read. Other names are skipped, and nothing is cleared
        // first.
        result = true;
        for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
        {
          if (jToken is JProperty)
          {
            JProperty jproperty = jToken as JProperty;
            string name = jproperty.Name;
            JToken value = jproperty.Value;
            switch (name)
            {
              case "msgCode":
                this.msgCode = JsonClassUtil.ToInteger(value);
                break;
              case "msgStr":
                this.msgStr = JsonClassUtil.ToString(value);
                break;
              case "mqDataMap":
                // A new map is created only when none exists. A token that is neither an object
                // nor an array leaves that new map unloaded.
                if (this.mqDataMap == null)
                {
                  this.mqDataMap = new Data.MissionQuestMap();
                }
                if (value is JObject)
                {
                  this.mqDataMap.Load(value as JObject);
                }
                else if (value is JArray)
                {
                  this.mqDataMap.Load(value as JArray);
                }
                break;
            }
          }
        }
      }
      else
      {
        UnityEngine.Debug.LogWarning("AnsGetMissionQuest.Load : Cannot load JObject(null)!");
      }
      return result;
    }

    /// 轉成字串
    public string Store()
    {
      return this.Store(Newtonsoft.Json.Formatting.None);
    }

    /// 轉成字串
    public string Store(Newtonsoft.Json.Formatting formatting)
    {
      string result = null;
      JObject jobject = this.ToJObject();
      if (jobject != null)
      {
        // Null when ToJObject returned null.
        result = jobject.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
      }
      return result;
    }

    /// 轉成JSON物件
    public JObject ToJObject()
    {
      JObject jobject = null;
      try
      {
        jobject = new JObject();
        jobject.Add("msgCode", this.msgCode);
        jobject.Add("msgStr", this.msgStr);
        // The map is embedded as nested JSON (its ToJArray()). If any step throws,
        // the whole result is null.
        jobject.Add("mqDataMap", this.mqDataMap.ToJArray());
      }
      catch
      {
        // When mqDataMap is null the ToJArray call throws, so a cleared or freshly constructed
        // instance stores as null rather than as an object without the map.
        return null;
      }
      return jobject;
    }

    /// 复制
    /// 傳入型別不符時返回失敗。
    public bool CopyFrom(object value)
    {
      bool result = false;
      if (value is AnsGetMissionQuest)
      {
        // Typed dispatch; a null value or another type returns false.
        return this.CopyFrom((AnsGetMissionQuest)value);
      }
      return result;
    }

    /// 复制
    public bool CopyFrom(AnsGetMissionQuest value)
    {
      bool result = false;
      if (value != null)
      {
        this.msgCode = value.msgCode;
        this.msgStr = value.msgStr;
        // As in AnsEndMissionBattle.CopyFrom, a null target field takes the source reference, and
        // only a non-null IJsonClass map is copied into.
        if (this.mqDataMap is IJsonClass)
        {
          if (this.mqDataMap == null)
          {
            this.mqDataMap = new Data.MissionQuestMap();
          }
          (this.mqDataMap as IJsonClass).CopyFrom(value.mqDataMap);
        }
        else
        {
          this.mqDataMap = value.mqDataMap;
        }
        // Success depends only on the source being non-null.
        result = true;
      }
      return result;
    }
  }
}
