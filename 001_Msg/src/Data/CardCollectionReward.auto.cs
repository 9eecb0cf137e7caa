/*
 * Holds a single integer, iccsn, and converts it to and from Newtonsoft JObject form. Parse and
 * Load(string) feed Load(JObject), which reads only the iccsn property. ToJObject and Store write
 * it back, and GetPK1 returns it as the key CardCollectionRewardMap uses.
 */
namespace Data
{
using System;
using Newtonsoft.Json.Linq;

[Serializable]
public class CardCollectionReward : NullCheck, IJsonClass, IJsonClassMapValue
{
		public const string ClassName = "CardCollectionReward";

		public int iccsn;

		public CardCollectionReward() : base()
		{
				this.Clear();
		}

		public CardCollectionReward(
			int iccsn
			)
		{
				this.iccsn = iccsn;
		}

		public string GetClassName()
		{
				return ClassName;
		}

		/// <summary>
		/// Null gives 0, the same as a stored 0.
		/// </summary>
		public static int Get_iccsn(CardCollectionReward value)
		{
				return value != null ? value.iccsn : 0;
		}

		/// <summary>
		/// Empty text or the literal null gives null. Other text always yields an instance, left at
		/// iccsn 0 if Load fails.
		/// </summary>
		public static CardCollectionReward Parse(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return null;
				}
		
				CardCollectionReward value = new CardCollectionReward();
				value.Load(jsonText);

				return value;
		}

		public static CardCollectionReward Parse(JObject json)
		{
				if (json == null)
				{
						return null;
				}

				CardCollectionReward value = new CardCollectionReward();
				value.Load(json);

				return value;
		}

		public void Clear()
		{
				this.iccsn = 0;
		}

		public int GetPK1()
		{
				return this.iccsn;
		}

		public bool Load(string jsonText)
		{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				{
						return false;
				}

				// Unparsable text is logged here and leaves json null, so the call below logs
				// again and returns false.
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
		/// Does not clear first: if json lacks iccsn, the current value stays. Loading {} into an
		/// instance holding 4 keeps 4 and still returns true.
		/// </summary>
		public bool Load(JObject json)
		{
				if (json == null)
				{
						UnityEngine.Debug.LogWarning("CardCollectionReward.Load : Cannot load JObject(null)!");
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
										case "iccsn":
												this.iccsn = JsonClassUtil.ToInteger(value);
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
		/// The null from the catch makes Store return null instead of text.
		/// </summary>
		public JObject ToJObject()
		{
				JObject json = null;

				try
				{
						json = new JObject();
						json.Add("iccsn", this.iccsn);
				}
				catch
				{
						return null;
				}

				return json;
		}

		public bool CopyFrom(object value)
		{
				if (value is CardCollectionReward)
				{
						return this.CopyFrom((CardCollectionReward)value);
				}

				return false;
		}

		public bool CopyFrom(CardCollectionReward value)
		{
				if (value == null)
				{
						return false;
				}

				this.iccsn = value.iccsn;

				return true;
		}
}
}
