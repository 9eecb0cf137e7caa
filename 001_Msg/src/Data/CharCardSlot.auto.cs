/*
 * Holds one record of eight integers (uhsn, slot_ucsn1 through slot_ucsn6, and ihsn) and converts
 * it to and from Newtonsoft JObject form. Parse and Load(string) feed Load(JObject), which fills
 * fields from matching property names. ToJObject and Store write all eight back, and CopyFrom
 * copies them between instances. GetPK1 returns uhsn as its key.
 */
namespace Data
{
using System;
using Newtonsoft.Json.Linq;

[Serializable]
public class CharCardSlot : NullCheck, IJsonClass, IJsonClassMapValue
{
		public const string ClassName = "CharCardSlot";

		public int uhsn;
		public int slot_ucsn1;
		public int slot_ucsn2;
		public int slot_ucsn3;
		public int slot_ucsn4;
		public int slot_ucsn5;
		public int slot_ucsn6;
		public int ihsn;

		public CharCardSlot() : base()
		{
				this.Clear();
		}

		public CharCardSlot(
			int uhsn,
			int slot_ucsn1,
			int slot_ucsn2,
			int slot_ucsn3,
			int slot_ucsn4,
			int slot_ucsn5,
			int slot_ucsn6,
			int ihsn
			)
		{
				this.uhsn = uhsn;
				this.slot_ucsn1 = slot_ucsn1;
				this.slot_ucsn2 = slot_ucsn2;
				this.slot_ucsn3 = slot_ucsn3;
				this.slot_ucsn4 = slot_ucsn4;
				this.slot_ucsn5 = slot_ucsn5;
				this.slot_ucsn6 = slot_ucsn6;
				this.ihsn = ihsn;
		}

		public string GetClassName()
		{
				return ClassName;
		}

		/// <summary>
		/// These static getters return 0 when the instance is null, so a null record reads like one
		/// whose fields are all 0.
		/// </summary>
		public static int Get_uhsn(CharCardSlot value)
		{
				return value != null ? value.uhsn : 0;
		}

		public static int Get_slot_ucsn1(CharCardSlot value)
		{
				return value != null ? value.slot_ucsn1 : 0;
		}

		public static int Get_slot_ucsn2(CharCardSlot value)
		{
				return value != null ? value.slot_ucsn2 : 0;
		}

		public static int Get_slot_ucsn3(CharCardSlot value)
		{
				return value != null ? value.slot_ucsn3 : 0;
		}

		public static int Get_slot_ucsn4(CharCardSlot value)
		{
				return value != null ? value.slot_ucsn4 : 0;
		}

		public static int Get_slot_ucsn5(CharCardSlot value)
		{
				return value != null ? value.slot_ucsn5 : 0;
		}

		public static int Get_slot_ucsn6(CharCardSlot value)
		{
				return value != null ? value.slot_ucsn6 : 0;
		}

		public static int Get_ihsn(CharCardSlot value)
		{
				return value != null ? value.ihsn : 0;
		}

		/// <summary>
		/// Empty text or the literal null gives null. Any other text yields an instance, left with
		/// Clear's zeros when Load fails.
		/// </summary>
		public static CharCardSlot Parse(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return null;
				}
		
				CharCardSlot value = new CharCardSlot();
				value.Load(jsonText);

				return value;
		}

		public static CharCardSlot Parse(JObject json)
		{
				if (json == null)
				{
						return null;
				}

				CharCardSlot value = new CharCardSlot();
				value.Load(json);

				return value;
		}

		/// <summary>
		/// Sets all eight fields to 0; the parameterless constructor calls it, and Parse relies on
		/// that for fields the JSON omits.
		/// </summary>
		public void Clear()
		{
				this.uhsn = 0;
				this.slot_ucsn1 = 0;
				this.slot_ucsn2 = 0;
				this.slot_ucsn3 = 0;
				this.slot_ucsn4 = 0;
				this.slot_ucsn5 = 0;
				this.slot_ucsn6 = 0;
				this.ihsn = 0;
		}

		/// <summary>
		/// Returns uhsn only; the slot fields and ihsn play no part in it, so two records with the
		/// same uhsn give the same key whatever their slots hold.
		/// </summary>
		public int GetPK1()
		{
				return this.uhsn;
		}

