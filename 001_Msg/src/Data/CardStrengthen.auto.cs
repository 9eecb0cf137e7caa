/*
 * Holds six integers, rare1 through rare6, and converts them to and from Newtonsoft JObject form.
 * Parse and Load(string) feed Load(JObject), which matches property names to fields. ToJObject and
 * Store write all six back out, and CopyFrom copies every field from another instance. Unlike the
 * other records here, it has no GetPK1 and does not implement IJsonClassMapValue, so it exposes no
 * key.
 */
namespace Data
{
using System;
using Newtonsoft.Json.Linq;

[Serializable]
public class CardStrengthen : NullCheck, IJsonClass
{
		public const string ClassName = "CardStrengthen";

		public int rare1;
		public int rare2;
		public int rare3;
		public int rare4;
		public int rare5;
		public int rare6;

		public CardStrengthen() : base()
		{
				this.Clear();
		}

		public CardStrengthen(
			int rare1,
			int rare2,
			int rare3,
			int rare4,
			int rare5,
			int rare6
			)
		{
				this.rare1 = rare1;
				this.rare2 = rare2;
				this.rare3 = rare3;
				this.rare4 = rare4;
				this.rare5 = rare5;
				this.rare6 = rare6;
		}

		public string GetClassName()
		{
				return ClassName;
		}

		/// <summary>
		/// Each Get_rareN returns 0 for a null instance, so a null record cannot be told apart from
		/// a stored 0.
		/// </summary>
		public static int Get_rare1(CardStrengthen value)
		{
				return value != null ? value.rare1 : 0;
		}

		public static int Get_rare2(CardStrengthen value)
		{
				return value != null ? value.rare2 : 0;
		}

		public static int Get_rare3(CardStrengthen value)
		{
				return value != null ? value.rare3 : 0;
		}

		public static int Get_rare4(CardStrengthen value)
		{
				return value != null ? value.rare4 : 0;
		}

		public static int Get_rare5(CardStrengthen value)
		{
				return value != null ? value.rare5 : 0;
		}

		public static int Get_rare6(CardStrengthen value)
		{
				return value != null ? value.rare6 : 0;
		}

		/// <summary>
		/// Empty text or the literal null gives null. Any other text returns an instance, all zeros
		/// if Load fails.
		/// </summary>
		public static CardStrengthen Parse(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return null;
				}
		
				CardStrengthen value = new CardStrengthen();
				value.Load(jsonText);

				return value;
		}

		public static CardStrengthen Parse(JObject json)
		{
				if (json == null)
				{
						return null;
				}

				CardStrengthen value = new CardStrengthen();
				value.Load(json);

				return value;
		}

		public void Clear()
		{
				this.rare1 = 0;
				this.rare2 = 0;
				this.rare3 = 0;
				this.rare4 = 0;
				this.rare5 = 0;
				this.rare6 = 0;
		}

		public bool Load(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return false;
				}

				// A parse exception is logged and json stays null, so Load(JObject) logs a second
				// warning and returns false.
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
		/// Fields are not reset before reading: missing properties keep their current values and
		/// unknown keys are ignored. Example: an instance with rare1 = 2 loading {"rare3":9} ends
		/// with rare1 2 and rare3 9, and returns true. Only a null json returns false.
		/// </summary>
		public bool Load(JObject json)
		{
				if (json == null)
				{
						UnityEngine.Debug.LogWarning("CardStrengthen.Load : Cannot load JObject(null)!");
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
										case "rare1":
												this.rare1 = JsonClassUtil.ToInteger(value);
												break;
										case "rare2":
												this.rare2 = JsonClassUtil.ToInteger(value);
												break;
										case "rare3":
												this.rare3 = JsonClassUtil.ToInteger(value);
												break;
										case "rare4":
												this.rare4 = JsonClassUtil.ToInteger(value);
												break;
										case "rare5":
												this.rare5 = JsonClassUtil.ToInteger(value);
												break;
										case "rare6":
												this.rare6 = JsonClassUtil.ToInteger(value);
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
		/// Writes all six fields, including zeros, so the output always has the keys rare1 to rare6
		/// in that order. The catch turns any exception into null, which Store passes on.
		/// </summary>
		public JObject ToJObject()
		{
				JObject json = null;

				try
				{
						json = new JObject();
						json.Add("rare1", this.rare1);
						json.Add("rare2", this.rare2);
						json.Add("rare3", this.rare3);
						json.Add("rare4", this.rare4);
						json.Add("rare5", this.rare5);
						json.Add("rare6", this.rare6);
				}
				catch
				{
						return null;
				}

				return json;
		}

		/// <summary>
		/// Returns false, changing nothing, when value is null or not a CardStrengthen.
		/// </summary>
		public bool CopyFrom(object value)
		{
				if (value is CardStrengthen)
				{
						return this.CopyFrom((CardStrengthen)value);
				}

				return false;
		}

		public bool CopyFrom(CardStrengthen value)
		{
				if (value == null)
				{
						return false;
				}

				this.rare1 = value.rare1;
				this.rare2 = value.rare2;
				this.rare3 = value.rare3;
				this.rare4 = value.rare4;
				this.rare5 = value.rare5;
				this.rare6 = value.rare6;

				return true;
		}
}
}
