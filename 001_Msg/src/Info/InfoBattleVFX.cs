/*
 * Holds one battle visual-effect record keyed by sn and moves it between JSON text, a Newtonsoft
 * JObject and plain public fields. Parse creates a record, whose constructor runs Clear, then
 * hands the input to Load, which overwrites only the fields whose property names it recognises.
 * ToJObject and Store go the other way, writing all fourteen fields under the same names Load
 * reads, and CopyFrom copies them from another record. GetPK1 supplies the sn that the GetSource_
 * labels embed and that InfoBattleVFXMap uses as its dictionary key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SecureTypeForUnity;
using Enum;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


namespace Info
{
	[Serializable]
	public class InfoBattleVFX : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoBattleVFX";

		/// <summary>
		/// Primary key of the record: GetPK1 returns it, every GetSource_ label embeds it, and
		/// InfoBattleVFXMap stores records under it.
		/// </summary>
		public int		sn;
		public int		group;
		public string	effectName;
		public string	target;
		public string	targetDummy;
		/// <summary>
		/// Kept as a bool in memory, but ToJObject writes it as the string "Y" or "N" rather than a
		/// JSON boolean; Load passes whatever token it finds to JsonClassUtil.ToBoolean.
		/// </summary>
		public bool		traceDummy;
		public string	effectType;
		public string	projectileDummy;
		public string	timing;
		public float	delay;
		public float	duration;
		public float	projectile_delay;
		public float	projectile_duration;
		public string	is_renewal;

		static Dictionary<string, int> es;

		/// <summary>
		/// Starts every field at its type default through Clear, so a record built by Parse has sn
		/// 0, null strings, false and 0f for anything the JSON omits.
		/// </summary>
		public InfoBattleVFX()
		{
			Clear();
		}

		/// <summary>
		/// Assigns each field straight from its argument; Clear is not needed because every one of
		/// the fourteen fields is set here.
		/// </summary>
		public InfoBattleVFX( int sn, int group, string effectName, string target, string targetDummy, bool traceDummy, string effectType, string projectileDummy, string timing, float delay, float duration, float projectile_delay, float projectile_duration, string is_renewal )
		{
			this.sn = sn;
			this.group = group;
			this.effectName = effectName;
			this.target = target;
			this.targetDummy = targetDummy;
			this.traceDummy = traceDummy;
			this.effectType = effectType;
			this.projectileDummy = projectileDummy;
			this.timing = timing;
			this.delay = delay;
			this.duration = duration;
			this.projectile_delay = projectile_delay;
			this.projectile_duration = projectile_duration;
			this.is_renewal = is_renewal;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// The static Get_ accessors accept a null record and return the field type's default
		/// instead of throwing, e.g. Get_sn(null) is 0, Get_delay(null) is 0f and
		/// Get_effectName(null) is null.
		/// </summary>
		public static int Get_sn( InfoBattleVFX value)
		{
			return value != null ? value.sn : default(int);
		}

		public static int Get_group( InfoBattleVFX value)
		{
			return value != null ? value.group : default(int);
		}

		public static string Get_effectName( InfoBattleVFX value)
		{
			return value != null ? value.effectName : default(string);
		}
		/// <summary>
		/// Builds a label from the class name, the field name and the key: with sn 42 this returns
		/// "InfoBattleVFX.effectName.sn=42". Every string field has a GetSource_ method built the
		/// same way.
		/// </summary>
		public string GetSource_effectName()
		{
			string s = GetClassName() + ".effectName";
			s = s + ".sn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_target( InfoBattleVFX value)
		{
			return value != null ? value.target : default(string);
		}
		public string GetSource_target()
		{
			string s = GetClassName() + ".target";
			s = s + ".sn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_targetDummy( InfoBattleVFX value)
		{
			return value != null ? value.targetDummy : default(string);
		}
		public string GetSource_targetDummy()
		{
			string s = GetClassName() + ".targetDummy";
			s = s + ".sn=" + GetPK1().ToString();
			return s;
		}
		public static bool Get_traceDummy( InfoBattleVFX value)
		{
			return value != null ? value.traceDummy : default(bool);
		}
		public static string Get_effectType( InfoBattleVFX value)
		{
			return value != null ? value.effectType : default(string);
		}
		public string GetSource_effectType()
		{
			string s = GetClassName() + ".effectType";
			s = s + ".sn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_projectileDummy( InfoBattleVFX value)
		{
			return value != null ? value.projectileDummy : default(string);
		}
		public string GetSource_projectileDummy()
		{
			string s = GetClassName() + ".projectileDummy";
			s = s + ".sn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_timing( InfoBattleVFX value)
		{
			return value != null ? value.timing : default(string);
		}
		public string GetSource_timing()
		{
			string s = GetClassName() + ".timing";
			s = s + ".sn=" + GetPK1().ToString();
			return s;
		}
		public static float Get_delay( InfoBattleVFX value)
		{
			return value != null ? value.delay : default(float);
		}

		public static float Get_duration( InfoBattleVFX value)
		{
			return value != null ? value.duration : default(float);
		}

		public static float Get_projectile_delay( InfoBattleVFX value)
		{
			return value != null ? value.projectile_delay : default(float);
		}

		public static float Get_projectile_duration( InfoBattleVFX value)
		{
			return value != null ? value.projectile_duration : default(float);
		}

		public static string Get_is_renewal( InfoBattleVFX value)
		{
			return value != null ? value.is_renewal : default(string);
		}
		public string GetSource_is_renewal()
		{
			string s = GetClassName() + ".is_renewal";
			s = s + ".sn=" + GetPK1().ToString();
			return s;
		}

		/// <summary>
		/// Null, empty or the literal text "null" give null; any other text yields a new record
		/// even when Load fails, so malformed JSON produces a record holding Clear's defaults
		/// rather than null.
		/// </summary>
		public static InfoBattleVFX Parse( string jsonText )
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			InfoBattleVFX value = new InfoBattleVFX();
			value.Load(jsonText);
			return value;
		}

		/// <summary>
		/// Same as the string form but skips text parsing; only a null JObject gives null.
		/// </summary>
		public static InfoBattleVFX Parse( JObject json )
		{
			if (json == null)
			{
				return null;
			}

			InfoBattleVFX value = new InfoBattleVFX();
			value.Load(json);
			return value;
		}

		/// <summary>
		/// Resets every field to its type default; Load never calls it, so reloading an already
		/// used record keeps old values for keys the new JSON lacks.
		/// </summary>
		public void Clear()
		{
			this.sn = default(int);
			this.group = default(int);
			this.effectName = default(string);
			this.target = default(string);
			this.targetDummy = default(string);
			this.traceDummy = default(bool);
			this.effectType = default(string);
			this.projectileDummy = default(string);
			this.timing = default(string);
			this.delay = default(float);
			this.duration = default(float);
			this.projectile_delay = default(float);
			this.projectile_duration = default(float);
			this.is_renewal = default(string);
		}

		public int GetPK1()
		{
			return sn;
		}

		/// <summary>
		/// A parse failure is only logged as a warning; json stays null, so the call falls through
		/// to Load(JObject), which logs a second warning and returns false.
		/// </summary>
		public bool Load( string jsonText )
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			JObject json = null;

			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		/// <summary>
		/// Returns true for any non-null object, however many keys matched: recognised keys are
		/// applied in document order, unknown keys are ignored, and a field whose key is absent
		/// keeps its current value.
		/// </summary>
		public bool Load( JObject json )
		{
			if (json == null)
			{
				Debug.LogWarning("InfoBattleVFX.Load : Cannot load JObject(null)!");
				return false;
			}


			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				// Children of a JObject are expected to be JProperty tokens; anything else is
				// skipped rather than cast.
				if ((jt as JProperty) == null)
				{
					continue;
				}

				JProperty jp = jt as JProperty;

				var attrName = jp.Name;
				var attrValue = jp.Value;
				switch(attrName)
				{
					case "sn":
					{
						sn = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "group":
					{
						group = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "effectName":
					{
						effectName = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "target":
					{
						target = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "targetDummy":
					{
						targetDummy = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "traceDummy":
					{
						traceDummy = JsonClassUtil.ToBoolean( attrValue );
						break;
					}
					case "effectType":
					{
						effectType = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "projectileDummy":
					{
						projectileDummy = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "timing":
					{
						timing = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "delay":
					{
						delay = JsonClassUtil.ToFloat( attrValue );
						break;
					}
					case "duration":
					{
						duration = JsonClassUtil.ToFloat( attrValue );
						break;
					}
					case "projectile_delay":
					{
						projectile_delay = JsonClassUtil.ToFloat( attrValue );
						break;
					}
					case "projectile_duration":
					{
						projectile_duration = JsonClassUtil.ToFloat( attrValue );
						break;
					}
					case "is_renewal":
					{
						is_renewal = JsonClassUtil.ToString( attrValue );
						break;
					}
				}
			}
			
			return true;
		}

		
		/// <summary>
		/// Compact JSON with no indentation; the result is null only when ToJObject failed.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var jObject = ToJObject();
			if (jObject != null)
			{
				jsonText = jObject.ToString(formatting);
			}

			return jsonText;
		}
		
		/// <summary>
		/// Any exception while adding properties drops the partly built object and returns null,
		/// which Store passes on as a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jo = null;
			
			try
			{
				jo = new JObject();
				jo.Add("sn", sn);
				jo.Add("group", group);
				jo.Add("effectName", effectName);
				jo.Add("target", target);
				jo.Add("targetDummy", targetDummy);
				jo.Add("traceDummy", traceDummy ? "Y" : "N");
				jo.Add("effectType", effectType);
				jo.Add("projectileDummy", projectileDummy);
				jo.Add("timing", timing);
				jo.Add("delay", delay);
				jo.Add("duration", duration);
				jo.Add("projectile_delay", projectile_delay);
				jo.Add("projectile_duration", projectile_duration);
				jo.Add("is_renewal", is_renewal);
			}
			catch
			{
				return null;
			}
			return jo;
		}
			
		/// <summary>
		/// Accepts any object but copies only from an InfoBattleVFX; any other type, or null,
		/// returns false and leaves this record unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoBattleVFX)
			{
				return CopyFrom((InfoBattleVFX)value);
			}
			return false;
		}

		/// <summary>
		/// Copies all fourteen fields, sn included, so this record takes on the source's key;
		/// string fields end up referring to the same string instances as the source.
		/// </summary>
		public bool CopyFrom(InfoBattleVFX value)
		{
			if (value == null) {
				return false;
			}
			
			this.sn = value.sn;
			this.group = value.group;
			this.effectName = value.effectName;
			this.target = value.target;
			this.targetDummy = value.targetDummy;
			this.traceDummy = value.traceDummy;
			this.effectType = value.effectType;
			this.projectileDummy = value.projectileDummy;
			this.timing = value.timing;
			this.delay = value.delay;
			this.duration = value.duration;
			this.projectile_delay = value.projectile_delay;
			this.projectile_duration = value.projectile_duration;
			this.is_renewal = value.is_renewal;
			return true;
		}
	}
}
