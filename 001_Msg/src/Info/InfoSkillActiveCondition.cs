/*
 * Holds one skill activation condition record (an id, a condition kind and an integer value) and
 * converts it to and from JSON in the same way as InfoSkill. The values sit in SecureInt backing
 * fields behind typed properties. Load sets fields by property name, and ToJObject writes them
 * back with the condition as an integer.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using SecureTypeForUnity;
using Battle;

namespace Info
{
	// 스킬 발동조건
	[Serializable]
	public class InfoSkillActiveCondition : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoSkillActiveCondition";

		private SecureInt m_isacsn = 0;
		private SecureInt m_condition = 0;
		private SecureInt m_value = 0;

		/// <summary>
		/// Starts from isacsn 0, condition None and value 0.
		/// </summary>
		public InfoSkillActiveCondition() { Clear(); }

		public InfoSkillActiveCondition(int isacsn, Battle.SkillActiveCondition condition, int value)
		{
			this.isacsn = isacsn;
			this.condition = condition;
			this.value = value;
		}

		public string GetClassName() { return ClassName; }

		public int isacsn
		{
			get { return m_isacsn; }
			set { m_isacsn = value; }
		}

		public Battle.SkillActiveCondition condition
		{
			get { return (Battle.SkillActiveCondition)(int)m_condition; }
			set { m_condition = (int)value; }
		}

		public int value
		{
			get { return m_value; }
			// Inside this setter, value is the keyword parameter, not the property, so the
			// assignment stores the incoming number.
			set { m_value = value; }
		}

		// 데이터 참조 함수
		public static int Get_isacsn(InfoSkillActiveCondition value)
		{
			return (value != null) ? value.isacsn : 0;
		}

		public static Battle.SkillActiveCondition Get_condition(InfoSkillActiveCondition value)
		{
			return (value != null) ? value.condition : Battle.SkillActiveCondition.None;
		}

		public static int Get_value(InfoSkillActiveCondition value)
		{
			return (value != null) ? value.value : 0;
		}


		public static InfoSkillActiveCondition Parse(string jsonText)
		{
			// Malformed text still yields a record with the cleared defaults, because the failure
			// returned by Load is not checked.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			InfoSkillActiveCondition value = new InfoSkillActiveCondition();
			value.Load(jsonText);

			return value;
		}

		public static InfoSkillActiveCondition Parse(JObject json)
		{
			if (json == null)
				return null;

			InfoSkillActiveCondition value = new InfoSkillActiveCondition();
			value.Load(json);

			return value;
		}

		public void Clear()
		{
			isacsn = 0;
			condition = Battle.SkillActiveCondition.None;
			value = 0;
		}

		public int GetPK1()
		{
			// isacsn serves as the primary key.
			return isacsn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try { json = JObject.Parse(jsonText); } catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("InfoSkillActiveCondition.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only isacsn, condition and value are read; other names are ignored, and names that
			// are absent leave their fields at their current values.
			for (var current = json.First; current != null; current = current.Next)
			{
				if (!(current is JProperty))
					continue;

				JProperty prop = (current as JProperty);
				string name = prop.Name;
				JToken value = prop.Value;

				switch (name)
				{
					case "isacsn":
						isacsn = JsonClassUtil.ToInteger(value);
						break;
					case "condition":
						condition = (Battle.SkillActiveCondition)JsonClassUtil.ToInteger(value);
						break;
					case "value":
						// The loop variable value shadows the property, so this.value is required
						// to reach it.
						this.value = JsonClassUtil.ToInteger(value);
						break;
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		public string Store(Formatting formatting)
		{
			string json = null;
			JObject jsonObj = ToJObject();
			if (jsonObj != null)
				json = jsonObj.ToString(formatting);

			return json;
		}

		public JObject ToJObject()
		{
			JObject jsonObj = null;
			try
			{
				jsonObj = new JObject();
				jsonObj.Add("isacsn", isacsn);
				// The condition is written as its integer, matching the cast in Load.
				jsonObj.Add("condition", (int)condition);
				jsonObj.Add("value", value);
			}
			catch { return null; }
			return jsonObj;
		}

		public bool CopyFrom(object value)
		{
			if (value is InfoSkillActiveCondition)
				return CopyFrom((InfoSkillActiveCondition)value);

			return false;
		}
		public bool CopyFrom(InfoSkillActiveCondition value)
		{
			if (value == null)
				return false;

		    isacsn = value.isacsn;
		    condition = value.condition;
		    // The parameter is also named value, so this.value is the property being set and
		    // value.value is the source's.
		    this.value = value.value;

			return true;
		}
	}
}
