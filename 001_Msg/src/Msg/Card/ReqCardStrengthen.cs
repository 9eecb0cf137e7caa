/*
 * Holds a request of two integers, b_ucsn and m_ucsn, and converts it to and from JSON with
 * Newtonsoft.Json. Incoming text goes through Parse or Load(string) into a JObject, and
 * Load(JObject) copies the properties whose names match. Outgoing, Store renders what ToJObject
 * builds under the same names, so Store then Load restores both fields.
 */
namespace Msg.Card
{
  using System;
  using UnityEngine;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;

  [Serializable]
  public class ReqCardStrengthen : NullCheck, IJsonClass
  {
    public const string ClassName = "ReqCardStrengthen";

    public int b_ucsn;
    public int m_ucsn;

    /// <summary>
    /// Zeroes both fields through Clear; the two-argument constructor sets them directly instead.
    /// </summary>
    public ReqCardStrengthen()
    {
      Clear();
    }

    public ReqCardStrengthen(int b_ucsn, int m_ucsn)
    {
      this.b_ucsn = b_ucsn;
      this.m_ucsn = m_ucsn;
    }

    public string GetClassName()
    {
      return ClassName;
    }

    /// <summary>
    /// A null value gives 0, the same as a stored 0. Get_m_ucsn follows the same rule.
    /// </summary>
    public static int Get_b_ucsn(ReqCardStrengthen value)
    {
      return (value != null ? value.b_ucsn : 0);
    }

    public static int Get_m_ucsn(ReqCardStrengthen value)
    {
      return (value != null ? value.m_ucsn : 0);
    }

    /// <summary>
    /// Returns an instance for any non-empty text other than "null", even when Load fails. So
    /// malformed JSON yields b_ucsn 0 and m_ucsn 0.
    /// </summary>
    public static ReqCardStrengthen Parse(string jsonText)
    {
      if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        return null;

      ReqCardStrengthen jsonClass = new ReqCardStrengthen();
      jsonClass.Load(jsonText);
      return jsonClass;
    }

    public static ReqCardStrengthen Parse(JObject json)
    {
      if (json == null)
        return null;

      ReqCardStrengthen jsonClass = new ReqCardStrengthen();
      jsonClass.Load(json);
      return jsonClass;
    }

    public void Clear()
    {
      this.b_ucsn = 0;
      this.m_ucsn = 0;
    }

    /// <summary>
    /// A parse failure is logged and becomes a null JObject. Load(JObject) then rejects it with a
    /// second warning and returns false.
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
    /// Only the exact keys b_ucsn and m_ucsn are read, and other keys are ignored. A missing key
    /// keeps the field's current value, so {"m_ucsn":5} on a fresh instance gives b_ucsn 0 and
    /// m_ucsn 5.
    /// </summary>
    public bool Load(JObject json)
    {
      if (json == null)
      {
        Debug.LogWarning("ReqCardStrengthen.Load : Cannot load JObject(null)!");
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
          case "b_ucsn":
            this.b_ucsn = JsonClassUtil.ToInteger(val);
            break;
          case "m_ucsn":
            this.m_ucsn = JsonClassUtil.ToInteger(val);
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

    /// <summary>
    /// Any exception while adding the two properties returns null, which in turn makes Store return
    /// null.
    /// </summary>
    public JObject ToJObject()
    {
      JObject jsonObject = null;

      #region Save value into JSON object
      try
      {
        jsonObject = new JObject();
        jsonObject.Add("b_ucsn", this.b_ucsn);
        jsonObject.Add("m_ucsn", this.m_ucsn);

      }
      catch 
      {
        return null;
      }
      #endregion

      return jsonObject;
    }

    /// <summary>
    /// Null or any other type returns false and changes nothing.
    /// </summary>
    public bool CopyFrom(object value)
    {
      if (value is ReqCardStrengthen)
        return CopyFrom((ReqCardStrengthen)value);

      return false;
    }

    public bool CopyFrom(ReqCardStrengthen value)
    {
      if (value == null)
        return false;

      this.b_ucsn = value.b_ucsn;
      this.m_ucsn = value.m_ucsn;

      return true;
    }
  }
}
