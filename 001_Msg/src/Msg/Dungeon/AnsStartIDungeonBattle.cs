/*
 * Holds a shorter JSON response message of a code, message text, two integers and two maps, and
 * converts it between JSON text, JObject and fields. Parsing follows the same path as the larger
 * dungeon message: text goes through JObject.Parse, Load(JObject) matches top-level keys and loads
 * each map in place, and a parse failure is reported through msgCode and msgStr. Writing differs
 * because ToJObject adds each map's Store() result instead of a JObject or JArray, and it needs
 * both maps to be set.
 */
using System;
using Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
namespace Msg.Dungeon
{
	[Serializable]
	public class AnsStartIDungeonBattle : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsStartIDungeonBattle";

		public int msgCode;

		public string msgStr;

		public int uidsn;

		public int iidsn;

		/// <summary>
		/// Created by Load on the first "idpmDataMap" key and filled from an object or an array.
		/// </summary>
		public IDungeonPhaseMonMap idpmDataMap;

		public CharacterMap chDataMap;

		/// <summary>
		/// Clear leaves both maps null, so ToJObject returns null on a default instance until the
		/// maps are set or loaded.
		/// </summary>
		public AnsStartIDungeonBattle()
		{
			this.Clear();
		}

		public AnsStartIDungeonBattle(int msgCode, string msgStr, int uidsn, int iidsn, IDungeonPhaseMonMap idpmDataMap, CharacterMap chDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.uidsn = uidsn;
			this.iidsn = iidsn;
			this.idpmDataMap = idpmDataMap;
			this.chDataMap = chDataMap;
		}

		public string GetClassName()
		{
			return AnsStartIDungeonBattle.ClassName;
		}

		/// <summary>
		/// Null-safe accessors: a null message reads as 0 for ints and null for the rest.
		/// </summary>
		public static int Get_msgCode(AnsStartIDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.msgCode;
		}

		public static string Get_msgStr(AnsStartIDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.msgStr;
		}

		public static int Get_uidsn(AnsStartIDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.uidsn;
		}

		public static int Get_iidsn(AnsStartIDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.iidsn;
		}

		public static IDungeonPhaseMonMap Get_idpmDataMap(AnsStartIDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.idpmDataMap;
		}

		public static CharacterMap Get_chDataMap(AnsStartIDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.chDataMap;
		}

		/// <summary>
		/// Returns an instance even for malformed text; after a parse failure msgCode is -7296.
		/// </summary>
		public static AnsStartIDungeonBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			AnsStartIDungeonBattle ansStartIDungeonBattle = new AnsStartIDungeonBattle();
			ansStartIDungeonBattle.Load(jsonText);
			return ansStartIDungeonBattle;
		}

		public static AnsStartIDungeonBattle Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			AnsStartIDungeonBattle ansStartIDungeonBattle = new AnsStartIDungeonBattle();
			ansStartIDungeonBattle.Load(json);
			return ansStartIDungeonBattle;
		}

		public void Clear()
		{
			this.msgCode = 0;
			this.msgStr = null;
			this.uidsn = 0;
			this.iidsn = 0;
			this.idpmDataMap = null;
			this.chDataMap = null;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			JObject json = null;
			try
			{
				// When parsing throws, json stays null, and the later Load(JObject) logs a warning
				// and returns false.
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]
				{
					this.msgCode
				});
				Debug.LogWarning(ex.ToString());
			}
			return this.Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("AnsStartIDungeonBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			// Unknown keys are skipped and absent keys keep their old values.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty prop = token as JProperty;
					string name = prop.Name;
					JToken propValue = prop.Value;
					switch (name)
					{
					case "msgCode":
						this.msgCode = JsonClassUtil.ToInteger(propValue);
						break;
					case "msgStr":
						this.msgStr = JsonClassUtil.ToString(propValue);
						break;
					case "uidsn":
						this.uidsn = JsonClassUtil.ToInteger(propValue);
						break;
					case "iidsn":
						this.iidsn = JsonClassUtil.ToInteger(propValue);
						break;
					case "idpmDataMap":
						// A JSON null or scalar value still leaves an empty map here rather than
						// null.
						if (this.idpmDataMap == null)
						{
							this.idpmDataMap = new IDungeonPhaseMonMap();
						}
						if (propValue is JObject)
						{
							this.idpmDataMap.Load(propValue as JObject);
						}
						else if (propValue is JArray)
						{
							this.idpmDataMap.Load(propValue as JArray);
						}
						break;
					case "chDataMap":
						if (this.chDataMap == null)
						{
							this.chDataMap = new CharacterMap();
						}
						if (propValue is JObject)
						{
							this.chDataMap.Load(propValue as JObject);
						}
						else if (propValue is JArray)
						{
							this.chDataMap.Load(propValue as JArray);
						}
						break;
					}
				}
			}
			return true;
		}

		public string Store()
		{
			return this.Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string result = null;
			JObject jobject = this.ToJObject();
			if (jobject != null)
			{
				result = jobject.ToString(formatting, new JsonConverter[0]);
			}
			return result;
		}

		public JObject ToJObject()
		{
			JObject result;
			try
			{
				JObject jobject = new JObject();
				jobject.Add("msgCode", this.msgCode);
				jobject.Add("msgStr", this.msgStr);
				jobject.Add("uidsn", this.uidsn);
				jobject.Add("iidsn", this.iidsn);
				// A null map makes this dereference throw; the catch then returns null for the
				// whole object, and Store returns null too.
				jobject.Add("idpmDataMap", this.idpmDataMap.Store());
				jobject.Add("chDataMap", this.chDataMap.Store());
				result = jobject;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		public bool CopyFrom(object value)
		{
			return value is AnsStartIDungeonBattle && this.CopyFrom((AnsStartIDungeonBattle)value);
		}

		public bool CopyFrom(AnsStartIDungeonBattle value)
		{
			if (value == null)
			{
				return false;
			}
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.uidsn = value.uidsn;
			this.iidsn = value.iidsn;
			// A null target map fails the is test and takes the source reference, so both messages
			// share that map; an existing IJsonClass map copies the source into itself.
			if (this.idpmDataMap is IJsonClass)
			{
				if (this.idpmDataMap == null)
				{
					this.idpmDataMap = new IDungeonPhaseMonMap();
				}
				(this.idpmDataMap as IJsonClass).CopyFrom(value.idpmDataMap);
			}
			else
			{
				this.idpmDataMap = value.idpmDataMap;
			}
			if (this.chDataMap is IJsonClass)
			{
				if (this.chDataMap == null)
				{
					this.chDataMap = new CharacterMap();
				}
				(this.chDataMap as IJsonClass).CopyFrom(value.chDataMap);
			}
			else
			{
				this.chDataMap = value.chDataMap;
			}
			// The results of the nested CopyFrom calls are not checked.
			return true;
		}
	}
}
