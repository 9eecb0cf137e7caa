/*
 * Holds a request of 21 integer fields (icrsn, then groups of five, five and ten numbered fields)
 * and converts it to and from JSON with Newtonsoft.Json. Incoming text goes through Parse or
 * Load(string) into a JObject, and Load(JObject) copies each property whose name matches a field.
 * Outgoing, Store renders what ToJObject builds under the same names, so Store followed by Load
 * restores every field. The static getters and CopyFrom let callers read or copy values without
 * their own null checks.
 */
namespace Msg.Card
{
  using System;
  using UnityEngine;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;

  [Serializable]
  public class ReqCardRecipe : NullCheck, IJsonClass
  {
    /// <summary>
    /// Returned by GetClassName. The same text is written as a literal in Load's warning, so
    /// renaming the type means changing both.
    /// </summary>
    public const string ClassName = "ReqCardRecipe";

    /// <summary>
    /// Every field is handled in the same order in five places: the constructor, Clear, Load,
    /// ToJObject and CopyFrom. Each also has its own static getter, so adding or renaming a field
    /// means editing all of them. The JSON key must equal the field name for Store and Load to
    /// round-trip.
    /// </summary>
    public int icrsn;
    public int mCard1SN1;
    public int mCard1SN2;
    public int mCard1SN3;
    public int mCard1SN4;
    public int mCard1SN5;
    public int mCard2SN1;
    public int mCard2SN2;
    public int mCard2SN3;
    public int mCard2SN4;
    public int mCard2SN5;
    public int mCard3SN1;
    public int mCard3SN2;
    public int mCard3SN3;
    public int mCard3SN4;
    public int mCard3SN5;
    public int mCard3SN6;
    public int mCard3SN7;
    public int mCard3SN8;
    public int mCard3SN9;
    public int mCard3SN10;

    /// <summary>
    /// Calls Clear so a new instance starts with every field at 0. Parse and Load build on that
    /// state, so fields absent from the JSON stay 0.
    /// </summary>
    public ReqCardRecipe()
    {
      Clear();
    }

    /// <summary>
    /// Sets all 21 fields directly and skips Clear, since every field gets an argument. The
    /// arguments come in the same order as the field declarations.
    /// </summary>
    public ReqCardRecipe(int icrsn, int mCard1SN1, int mCard1SN2, int mCard1SN3, int mCard1SN4, int mCard1SN5, int mCard2SN1, int mCard2SN2, int mCard2SN3, int mCard2SN4, int mCard2SN5, int mCard3SN1, int mCard3SN2, int mCard3SN3, int mCard3SN4, int mCard3SN5, int mCard3SN6, int mCard3SN7, int mCard3SN8, int mCard3SN9, int mCard3SN10)
    {
      this.icrsn = icrsn;
      this.mCard1SN1 = mCard1SN1;
      this.mCard1SN2 = mCard1SN2;
      this.mCard1SN3 = mCard1SN3;
      this.mCard1SN4 = mCard1SN4;
      this.mCard1SN5 = mCard1SN5;
      this.mCard2SN1 = mCard2SN1;
      this.mCard2SN2 = mCard2SN2;
      this.mCard2SN3 = mCard2SN3;
      this.mCard2SN4 = mCard2SN4;
      this.mCard2SN5 = mCard2SN5;
      this.mCard3SN1 = mCard3SN1;
      this.mCard3SN2 = mCard3SN2;
      this.mCard3SN3 = mCard3SN3;
      this.mCard3SN4 = mCard3SN4;
      this.mCard3SN5 = mCard3SN5;
      this.mCard3SN6 = mCard3SN6;
      this.mCard3SN7 = mCard3SN7;
      this.mCard3SN8 = mCard3SN8;
      this.mCard3SN9 = mCard3SN9;
      this.mCard3SN10 = mCard3SN10;
    }

    public string GetClassName()
    {
      return ClassName;
    }

    /// <summary>
    /// A null value gives 0, so a null message and a field that really holds 0 cannot be told
    /// apart. Every getter below follows the same rule.
    /// </summary>
    public static int Get_icrsn(ReqCardRecipe value)
    {
      return (value != null ? value.icrsn : 0);
    }

    public static int Get_mCard1SN1(ReqCardRecipe value)
    {
      return (value != null ? value.mCard1SN1 : 0);
    }

    public static int Get_mCard1SN2(ReqCardRecipe value)
    {
      return (value != null ? value.mCard1SN2 : 0);
    }

    public static int Get_mCard1SN3(ReqCardRecipe value)
    {
      return (value != null ? value.mCard1SN3 : 0);
    }

    public static int Get_mCard1SN4(ReqCardRecipe value)
    {
      return (value != null ? value.mCard1SN4 : 0);
    }

    public static int Get_mCard1SN5(ReqCardRecipe value)
    {
      return (value != null ? value.mCard1SN5 : 0);
    }

    public static int Get_mCard2SN1(ReqCardRecipe value)
    {
      return (value != null ? value.mCard2SN1 : 0);
    }

