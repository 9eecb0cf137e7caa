/*
 * Holds a request with the single integer cntFrom and converts it to and from JSON with
 * Newtonsoft.Json. Parse and Load(string) turn text into a JObject, and Load(JObject) reads the
 * cntFrom property from it. Store writes the value back under the same key through ToJObject, so
 * the two directions round-trip.
 */
namespace Msg.Card
{
  using System;
  using UnityEngine;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;

  [Serializable]
  public class ReqExtendMaxCard : NullCheck, IJsonClass
  {
    public const string ClassName = "ReqExtendMaxCard";

    public int cntFrom;

    /// <summary>
    /// Clear sets cntFrom to 0. That is also the value Parse leaves when the JSON lacks the key or
    /// fails to parse.
    /// </summary>
    public ReqExtendMaxCard()
    {
      Clear();
    }

    public ReqExtendMaxCard(int cntFrom)
    {
      this.cntFrom = cntFrom;
    }

    public string GetClassName()
    {
      return ClassName;
    }

    /// <summary>
    /// Returns 0 for a null instance, which cannot be told apart from a stored 0.
    /// </summary>
    public static int Get_cntFrom(ReqExtendMaxCard value)
    {
      return (value != null ? value.cntFrom : 0);
    }

    public static ReqExtendMaxCard Parse(string jsonText)
    {
      if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        return null;

      ReqExtendMaxCard jsonClass = new ReqExtendMaxCard();
      jsonClass.Load(jsonText);
      return jsonClass;
    }

    public static ReqExtendMaxCard Parse(JObject json)
    {
      if (json == null)
        return null;

      ReqExtendMaxCard jsonClass = new ReqExtendMaxCard();
      jsonClass.Load(json);
      return jsonClass;
    }

    public void Clear()
    {
      this.cntFrom = 0;
    }

    /// <summary>
    /// Null, empty or "null" text returns false without logging. Other unparseable text logs two
    /// warnings, one here and one in Load(JObject), and returns false with cntFrom unchanged.
    /// </summary>
    public bool Load(string jsonText)
    {
      if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        return false;

      JObject json = null;
      #region Read Json text as JObject
      try
      {
        json = JObject.Parse(jsonText);
      }
      catch (Exception e)
      {
        Debug.LogWarning(e.ToString());
      }
      #endregion

      return this.Load(json);
    }

    /// <summary>
    /// Only the exact, case-sensitive key cntFrom is read. {"CntFrom":3} returns true but leaves
    /// cntFrom as it was.
    /// </summary>
    public bool Load(JObject json)
    {
      if (json == null)
      {
        Debug.LogWarning("ReqExtendMaxCard.Load : Cannot load JObject(null)!");
        return false;
      }

      #region Get values from json
      for (JToken elem = json.First; elem != null; elem = elem.Next)
      {
        if (!(elem is JProperty))
          continue;

        JProperty prop = elem as JProperty;
        string key = prop.Name;
        JToken val = prop.Value;

        switch (key)
        {
          case "cntFrom":
            this.cntFrom = JsonClassUtil.ToInteger(val);
            break;
        }
      }
      #endregion

      return true;
    }

    public string Store()
    {
      return Store(Newtonsoft.Json.Formatting.None);
    }

    /// <summary>
    /// An instance holding 4 produces {"cntFrom":4} with Formatting.None. The result is null only
    /// when ToJObject fails.
    /// </summary>
    public string Store(Formatting formatting)
    {
      string jsonString = null;

      // 클래스의 인스턴스를 JObject객체로 변환
      JObject jsonObject = this.ToJObject();

      // Save value into JSON object
      if (jsonObject != null)
      {
        jsonString = jsonObject.ToString(formatting);
      }

      return jsonString;
    }

    public JObject ToJObject()
    {
      JObject jsonObject = null;

      #region Save value into JSON object
      try
      {
        jsonObject = new JObject();
        jsonObject.Add("cntFrom", this.cntFrom);

      }
      catch 
      {
        return null;
      }
      #endregion

      return jsonObject;
    }

    public bool CopyFrom(object value)
    {
      if (value is ReqExtendMaxCard)
        return CopyFrom((ReqExtendMaxCard)value);

      return false;
    }

    /// <summary>
    /// A null value returns false without touching cntFrom.
    /// </summary>
    public bool CopyFrom(ReqExtendMaxCard value)
    {
      if (value == null)
        return false;

      this.cntFrom = value.cntFrom;

      return true;
    }
  }
}
