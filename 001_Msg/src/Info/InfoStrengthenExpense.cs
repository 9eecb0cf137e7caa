/*
 * Holds a two-field record, rarity and expense, and converts it to and from JSON. Parse creates an
 * instance, resets it with Clear and fills it through Load, which reads only the rarity and
 * expense properties. ToJObject and Store write both fields back, and CopyFrom copies both from
 * another instance. GetPK1 returns rarity, the key InfoStrengthenExpenseMap files records under.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[System.Serializable]
	public class InfoStrengthenExpense : NullCheck, IJsonClass, IJsonClassMapValue
	{
		#region Var
		public const		string		ClassName 				= "InfoStrengthenExpense";

		public				int			rarity					= 0;
		public				int			expense					= 0;

		#endregion
		#region Method
		public InfoStrengthenExpense()
		{
			Clear();
		}

		public InfoStrengthenExpense(int rarity, int expense)
		{
			this.rarity							= rarity;
			this.expense						= expense;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Returns 0 when the record is null, so a failed lookup reads as zero.
		/// </summary>
		public static int		Get_rarity(InfoStrengthenExpense value)	{ return value == null ? 0 : value.rarity;	}

		public static int		Get_expense(InfoStrengthenExpense value)	{ return value == null ? 0 : value.expense;	}

		public static InfoStrengthenExpense Parse(string jsonText)
		{
			// Any text other than null, empty or "null" yields an instance, even if Load then
			// fails and leaves both fields at 0.
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return null;
			InfoStrengthenExpense info = new InfoStrengthenExpense();
			info.Load(jsonText);
			return info;
		}

		public static InfoStrengthenExpense Parse(JObject json)
		{
			if (json == null) return null;
			InfoStrengthenExpense info = new InfoStrengthenExpense();
			info.Load(json);
			return info;
		}

		public void Clear()
		{
			rarity							= 0;
			expense							= 0;

		}

		public int GetPK1()
		{
			return rarity;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return false;
			JObject jObject = null;
			try {
				jObject = JObject.Parse(jsonText);
			} catch (Exception e) {
				// A parse failure is only logged; the null jObject then makes Load(JObject) warn
				// again and return false.
				Debug.LogWarning(e.ToString());
			}
			return Load(jObject);
		}

		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning("InfoStrengthenExpense.Load : Cannot load JObject(null)!");
				return false;
			}
			// Absent properties keep their current values and unknown ones are ignored; the result
			// is true even if nothing matched.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (!(token is JProperty)) continue;
				JProperty property = token as JProperty;
				string key = property.Name;
				JToken val = property.Value;

				switch (key) {
				case "rarity":			rarity							= JsonClassUtil.ToInteger(val);							break;
				case "expense":			expense							= JsonClassUtil.ToInteger(val);							break;

				}
			}
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;

			JObject json = ToJObject();
			if ((object) json != null) jsonText = json.ToString(formatting);

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				json.Add("rarity",						rarity);
				json.Add("expense",						expense);
			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// Null or any other type returns false.
			if (value is InfoStrengthenExpense) return CopyFrom((InfoStrengthenExpense) value);
			return false;
		}

		public bool CopyFrom(InfoStrengthenExpense value)
		{
			if (value == null) return false;

			this.rarity								= value.rarity;
			this.expense							= value.expense;

			return true;
		}

		#endregion
	}
}
