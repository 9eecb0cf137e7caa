/*
 * Groups four Character slots with five integer fields and converts them to and from JSON by exact
 * property name. Load hands each chData property to Character.Parse as a nested object and reads
 * the integers through JsonClassUtil.ToInteger. ToJObject writes the same names back, nesting each
 * character through Character.ToJObject. CopyFrom copies the integers and, for each slot, either
 * copies into the character already held or takes the source's reference. Unlike Mail2, it
 * declares no key method and does not implement IJsonClassMapValue.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data
{
	[Serializable]
	public class MissionBreakIn: NullCheck, IJsonClass
	{
		public const string ClassName	= "MissionBreakIn";

		/// <summary>
		/// Any slot may be null: Clear sets all four to null, and Load leaves a slot untouched when
		/// its property is absent.
		/// </summary>
		public Character chData1;
		public Character chData2;
		public Character chData3;
		public Character chData4;
		public int drop_mon_pos;
		public int drop_icsn;
		public int reward_icsn;
		public int reward_icsn_lv;
		public int drop_icsn_lv;

		/// <summary>
		/// Starts with empty character slots and zeroed integers by way of Clear.
		/// </summary>
		public MissionBreakIn()
		{
			Clear();
		}

		/// <summary>
		/// Stores the given Character references as they are, so the caller and this record share
		/// those objects.
		/// </summary>
		public MissionBreakIn(Character chData1, Character chData2, Character chData3, Character chData4, int drop_mon_pos, int drop_icsn, int reward_icsn, int reward_icsn_lv, int drop_icsn_lv)
		{
			this.chData1	= chData1;
			this.chData2	= chData2;
			this.chData3	= chData3;
			this.chData4	= chData4;
			this.drop_mon_pos	= drop_mon_pos;
			this.drop_icsn	= drop_icsn;
			this.reward_icsn	= reward_icsn;
			this.reward_icsn_lv	= reward_icsn_lv;
			this.drop_icsn_lv	= drop_icsn_lv;
		}

		////////////////////////////////////////////////////////////////
		// IJsonClass
		//
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// These static getters return the field, or its default when the record itself is null:
		/// null for characters and 0 for integers.
		/// </summary>
		public static Character Get_chData1(MissionBreakIn value)
		{
			return (value!=null? value.chData1: default(Character));
		}

		public static Character Get_chData2(MissionBreakIn value)
		{
			return (value!=null? value.chData2: default(Character));
		}

		public static Character Get_chData3(MissionBreakIn value)
		{
			return (value!=null? value.chData3: default(Character));
		}

		public static Character Get_chData4(MissionBreakIn value)
		{
			return (value!=null? value.chData4: default(Character));
		}

		public static int Get_drop_mon_pos(MissionBreakIn value)
		{
			return (value!=null? value.drop_mon_pos: default(int));
		}

		public static int Get_drop_icsn(MissionBreakIn value)
		{
			return (value!=null? value.drop_icsn: default(int));
		}

		public static int Get_reward_icsn(MissionBreakIn value)
		{
			return (value!=null? value.reward_icsn: default(int));
		}

		public static int Get_reward_icsn_lv(MissionBreakIn value)
		{
			return (value!=null? value.reward_icsn_lv: default(int));
		}

		public static int Get_drop_icsn_lv(MissionBreakIn value)
		{
			return (value!=null? value.drop_icsn_lv: default(int));
		}

		/// <summary>
		/// Null, empty, or the literal text null give null. Any other text always yields a record,
		/// left at its defaults if Load fails on malformed or non-object JSON.
		/// </summary>
		public static MissionBreakIn Parse(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
				return null;
			var value	= new MissionBreakIn();
			value.Load(jsonText);
			return value;
		}

		public static MissionBreakIn Parse(JObject json)
		{
			if(json==null)
				return null;
			var value	= new MissionBreakIn();
			value.Load(json);
			return value;
		}

		/// <summary>
		/// Load does not call this, so reusing an instance keeps any value the new JSON lacks
		/// unless Clear runs first.
		/// </summary>
		public void Clear()
		{
			chData1	= null;
			chData2	= null;
			chData3	= null;
			chData4	= null;
			drop_mon_pos	= default(int);
			drop_icsn	= default(int);
			reward_icsn	= default(int);
			reward_icsn_lv	= default(int);
			drop_icsn_lv	= default(int);
		}

		/// <summary>
		/// A parse error is logged and leaves json null, so Load(JObject) logs again and returns
		/// false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
				return false;

			JObject json			= null;
			try
			{
				json				= JObject.Parse(jsonText);
			}
			catch(Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Unknown property names are skipped and missing ones keep their current values; any
		/// non-null object gives true.
		/// </summary>
		public bool Load(JObject json)
		{
			if(json==null)
			{
				Debug.LogWarning("MissionBreakIn.Load : Cannot load JObject(null)!");
				return false;
			}
			for(var jtok=json.First; jtok!=null; jtok=jtok.Next)
			{
				if(jtok is JProperty)
				{
					var jp	= jtok as JProperty;
					var name= jp.Name;
					var value= jp.Value;
					switch(name)
					{
					// A value that is not a JSON object, such as a number or an array, reaches
					// Character.Parse as null through the as cast.
					case "chData1":
						chData1		= Character.Parse(value as JObject);
						break;
					case "chData2":
						chData2		= Character.Parse(value as JObject);
						break;
					case "chData3":
						chData3		= Character.Parse(value as JObject);
						break;
					case "chData4":
						chData4		= Character.Parse(value as JObject);
						break;
					case "drop_mon_pos":
						drop_mon_pos		= JsonClassUtil.ToInteger(value);
						break;
					case "drop_icsn":
						drop_icsn		= JsonClassUtil.ToInteger(value);
						break;
					case "reward_icsn":
						reward_icsn		= JsonClassUtil.ToInteger(value);
						break;
					case "reward_icsn_lv":
						reward_icsn_lv		= JsonClassUtil.ToInteger(value);
						break;
					case "drop_icsn_lv":
						drop_icsn_lv		= JsonClassUtil.ToInteger(value);
						break;
					}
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
			string result			= null;

			var json				= ToJObject();
			if(json != null)
				result				= json.ToString(formatting);

			return result;
		}

		/// <summary>
		/// Each character goes through Character.ToJObject; a null slot is written as JSON null,
		/// which Load reads back as an empty slot.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json			= null;
			try
			{
				json				= new JObject();
				// Stored as a nested object, the form that Load reads.
				json.Add("chData1", chData1 != null ? chData1.ToJObject() : null);
				json.Add("chData2", chData2 != null ? chData2.ToJObject() : null);
				json.Add("chData3", chData3 != null ? chData3.ToJObject() : null);
				json.Add("chData4", chData4 != null ? chData4.ToJObject() : null);
				json.Add("drop_mon_pos", drop_mon_pos);
				json.Add("drop_icsn", drop_icsn);
				json.Add("reward_icsn", reward_icsn);
				json.Add("reward_icsn_lv", reward_icsn_lv);
				json.Add("drop_icsn_lv", drop_icsn_lv);
			}
			catch
			{
				return null;
			}
			return json;
		}

		/// <summary>
		/// The is check is false both for null and for any other type, so both return false.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is MissionBreakIn)
				return CopyFrom((MissionBreakIn)value);

			return false;
		}

		/// <summary>
		/// A null source returns false and changes nothing. For each slot, when this record already
		/// holds a character that is an IJsonClass, the source character is copied into it through
		/// CopyFrom(object), keeping this record's instance. Otherwise the slot takes the source's
		/// reference, so both records then share that Character.
		/// </summary>
		public bool CopyFrom(MissionBreakIn value)
		{
			if(value==null)
				return false;

			if(this.chData1 is IJsonClass)
			{
				if(this.chData1 == null)
					this.chData1	= new Character();
				((IJsonClass)this.chData1).CopyFrom(value.chData1);
			}
			else
				this.chData1	= value.chData1;
			if(this.chData2 is IJsonClass)
			{
				if(this.chData2 == null)
					this.chData2	= new Character();
				((IJsonClass)this.chData2).CopyFrom(value.chData2);
			}
			else
				this.chData2	= value.chData2;
			if(this.chData3 is IJsonClass)
			{
				if(this.chData3 == null)
					this.chData3	= new Character();
				((IJsonClass)this.chData3).CopyFrom(value.chData3);
			}
			else
				this.chData3	= value.chData3;
			if(this.chData4 is IJsonClass)
			{
				if(this.chData4 == null)
					this.chData4	= new Character();
				((IJsonClass)this.chData4).CopyFrom(value.chData4);
			}
			else
				this.chData4	= value.chData4;
			this.drop_mon_pos	= value.drop_mon_pos;
			this.drop_icsn	= value.drop_icsn;
			this.reward_icsn	= value.reward_icsn;
			this.reward_icsn_lv	= value.reward_icsn_lv;
			this.drop_icsn_lv	= value.drop_icsn_lv;
			return true;
		}
	}
}
