/*
 * Holds one two-integer record and converts it to and from Newtonsoft JObject form. Parse and
 * Load(string) feed Load(JObject), which fills fields from matching properties. ToJObject and
 * Store go the other way, and CopyFrom copies fields between instances. GetPK1 returns icsn, the
 * field CardCollectionMap keys on.
 */
namespace Data
{
using System;
using Newtonsoft.Json.Linq;

[Serializable]
public class CardCollection : NullCheck, IJsonClass, IJsonClassMapValue
{
		public const string ClassName = "CardCollection";

		public int icsn;
		public int fullup_time;

		public CardCollection() : base()
		{
				this.Clear();
		}

		public CardCollection(
			int icsn,
			int fullup_time
			)
		{
				this.icsn = icsn;
				this.fullup_time = fullup_time;
		}

		public string GetClassName()
		{
				return ClassName;
		}

		/// <summary>
		/// Gives 0 for a null instance, so a null record and a stored 0 read the same.
		/// </summary>
		public static int Get_icsn(CardCollection value)
		{
				return value != null ? value.icsn : 0;
		}

		public static int Get_fullup_time(CardCollection value)
		{
				return value != null ? value.fullup_time : 0;
		}

		/// <summary>
		/// Empty text or the literal null gives null. Any other text always yields an instance,
		/// which keeps Clear's zeros if Load fails.
		/// </summary>
		public static CardCollection Parse(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return null;
				}
		
				CardCollection value = new CardCollection();
				value.Load(jsonText);

				return value;
		}

		public static CardCollection Parse(JObject json)
		{
				if (json == null)
				{
						return null;
				}

				CardCollection value = new CardCollection();
				value.Load(json);

				return value;
		}

		public void Clear()
		{
				this.icsn = 0;
				this.fullup_time = 0;
		}

		public int GetPK1()
		{
				return this.icsn;
		}

		public bool Load(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return false;
				}

				// Invalid JSON is logged here and json stays null, so the call below logs a second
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
		/// Fields are not cleared first: a property missing from json keeps the current value, and
		/// unknown keys are ignored. Example: with icsn 3 already set, loading {"fullup_time":7}
		/// leaves icsn at 3 and sets fullup_time to 7.
		/// </summary>
		public bool Load(JObject json)
		{
				if (json == null)
				{
						UnityEngine.Debug.LogWarning("CardCollection.Load : Cannot load JObject(null)!");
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
										case "icsn":
												this.icsn = JsonClassUtil.ToInteger(value);
												break;
										case "fullup_time":
												// Read through JsonClassUtil.ToTimestamp, while
												// ToJObject writes the field back as its plain
												// integer.
												this.fullup_time = JsonClassUtil.ToTimestamp(value);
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

		public JObject ToJObject()
		{
				JObject json = null;

				try
				{
						json = new JObject();
						json.Add("icsn", this.icsn);
						json.Add("fullup_time", this.fullup_time);
				}
				catch
				{
						return null;
				}

				return json;
		}

		public bool CopyFrom(object value)
		{
				if (value is CardCollection)
				{
						return this.CopyFrom((CardCollection)value);
				}

				return false;
		}

		public bool CopyFrom(CardCollection value)
		{
				if (value == null)
				{
						return false;
				}

				this.icsn = value.icsn;
				this.fullup_time = value.fullup_time;

				return true;
		}
}
}