		public bool Load(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return false;
				}

				// Unparsable text is logged here and json stays null, so Load(JObject) logs
				// another warning and returns false.
				JObject json = null;
				try
				{
						json = JObject.Parse(jsonText);
				}
				catch (Exception ex)
				{
						UnityEngine.Debug.LogWarning(ex.ToString());
				}

				return this.Load(json);
		}

		/// <summary>
		/// No reset happens first, so this merges: properties present overwrite fields, missing
		/// ones keep their current values, and unknown keys are skipped. Example: an instance with
		/// uhsn 7 and slot_ucsn2 40 loading {"slot_ucsn2":0} keeps uhsn 7 and sets slot_ucsn2 to 0.
		/// </summary>
		public bool Load(JObject json)
		{
				if (json == null)
				{
						UnityEngine.Debug.LogWarning("CharCardSlot.Load : Cannot load JObject(null)!");
						return false;
				}

				for (JToken token = json.First; token != null; token = token.Next)
				{
						if (token is JProperty)
						{
								JProperty property = token as JProperty;
								string key = property.Name;
								JToken value = property.Value;

								switch (key)
								{
										case "uhsn":
												this.uhsn = JsonClassUtil.ToInteger(value);
												break;
										case "slot_ucsn1":
												this.slot_ucsn1 = JsonClassUtil.ToInteger(value);
												break;
										case "slot_ucsn2":
												this.slot_ucsn2 = JsonClassUtil.ToInteger(value);
												break;
										case "slot_ucsn3":
												this.slot_ucsn3 = JsonClassUtil.ToInteger(value);
												break;
										case "slot_ucsn4":
												this.slot_ucsn4 = JsonClassUtil.ToInteger(value);
												break;
										case "slot_ucsn5":
												this.slot_ucsn5 = JsonClassUtil.ToInteger(value);
												break;
										case "slot_ucsn6":
												this.slot_ucsn6 = JsonClassUtil.ToInteger(value);
												break;
										case "ihsn":
												this.ihsn = JsonClassUtil.ToInteger(value);
												break;
								}
						}
				}

				return true;
		}

		public string Store()
		{
				return this.Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
				string result = null;

				JObject json = this.ToJObject();

				if (json != null)
				{
						result = json.ToString(formatting);
				}

				return result;
		}

		/// <summary>
		/// Always emits all eight keys in field order, zeros included. The catch returns null,
		/// which Store turns into a null string.
		/// </summary>
		public JObject ToJObject()
		{
				JObject json = null;

				try
				{
						json = new JObject();
						json.Add("uhsn", this.uhsn);
						json.Add("slot_ucsn1", this.slot_ucsn1);
						json.Add("slot_ucsn2", this.slot_ucsn2);
						json.Add("slot_ucsn3", this.slot_ucsn3);
						json.Add("slot_ucsn4", this.slot_ucsn4);
						json.Add("slot_ucsn5", this.slot_ucsn5);
						json.Add("slot_ucsn6", this.slot_ucsn6);
						json.Add("ihsn", this.ihsn);
				}
				catch
				{
						return null;
				}

				return json;
		}

		/// <summary>
		/// Returns false and changes nothing when value is null or of another type; otherwise
		/// defers to the typed overload.
		/// </summary>
		public bool CopyFrom(object value)
		{
				if (value is CharCardSlot)
				{
						return this.CopyFrom((CharCardSlot)value);
				}

				return false;
		}

		/// <summary>
		/// Copies all eight fields, uhsn included, so this instance takes on the source's key too.
		/// </summary>
		public bool CopyFrom(CharCardSlot value)
		{
				if (value == null)
				{
						return false;
				}

				this.uhsn = value.uhsn;
				this.slot_ucsn1 = value.slot_ucsn1;
				this.slot_ucsn2 = value.slot_ucsn2;
				this.slot_ucsn3 = value.slot_ucsn3;
				this.slot_ucsn4 = value.slot_ucsn4;
				this.slot_ucsn5 = value.slot_ucsn5;
				this.slot_ucsn6 = value.slot_ucsn6;
				this.ihsn = value.ihsn;

				return true;
		}
}
}