    public static int Get_mCard2SN2(ReqCardRecipe value)
    {
      return (value != null ? value.mCard2SN2 : 0);
    }

    public static int Get_mCard2SN3(ReqCardRecipe value)
    {
      return (value != null ? value.mCard2SN3 : 0);
    }

    public static int Get_mCard2SN4(ReqCardRecipe value)
    {
      return (value != null ? value.mCard2SN4 : 0);
    }

    public static int Get_mCard2SN5(ReqCardRecipe value)
    {
      return (value != null ? value.mCard2SN5 : 0);
    }

    public static int Get_mCard3SN1(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN1 : 0);
    }

    public static int Get_mCard3SN2(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN2 : 0);
    }

    public static int Get_mCard3SN3(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN3 : 0);
    }

    public static int Get_mCard3SN4(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN4 : 0);
    }

    public static int Get_mCard3SN5(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN5 : 0);
    }

    public static int Get_mCard3SN6(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN6 : 0);
    }

    public static int Get_mCard3SN7(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN7 : 0);
    }

    public static int Get_mCard3SN8(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN8 : 0);
    }

    public static int Get_mCard3SN9(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN9 : 0);
    }

    public static int Get_mCard3SN10(ReqCardRecipe value)
    {
      return (value != null ? value.mCard3SN10 : 0);
    }

    /// <summary>
    /// Empty text, null or the literal text "null" gives null. Any other text gives an instance,
    /// because the result of Load is ignored. So malformed JSON such as "{bad" still returns an
    /// object with all 21 fields at 0, after Load logs its warnings.
    /// </summary>
    public static ReqCardRecipe Parse(string jsonText)
    {
      if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
        return null;

      ReqCardRecipe jsonClass = new ReqCardRecipe();
      jsonClass.Load(jsonText);
      return jsonClass;
    }

    /// <summary>
    /// A null JObject gives null. Otherwise Load(JObject) fills the new instance, its result is
    /// ignored, and fields missing from json stay 0.
    /// </summary>
    public static ReqCardRecipe Parse(JObject json)
    {
      if (json == null)
        return null;

      ReqCardRecipe jsonClass = new ReqCardRecipe();
      jsonClass.Load(json);
      return jsonClass;
    }

    /// <summary>
    /// Resets every field to 0. Load does not call this, so reloading a used instance keeps the old
    /// values for keys the new JSON omits.
    /// </summary>
    public void Clear()
    {
      this.icrsn = 0;
      this.mCard1SN1 = 0;
      this.mCard1SN2 = 0;
      this.mCard1SN3 = 0;
      this.mCard1SN4 = 0;
      this.mCard1SN5 = 0;
      this.mCard2SN1 = 0;
      this.mCard2SN2 = 0;
      this.mCard2SN3 = 0;
      this.mCard2SN4 = 0;
      this.mCard2SN5 = 0;
      this.mCard3SN1 = 0;
      this.mCard3SN2 = 0;
      this.mCard3SN3 = 0;
      this.mCard3SN4 = 0;
      this.mCard3SN5 = 0;
      this.mCard3SN6 = 0;
      this.mCard3SN7 = 0;
      this.mCard3SN8 = 0;
      this.mCard3SN9 = 0;
      this.mCard3SN10 = 0;
    }

    /// <summary>
    /// Null, empty or "null" text returns false without logging. Text that JObject.Parse rejects is
    /// logged here and leaves json null; this covers malformed JSON and valid JSON that is not an
    /// object, such as [1]. Load(JObject) then logs a second warning and returns false with no
    /// field changed.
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
    /// Walks the object's properties in document order and assigns each one whose name matches a
    /// field exactly, case-sensitive. Unknown names are skipped and missing names leave the field
    /// as it was. It returns true whenever json is non-null, even for {} where nothing matched.
    /// </summary>
    public bool Load(JObject json)
    {
      if (json == null)
      {
        Debug.LogWarning("ReqCardRecipe.Load : Cannot load JObject(null)!");
        return false;
      }

      #region Get values from json
      for (JToken elem = json.First; elem != null; elem = elem.Next)
      {
        // Children of a JObject are properties, so this check only guards the cast below.
        if (!(elem is JProperty))
          continue;

        JProperty prop = elem as JProperty;
        string key = prop.Name;
        JToken val = prop.Value;

        switch (key)
        {
          case "icrsn":
            // JsonClassUtil.ToInteger converts the raw token. What a string, float or null value
            // becomes depends on that helper, not on this class.
            this.icrsn = JsonClassUtil.ToInteger(val);
            break;
          case "mCard1SN1":
            this.mCard1SN1 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard1SN2":
            this.mCard1SN2 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard1SN3":
            this.mCard1SN3 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard1SN4":
            this.mCard1SN4 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard1SN5":
            this.mCard1SN5 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard2SN1":
            this.mCard2SN1 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard2SN2":
            this.mCard2SN2 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard2SN3":
            this.mCard2SN3 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard2SN4":
            this.mCard2SN4 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard2SN5":
            this.mCard2SN5 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN1":
            this.mCard3SN1 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN2":
            this.mCard3SN2 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN3":
            this.mCard3SN3 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN4":
            this.mCard3SN4 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN5":
            this.mCard3SN5 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN6":
            this.mCard3SN6 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN7":
            this.mCard3SN7 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN8":
            this.mCard3SN8 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN9":
            this.mCard3SN9 = JsonClassUtil.ToInteger(val);
            break;
          case "mCard3SN10":
            this.mCard3SN10 = JsonClassUtil.ToInteger(val);
            break;
        }
      }
      #endregion

      return true;
    }

    /// <summary>
    /// Formatting.None gives compact JSON with no indentation or line breaks.
    /// </summary>
    public string Store()
    {
      return Store(Newtonsoft.Json.Formatting.None);
    }

    /// <summary>
    /// Returns null only when ToJObject returns null. Otherwise the text lists all 21 keys in
    /// declaration order, e.g. {"icrsn":7,"mCard1SN1":0,...} when icrsn is 7 and the rest are 0.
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

    /// <summary>
    /// Writes each field under the name Load reads, so ToJObject followed by Load(JObject) restores
    /// all 21 values. Any exception while building gives a null result instead of propagating.
    /// </summary>
    public JObject ToJObject()
    {
      JObject jsonObject = null;

      #region Save value into JSON object
      try
      {
        jsonObject = new JObject();
        jsonObject.Add("icrsn", this.icrsn);
        jsonObject.Add("mCard1SN1", this.mCard1SN1);
        jsonObject.Add("mCard1SN2", this.mCard1SN2);
        jsonObject.Add("mCard1SN3", this.mCard1SN3);
        jsonObject.Add("mCard1SN4", this.mCard1SN4);
        jsonObject.Add("mCard1SN5", this.mCard1SN5);
        jsonObject.Add("mCard2SN1", this.mCard2SN1);
        jsonObject.Add("mCard2SN2", this.mCard2SN2);
        jsonObject.Add("mCard2SN3", this.mCard2SN3);
        jsonObject.Add("mCard2SN4", this.mCard2SN4);
        jsonObject.Add("mCard2SN5", this.mCard2SN5);
        jsonObject.Add("mCard3SN1", this.mCard3SN1);
        jsonObject.Add("mCard3SN2", this.mCard3SN2);
        jsonObject.Add("mCard3SN3", this.mCard3SN3);
        jsonObject.Add("mCard3SN4", this.mCard3SN4);
        jsonObject.Add("mCard3SN5", this.mCard3SN5);
        jsonObject.Add("mCard3SN6", this.mCard3SN6);
        jsonObject.Add("mCard3SN7", this.mCard3SN7);
        jsonObject.Add("mCard3SN8", this.mCard3SN8);
        jsonObject.Add("mCard3SN9", this.mCard3SN9);
        jsonObject.Add("mCard3SN10", this.mCard3SN10);

      }
      catch 
      {
        return null;
      }
      #endregion

      return jsonObject;
    }

    /// <summary>
    /// Null or anything that is not a ReqCardRecipe returns false and leaves this instance
    /// unchanged.
    /// </summary>
    public bool CopyFrom(object value)
    {
      if (value is ReqCardRecipe)
        return CopyFrom((ReqCardRecipe)value);

      return false;
    }

    /// <summary>
    /// A null value returns false with nothing changed. Copying from the instance itself is
    /// harmless, because each field is assigned its own value.
    /// </summary>
    public bool CopyFrom(ReqCardRecipe value)
    {
      if (value == null)
        return false;

      this.icrsn = value.icrsn;
      this.mCard1SN1 = value.mCard1SN1;
      this.mCard1SN2 = value.mCard1SN2;
      this.mCard1SN3 = value.mCard1SN3;
      this.mCard1SN4 = value.mCard1SN4;
      this.mCard1SN5 = value.mCard1SN5;
      this.mCard2SN1 = value.mCard2SN1;
      this.mCard2SN2 = value.mCard2SN2;
      this.mCard2SN3 = value.mCard2SN3;
      this.mCard2SN4 = value.mCard2SN4;
      this.mCard2SN5 = value.mCard2SN5;
      this.mCard3SN1 = value.mCard3SN1;
      this.mCard3SN2 = value.mCard3SN2;
      this.mCard3SN3 = value.mCard3SN3;
      this.mCard3SN4 = value.mCard3SN4;
      this.mCard3SN5 = value.mCard3SN5;
      this.mCard3SN6 = value.mCard3SN6;
      this.mCard3SN7 = value.mCard3SN7;
      this.mCard3SN8 = value.mCard3SN8;
      this.mCard3SN9 = value.mCard3SN9;
      this.mCard3SN10 = value.mCard3SN10;

      return true;
    }
  }
}
