/*
 * Holds one JSON response message with a code and message text, an integer, five card slots, five
 * card maps, four characters, a character map and five more integers, and moves it between JSON
 * text, JObject and fields. Parse and Load(string) turn text into a JObject. Load(JObject) walks
 * its top-level properties by name and hands nested slots, characters and maps to their own Parse
 * or Load. Store goes the other way through ToJObject. A JSON parse failure is reported through
 * msgCode and msgStr rather than by throwing. Load only overwrites the keys it finds, so a reused
 * instance needs Clear first; CopyFrom copies field by field from another instance.
 */
using System;
using Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Dungeon
{
	[Serializable]
	public class AnsStartDungeonBattle : NullCheck, IJsonClass
	{
		/// <summary>
		/// Returned by GetClassName; it is the type's name, not a JSON key.
		/// </summary>
		public const string ClassName = "AnsStartDungeonBattle";

		/// <summary>
		/// Read from the "msgCode" key; Load(string) sets it to -7296 when the text is not valid
		/// JSON, so callers can see the failure on the object that Parse returns.
		/// </summary>
		public int msgCode;

		public string msgStr;

		public int c_stamina;

		/// <summary>
		/// Each numbered slot, map, character and d_fp field is read and written under a JSON key
		/// identical to its field name; the digit is part of the key, not an index into a
		/// collection.
		/// </summary>
		public CharCardSlot f_hcData1;

		public CharCardSlot f_hcData2;

		public CharCardSlot f_hcData3;

		public CharCardSlot f_hcData4;

		public CharCardSlot f_hcData5;

		public CardMap f_cDataMap1;

		public CardMap f_cDataMap2;

		public CardMap f_cDataMap3;

		public CardMap f_cDataMap4;

		public CardMap f_cDataMap5;

		public global::Data.Character chData1;

		public global::Data.Character chData2;

		public global::Data.Character chData3;

		public global::Data.Character chData4;

		public CharacterMap chDataMap;

		public int d_fp1;

		public int d_fp2;

		public int d_fp3;

		public int d_fp4;

		public int d_fp5;

		/// <summary>
		/// Starts from the same zero and null state that Clear produces, which Parse relies on so
		/// that absent keys read back as 0 or null.
		/// </summary>
		public AnsStartDungeonBattle()
		{
			this.Clear();
		}

		/// <summary>
		/// Assigns every argument as given, with no parsing, validation or cloning, so the nested
		/// slots, maps and characters remain the caller's instances.
		/// </summary>
		public AnsStartDungeonBattle(int msgCode, string msgStr, int c_stamina, CharCardSlot f_hcData1, CharCardSlot f_hcData2, CharCardSlot f_hcData3, CharCardSlot f_hcData4, CharCardSlot f_hcData5, CardMap f_cDataMap1, CardMap f_cDataMap2, CardMap f_cDataMap3, CardMap f_cDataMap4, CardMap f_cDataMap5, global::Data.Character chData1, global::Data.Character chData2, global::Data.Character chData3, global::Data.Character chData4, CharacterMap chDataMap, int d_fp1, int d_fp2, int d_fp3, int d_fp4, int d_fp5)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.c_stamina = c_stamina;
			this.f_hcData1 = f_hcData1;
			this.f_hcData2 = f_hcData2;
			this.f_hcData3 = f_hcData3;
			this.f_hcData4 = f_hcData4;
			this.f_hcData5 = f_hcData5;
			this.f_cDataMap1 = f_cDataMap1;
			this.f_cDataMap2 = f_cDataMap2;
			this.f_cDataMap3 = f_cDataMap3;
			this.f_cDataMap4 = f_cDataMap4;
			this.f_cDataMap5 = f_cDataMap5;
			this.chData1 = chData1;
			this.chData2 = chData2;
			this.chData3 = chData3;
			this.chData4 = chData4;
			this.chDataMap = chDataMap;
			this.d_fp1 = d_fp1;
			this.d_fp2 = d_fp2;
			this.d_fp3 = d_fp3;
			this.d_fp4 = d_fp4;
			this.d_fp5 = d_fp5;
		}

		/// <summary>
		/// Lets code that only holds an IJsonClass tell the concrete message type at runtime.
		/// </summary>
		public string GetClassName()
		{
			return AnsStartDungeonBattle.ClassName;
		}

		/// <summary>
		/// Each static Get_ accessor reads one field behind a null guard: a null message yields 0
		/// for int fields and null for the rest, so a missing response can be read without a
		/// separate check, though 0 then cannot be told apart from absent.
		/// </summary>
		public static int Get_msgCode(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.msgCode;
		}

		public static string Get_msgStr(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.msgStr;
		}

		public static int Get_c_stamina(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.c_stamina;
		}

		public static CharCardSlot Get_f_hcData1(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_hcData1;
		}

		public static CharCardSlot Get_f_hcData2(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_hcData2;
		}

		public static CharCardSlot Get_f_hcData3(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_hcData3;
		}

		public static CharCardSlot Get_f_hcData4(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_hcData4;
		}

		public static CharCardSlot Get_f_hcData5(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_hcData5;
		}

		public static CardMap Get_f_cDataMap1(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_cDataMap1;
		}

		public static CardMap Get_f_cDataMap2(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_cDataMap2;
		}

		public static CardMap Get_f_cDataMap3(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_cDataMap3;
		}

		public static CardMap Get_f_cDataMap4(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_cDataMap4;
		}

		public static CardMap Get_f_cDataMap5(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.f_cDataMap5;
		}

		public static global::Data.Character Get_chData1(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.chData1;
		}

		public static global::Data.Character Get_chData2(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.chData2;
		}

		public static global::Data.Character Get_chData3(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.chData3;
		}

		public static global::Data.Character Get_chData4(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.chData4;
		}

		public static CharacterMap Get_chDataMap(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return null;
			}
			return value.chDataMap;
		}

		public static int Get_d_fp1(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.d_fp1;
		}

		public static int Get_d_fp2(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.d_fp2;
		}

		public static int Get_d_fp3(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.d_fp3;
		}

		public static int Get_d_fp4(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.d_fp4;
		}

		public static int Get_d_fp5(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return 0;
			}
			return value.d_fp5;
		}

		/// <summary>
		/// Returns null for null, empty or the literal text "null", but past that check it returns
		/// an instance even when Load fails; for malformed text such as "{bad" the result has
		/// msgCode -7296, a formatted msgStr and every other field at its cleared value.
		/// </summary>
		public static AnsStartDungeonBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			AnsStartDungeonBattle ansStartDungeonBattle = new AnsStartDungeonBattle();
			ansStartDungeonBattle.Load(jsonText);
			return ansStartDungeonBattle;
		}

		/// <summary>
		/// Only a null JObject gives null; an empty {} gives a cleared instance.
		/// </summary>
		public static AnsStartDungeonBattle Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			AnsStartDungeonBattle ansStartDungeonBattle = new AnsStartDungeonBattle();
			ansStartDungeonBattle.Load(json);
			return ansStartDungeonBattle;
		}

		/// <summary>
		/// Drops nested objects instead of clearing them in place, so anyone else holding a slot,
		/// map or character keeps its data.
		/// </summary>
		public void Clear()
		{
			this.msgCode = 0;
			this.msgStr = null;
			this.c_stamina = 0;
			this.f_hcData1 = null;
			this.f_hcData2 = null;
			this.f_hcData3 = null;
			this.f_hcData4 = null;
			this.f_hcData5 = null;
			this.f_cDataMap1 = null;
			this.f_cDataMap2 = null;
			this.f_cDataMap3 = null;
			this.f_cDataMap4 = null;
			this.f_cDataMap5 = null;
			this.chData1 = null;
			this.chData2 = null;
			this.chData3 = null;
			this.chData4 = null;
			this.chDataMap = null;
			this.d_fp1 = 0;
			this.d_fp2 = 0;
			this.d_fp3 = 0;
			this.d_fp4 = 0;
			this.d_fp5 = 0;
		}

		/// <summary>
		/// Rejects null, empty and "null" text with false and leaves the fields as they were.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			JObject json = null;
			try
			{
				// On failure json stays null, so the Load(JObject) call below logs a second
				// warning and returns false after the error code and message have been written.
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// Set before msgStr so FormatScript can embed this code in the COMMON_ERROR_MSG
				// text.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]
				{
					this.msgCode
				});
				Debug.LogWarning(ex.ToString());
			}
			return this.Load(json);
		}

		/// <summary>
		/// Only top-level properties are visited, in document order; keys outside the switch are
		/// ignored and keys that are absent leave their fields untouched, so loading into a used
		/// instance merges rather than replaces.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("AnsStartDungeonBattle.Load : Cannot load JObject(null)!");
				return false;
			}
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
					case "c_stamina":
						this.c_stamina = JsonClassUtil.ToInteger(propValue);
						break;
					case "f_hcData1":
						// The as cast hands Parse null when the value is JSON null or not an
						// object, and CharCardSlot.Parse decides what the slot becomes then.
						this.f_hcData1 = CharCardSlot.Parse(propValue as JObject);
						break;
					case "f_hcData2":
						this.f_hcData2 = CharCardSlot.Parse(propValue as JObject);
						break;
					case "f_hcData3":
						this.f_hcData3 = CharCardSlot.Parse(propValue as JObject);
						break;
					case "f_hcData4":
						this.f_hcData4 = CharCardSlot.Parse(propValue as JObject);
						break;
					case "f_hcData5":
						this.f_hcData5 = CharCardSlot.Parse(propValue as JObject);
						break;
					case "f_cDataMap1":
						// Maps are created on demand and then loaded in place from either an
						// object or an array; any other value, including JSON null, leaves a newly
						// created map empty, so {"f_cDataMap1": null} yields an empty CardMap
						// while ToJObject writes a null map as null.
						if (this.f_cDataMap1 == null)
						{
							this.f_cDataMap1 = new CardMap();
						}
						if (propValue is JObject)
						{
							this.f_cDataMap1.Load(propValue as JObject);
						}
						else if (propValue is JArray)
						{
							this.f_cDataMap1.Load(propValue as JArray);
						}
						break;
					case "f_cDataMap2":
						if (this.f_cDataMap2 == null)
						{
							this.f_cDataMap2 = new CardMap();
						}
						if (propValue is JObject)
						{
							this.f_cDataMap2.Load(propValue as JObject);
						}
						else if (propValue is JArray)
						{
							this.f_cDataMap2.Load(propValue as JArray);
						}
						break;
					case "f_cDataMap3":
						if (this.f_cDataMap3 == null)
						{
							this.f_cDataMap3 = new CardMap();
						}
						if (propValue is JObject)
						{
							this.f_cDataMap3.Load(propValue as JObject);
						}
						else if (propValue is JArray)
						{
							this.f_cDataMap3.Load(propValue as JArray);
						}
						break;
					case "f_cDataMap4":
						if (this.f_cDataMap4 == null)
						{
							this.f_cDataMap4 = new CardMap();
						}
						if (propValue is JObject)
						{
							this.f_cDataMap4.Load(propValue as JObject);
						}
						else if (propValue is JArray)
						{
							this.f_cDataMap4.Load(propValue as JArray);
						}
						break;
					case "f_cDataMap5":
						if (this.f_cDataMap5 == null)
						{
							this.f_cDataMap5 = new CardMap();
						}
						if (propValue is JObject)
						{
							this.f_cDataMap5.Load(propValue as JObject);
						}
						else if (propValue is JArray)
						{
							this.f_cDataMap5.Load(propValue as JArray);
						}
						break;
					case "chData1":
						// Same as the slots: a value that is not an object reaches Character.Parse
						// as null.
						this.chData1 = global::Data.Character.Parse(propValue as JObject);
						break;
					case "chData2":
						this.chData2 = global::Data.Character.Parse(propValue as JObject);
						break;
					case "chData3":
						this.chData3 = global::Data.Character.Parse(propValue as JObject);
						break;
					case "chData4":
						this.chData4 = global::Data.Character.Parse(propValue as JObject);
						break;
					case "chDataMap":
						// Same create-then-load pattern as the card maps; an existing chDataMap
						// receives the new data through its own Load.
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
					case "d_fp1":
						this.d_fp1 = JsonClassUtil.ToInteger(propValue);
						break;
					case "d_fp2":
						this.d_fp2 = JsonClassUtil.ToInteger(propValue);
						break;
					case "d_fp3":
						this.d_fp3 = JsonClassUtil.ToInteger(propValue);
						break;
					case "d_fp4":
						this.d_fp4 = JsonClassUtil.ToInteger(propValue);
						break;
					case "d_fp5":
						this.d_fp5 = JsonClassUtil.ToInteger(propValue);
						break;
					}
				}
			}
			// True means the JObject was walked, not that any expected key was present.
			return true;
		}

		public string Store()
		{
			// Compact output with no indentation; Store(Formatting.Indented) gives the same
			// content as readable text.
			return this.Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string result = null;
			JObject jobject = this.ToJObject();
			// When ToJObject caught an exception and returned null, Store passes that on as a null
			// string.
			if (jobject != null)
			{
				result = jobject.ToString(formatting, new JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// Any failure returns null for the whole object. A missing slot, map or character is
		/// written as JSON null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject result;
			try
			{
				JObject jobject = new JObject();
				jobject.Add("msgCode", this.msgCode);
				jobject.Add("msgStr", this.msgStr);
				jobject.Add("c_stamina", this.c_stamina);
				// The nested value is added as a child token (its ToJObject or ToJArray), so Load
				// reads it back as JObject or JArray.
				jobject.Add("f_hcData1", this.f_hcData1 == null ? null : this.f_hcData1.ToJObject());
				jobject.Add("f_hcData2", this.f_hcData2 == null ? null : this.f_hcData2.ToJObject());
				jobject.Add("f_hcData3", this.f_hcData3 == null ? null : this.f_hcData3.ToJObject());
				jobject.Add("f_hcData4", this.f_hcData4 == null ? null : this.f_hcData4.ToJObject());
				jobject.Add("f_hcData5", this.f_hcData5 == null ? null : this.f_hcData5.ToJObject());
				// Maps are written through ToJArray, so they are stored as arrays and come back
				// through the JArray branch of Load.
				jobject.Add("f_cDataMap1", this.f_cDataMap1 == null ? null : this.f_cDataMap1.ToJArray());
				jobject.Add("f_cDataMap2", this.f_cDataMap2 == null ? null : this.f_cDataMap2.ToJArray());
				jobject.Add("f_cDataMap3", this.f_cDataMap3 == null ? null : this.f_cDataMap3.ToJArray());
				jobject.Add("f_cDataMap4", this.f_cDataMap4 == null ? null : this.f_cDataMap4.ToJArray());
				jobject.Add("f_cDataMap5", this.f_cDataMap5 == null ? null : this.f_cDataMap5.ToJArray());
				jobject.Add("chData1", this.chData1 == null ? null : this.chData1.ToJObject());
				jobject.Add("chData2", this.chData2 == null ? null : this.chData2.ToJObject());
				jobject.Add("chData3", this.chData3 == null ? null : this.chData3.ToJObject());
				jobject.Add("chData4", this.chData4 == null ? null : this.chData4.ToJObject());
				jobject.Add("chDataMap", this.chDataMap == null ? null : this.chDataMap.ToJArray());
				jobject.Add("d_fp1", this.d_fp1);
				jobject.Add("d_fp2", this.d_fp2);
				jobject.Add("d_fp3", this.d_fp3);
				jobject.Add("d_fp4", this.d_fp4);
				jobject.Add("d_fp5", this.d_fp5);
				result = jobject;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns false for null or for any other type, without touching this instance.
		/// </summary>
		public bool CopyFrom(object value)
		{
			return value is AnsStartDungeonBattle && this.CopyFrom((AnsStartDungeonBattle)value);
		}

		/// <summary>
		/// A null source returns false and changes nothing; scalars are copied by value, and each
		/// reference field follows the rule below.
		/// </summary>
		public bool CopyFrom(AnsStartDungeonBattle value)
		{
			if (value == null)
			{
				return false;
			}
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.c_stamina = value.c_stamina;
			// The is test is false whenever this.f_hcData1 is null, so a null target takes the
			// source reference and both messages then share one slot object; a non-null target
			// that implements IJsonClass instead receives the source's data through its own
			// CopyFrom.
			if (this.f_hcData1 is IJsonClass)
			{
				if (this.f_hcData1 == null)
				{
					this.f_hcData1 = new CharCardSlot();
				}
				((IJsonClass)this.f_hcData1).CopyFrom(value.f_hcData1);
			}
			else
			{
				this.f_hcData1 = value.f_hcData1;
			}
			if (this.f_hcData2 is IJsonClass)
			{
				if (this.f_hcData2 == null)
				{
					this.f_hcData2 = new CharCardSlot();
				}
				((IJsonClass)this.f_hcData2).CopyFrom(value.f_hcData2);
			}
			else
			{
				this.f_hcData2 = value.f_hcData2;
			}
			if (this.f_hcData3 is IJsonClass)
			{
				if (this.f_hcData3 == null)
				{
					this.f_hcData3 = new CharCardSlot();
				}
				((IJsonClass)this.f_hcData3).CopyFrom(value.f_hcData3);
			}
			else
			{
				this.f_hcData3 = value.f_hcData3;
			}
			if (this.f_hcData4 is IJsonClass)
			{
				if (this.f_hcData4 == null)
				{
					this.f_hcData4 = new CharCardSlot();
				}
				((IJsonClass)this.f_hcData4).CopyFrom(value.f_hcData4);
			}
			else
			{
				this.f_hcData4 = value.f_hcData4;
			}
			if (this.f_hcData5 is IJsonClass)
			{
				if (this.f_hcData5 == null)
				{
					this.f_hcData5 = new CharCardSlot();
				}
				((IJsonClass)this.f_hcData5).CopyFrom(value.f_hcData5);
			}
			else
			{
				this.f_hcData5 = value.f_hcData5;
			}
			// Maps follow the same rule: a null target map is replaced by the source reference,
			// and an existing IJsonClass map copies the source into itself.
			if (this.f_cDataMap1 is IJsonClass)
			{
				if (this.f_cDataMap1 == null)
				{
					this.f_cDataMap1 = new CardMap();
				}
				(this.f_cDataMap1 as IJsonClass).CopyFrom(value.f_cDataMap1);
			}
			else
			{
				this.f_cDataMap1 = value.f_cDataMap1;
			}
			if (this.f_cDataMap2 is IJsonClass)
			{
				if (this.f_cDataMap2 == null)
				{
					this.f_cDataMap2 = new CardMap();
				}
				(this.f_cDataMap2 as IJsonClass).CopyFrom(value.f_cDataMap2);
			}
			else
			{
				this.f_cDataMap2 = value.f_cDataMap2;
			}
			if (this.f_cDataMap3 is IJsonClass)
			{
				if (this.f_cDataMap3 == null)
				{
					this.f_cDataMap3 = new CardMap();
				}
				(this.f_cDataMap3 as IJsonClass).CopyFrom(value.f_cDataMap3);
			}
			else
			{
				this.f_cDataMap3 = value.f_cDataMap3;
			}
			if (this.f_cDataMap4 is IJsonClass)
			{
				if (this.f_cDataMap4 == null)
				{
					this.f_cDataMap4 = new CardMap();
				}
				(this.f_cDataMap4 as IJsonClass).CopyFrom(value.f_cDataMap4);
			}
			else
			{
				this.f_cDataMap4 = value.f_cDataMap4;
			}
			if (this.f_cDataMap5 is IJsonClass)
			{
				if (this.f_cDataMap5 == null)
				{
					this.f_cDataMap5 = new CardMap();
				}
				(this.f_cDataMap5 as IJsonClass).CopyFrom(value.f_cDataMap5);
			}
			else
			{
				this.f_cDataMap5 = value.f_cDataMap5;
			}
			// Characters follow the same rule as the slots and maps.
			if (this.chData1 is IJsonClass)
			{
				if (this.chData1 == null)
				{
					this.chData1 = new global::Data.Character();
				}
				((IJsonClass)this.chData1).CopyFrom(value.chData1);
			}
			else
			{
				this.chData1 = value.chData1;
			}
			if (this.chData2 is IJsonClass)
			{
				if (this.chData2 == null)
				{
					this.chData2 = new global::Data.Character();
				}
				((IJsonClass)this.chData2).CopyFrom(value.chData2);
			}
			else
			{
				this.chData2 = value.chData2;
			}
			if (this.chData3 is IJsonClass)
			{
				if (this.chData3 == null)
				{
					this.chData3 = new global::Data.Character();
				}
				((IJsonClass)this.chData3).CopyFrom(value.chData3);
			}
			else
			{
				this.chData3 = value.chData3;
			}
			if (this.chData4 is IJsonClass)
			{
				if (this.chData4 == null)
				{
					this.chData4 = new global::Data.Character();
				}
				((IJsonClass)this.chData4).CopyFrom(value.chData4);
			}
			else
			{
				this.chData4 = value.chData4;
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
			// Returning true only means a non-null source was given; the results of the nested
			// CopyFrom calls are not checked.
			this.d_fp1 = value.d_fp1;
			this.d_fp2 = value.d_fp2;
			this.d_fp3 = value.d_fp3;
			this.d_fp4 = value.d_fp4;
			this.d_fp5 = value.d_fp5;
			return true;
		}
	}
}
