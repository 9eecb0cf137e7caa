/*
 * Holds the single timestamp a client sends when asking whether unread mail exists, and converts
 * it to and from JSON. Parse creates an instance and passes it to Load, which parses the text into
 * a JObject and then reads the one known property. Store and ToJObject go the other way, and
 * CopyFrom moves the value between instances.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Msg.Mail
{
  /// <summary>
  /// 请求检查未读
  /// </summary>
  [System.Serializable]
  public class ReqMailCheckNew : NullCheck, IJsonClass
  {
    /// <summary>
    /// 类别名称，用于json解析
    /// </summary>
    public const string ClassName = "ReqMailCheckNew";

    /// <summary>
    /// 最后阅读
    /// </summary>
    public int last_read_time;
    

    /// 构造函数（空白）
    public ReqMailCheckNew()
    {
      // Sets last_read_time to 0, the same value the null-safe getter returns for a null instance.
      this.Clear();
    }

    /// 构造函数（按成员变量）
    public ReqMailCheckNew(int last_read_time)
    {
      this.last_read_time = last_read_time;
    }

    /// 获取类名
    public string GetClassName()
    {
      return ReqMailCheckNew.ClassName;
    }

    /// 静态方法，取得成员变量 last_read_time
    public static int Get_last_read_time(ReqMailCheckNew value)
    {
      // Lets callers read the value without checking the instance for null first.
      return value != null ? value.last_read_time : 0;
    }

    /// 转成对象
    public static ReqMailCheckNew Parse(string jsonText)
    {
      ReqMailCheckNew result = null;
      if (!string.IsNullOrEmpty(jsonText) && jsonText != "null")
      {
        result = new ReqMailCheckNew();
        // The result of Load is not checked. Text that fails to parse still yields a non-null
        // instance that holds the cleared value 0.
        result.Load(jsonText);
      }
      return result;
    }

    /// 转成对象
    public static ReqMailCheckNew Parse(JObject json)
    {
      ReqMailCheckNew result = null;
      if (json != null)
      {
        result = new ReqMailCheckNew();
        result.Load(json);
      }
      return result;
    }

    /// 初始化
    public void Clear()
    {
      this.last_read_time = 0;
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
          // Throws for malformed text, and also for valid JSON whose top level is not an object,
          // such as an array.
          jobject = JObject.Parse(jsonText);
        }
        catch (System.Exception ex)
        {
          // After a parse error jobject stays null, so the Load(JObject) call below logs a second
          // warning and returns false.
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
        result = true;
        // Walks the properties in document order and skips names other than last_read_time.
        // Nothing is cleared first, so a missing property leaves the field at its current value.
        for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
        {
          if (jToken is JProperty)
          {
            JProperty jproperty = jToken as JProperty;
            string name = jproperty.Name;
            JToken value = jproperty.Value;
            switch (name)
            {
              case "last_read_time":
                // Read through ToTimestamp, but ToJObject writes the field back as a plain
                // integer.
                this.last_read_time = JsonClassUtil.ToTimestamp(value);
                break;
            }
          }
        }
      }
      else
      {
        UnityEngine.Debug.LogWarning("ReqMailCheckNew.Load : Cannot load JObject(null)!");
      }
      return result;
    }

    /// 转成字符串
    public string Store()
    {
      return this.Store(Newtonsoft.Json.Formatting.None);
    }

    /// 转成字符串
    public string Store(Newtonsoft.Json.Formatting formatting)
    {
      string result = null;
      JObject jobject = this.ToJObject();
      if (jobject != null)
      {
        // Null only when ToJObject failed. Formatting.None gives compact single-line JSON.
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
        jobject.Add("last_read_time", this.last_read_time);
      }
      catch
      {
        return null;
      }
      return jobject;
    }

    /// 复制
    /// 传入类型不匹配时返回失败。
    public bool CopyFrom(object value)
    {
      bool result = false;
      if (value is ReqMailCheckNew)
      {
        // Any other type, including null, falls through to false and leaves this instance
        // unchanged.
        return this.CopyFrom((ReqMailCheckNew)value);
      }
      return result;
    }

    /// 复制
    public bool CopyFrom(ReqMailCheckNew value)
    {
      bool result = false;
      if (value != null)
      {
        this.last_read_time = value.last_read_time;
        result = true;
      }
      return result;
    }
  }
}
