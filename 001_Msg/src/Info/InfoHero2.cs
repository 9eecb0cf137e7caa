/*
 * Holds one record whose numeric values sit in SecureInt and SecureFloat backing fields behind
 * plain int, float and enum properties, and converts it to and from Newtonsoft JSON. InfoHero2
 * fills itself from a JObject in Load, writes every field back out in ToJObject and Store, and
 * copies field by field in CopyFrom, while the static Get_ helpers return defaults for a null
 * record. InfoHero2Map gathers records keyed by ihsn, parses either a JSON array or an object of
 * records through InfoHero2.Parse, and always serialises back as an array. The ihsn value is the
 * key throughout: GetPK1 returns it, the GetSource_ strings embed it and the map indexes by it.
 */
using System;
using SecureTypeForUnity;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoHero2:NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName, so it is also the prefix of every string the GetSource_
		/// methods build.
		/// </summary>
		public const string ClassName = "InfoHero2";
		/// <summary>
		/// Every numeric value is kept in a SecureInt or SecureFloat backing field and read or
		/// written only through the matching int, float or enum property below; the string values
		/// are plain public fields with no wrapper.
		/// </summary>
		private SecureInt m_ihsn;
		private SecureInt m_ihgsn;
		private SecureInt m_slot_num;
		private SecureInt m_icsn;
		/// <summary>
		/// Although marked obsolete, this field is still read by Load, written by ToJObject, copied
		/// by CopyFrom and cleared by Clear, so it round-trips like the other values.
		/// </summary>
		[Obsolete] public string description;
		public string upgrade_desc;
		private SecureInt m_badgetype;
		private SecureInt m_add_stamina;
		private SecureInt m_need_ihsn;
		private SecureInt m_need_ihsn_lv;
		private SecureInt m_soulstone_price;
		/// <summary>
		/// The two unlock types are held as integers here; their properties cast to and from
		/// Enum.UnlockType on every access.
		/// </summary>
		private SecureInt m_soulstone_unlock_type;
		private SecureInt m_soulstone_unlock_value;
		private SecureInt m_gold_price;
		private SecureInt m_gold_unlock_type;
		private SecureInt m_gold_unlock_value;
		private SecureInt m_ihsesn;
		public string slotbuff_desc;
		private SecureInt m_bg_red;
		private SecureInt m_bg_blue;
		private SecureInt m_bg_green;
		private SecureFloat m_bg_power;
		public string is_soulstone_sale;
		private SecureInt m_sale_soulstone_price;
		/// <summary>
		/// Filled by Load through JsonClassUtil.ToTimestamp rather than ToInteger, unlike the other
		/// integer fields; ToJObject writes it back out as a plain int.
		/// </summary>
		private SecureInt m_sale_start_time;
		private SecureInt m_sale_end_time;
		private SecureInt m_add_hp;
		private SecureInt m_add_atk_earth;
		private SecureInt m_add_atk_fire;
		private SecureInt m_add_atk_air;
		private SecureInt m_add_atk_water;


		// Constructor
		public InfoHero2()
		{
			// Clear sets every numeric field to 0, each string to null and both unlock types to
			// None, so a new instance starts from known defaults before Load or Parse overwrite
			// any of them.
			this.Clear();
		}
		/// <summary>
		/// Assigns through the properties, so every numeric argument ends up stored in its secure
		/// backing field the same way a setter call or Load would store it.
		/// </summary>
		public InfoHero2(int ihsn, int ihgsn, int slot_num, int icsn, string description, string upgrade_desc, int badgetype, int add_stamina, int need_ihsn, int need_ihsn_lv, int soulstone_price, Enum.UnlockType soulstone_unlock_type, int soulstone_unlock_value, int gold_price, Enum.UnlockType gold_unlock_type, int gold_unlock_value, int ihsesn, string slotbuff_desc, int bg_red, int bg_blue, int bg_green, float bg_power, string is_soulstone_sale, int sale_soulstone_price, int sale_start_time, int sale_end_time, int add_hp, int add_atk_earth, int add_atk_fire, int add_atk_air, int add_atk_water)
		{
			this.ihsn = ihsn;
			this.ihgsn = ihgsn;
			this.slot_num = slot_num;
			this.icsn = icsn;
			this.description = description;
			this.upgrade_desc = upgrade_desc;
			this.badgetype = badgetype;
			this.add_stamina = add_stamina;
			this.need_ihsn = need_ihsn;
			this.need_ihsn_lv = need_ihsn_lv;
			this.soulstone_price = soulstone_price;
			this.soulstone_unlock_type = soulstone_unlock_type;
			this.soulstone_unlock_value = soulstone_unlock_value;
			this.gold_price = gold_price;
			this.gold_unlock_type = gold_unlock_type;
			this.gold_unlock_value = gold_unlock_value;
			this.ihsesn = ihsesn;
			this.slotbuff_desc = slotbuff_desc;
			this.bg_red = bg_red;
			this.bg_blue = bg_blue;
			this.bg_green = bg_green;
			this.bg_power = bg_power;
			this.is_soulstone_sale = is_soulstone_sale;
			this.sale_soulstone_price = sale_soulstone_price;
			this.sale_start_time = sale_start_time;
			this.sale_end_time = sale_end_time;
			this.add_hp = add_hp;
			this.add_atk_earth = add_atk_earth;
			this.add_atk_fire = add_atk_fire;
			this.add_atk_air = add_atk_air;
			this.add_atk_water = add_atk_water;
		}

		/// <summary>
		/// Instance wrapper around the ClassName constant, used by the GetSource_ methods to build
		/// their prefix.
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}

		public int ihsn
		{
			get{ return (int)m_ihsn; }
			set{ m_ihsn = value; }
		}
	 
		public int ihgsn
		{
			get{ return (int)m_ihgsn; }
			set{ m_ihgsn = value; }
		}
	 
		public int slot_num
		{
			get{ return (int)m_slot_num; }
			set{ m_slot_num = value; }
		}
	 
		public int icsn
		{
			get{ return (int)m_icsn; }
			set{ m_icsn = value; }
		}
	 
		public int badgetype
		{
			get{ return (int)m_badgetype; }
			set{ m_badgetype = value; }
		}
	 
		public int add_stamina
		{
			get{ return (int)m_add_stamina; }
			set{ m_add_stamina = value; }
		}
	 
		public int need_ihsn
		{
			get{ return (int)m_need_ihsn; }
			set{ m_need_ihsn = value; }
		}
	 
		public int need_ihsn_lv
		{
			get{ return (int)m_need_ihsn_lv; }
			set{ m_need_ihsn_lv = value; }
		}
	 
		public int soulstone_price
		{
			get{ return (int)m_soulstone_price; }
			set{ m_soulstone_price = value; }
		}
	 
		public Enum.UnlockType soulstone_unlock_type
		{
			// The stored integer is cast straight to the enum, so any number is accepted; a stored
			// 2 becomes (Enum.UnlockType)2 whether or not that enum names a member with that
			// value.
			get{ return (Enum.UnlockType)(int)m_soulstone_unlock_type; }
			set{ m_soulstone_unlock_type = (int)value; }
		}
	 
		public int soulstone_unlock_value
		{
			get{ return (int)m_soulstone_unlock_value; }
			set{ m_soulstone_unlock_value = value; }
		}
	 
		public int gold_price
		{
			get{ return (int)m_gold_price; }
			set{ m_gold_price = value; }
		}
	 
		public Enum.UnlockType gold_unlock_type
		{
			get{ return (Enum.UnlockType)(int)m_gold_unlock_type; }
			set{ m_gold_unlock_type = (int)value; }
		}
	 
		public int gold_unlock_value
		{
			get{ return (int)m_gold_unlock_value; }
			set{ m_gold_unlock_value = value; }
		}
	 
		public int ihsesn
		{
			get{ return (int)m_ihsesn; }
			set{ m_ihsesn = value; }
		}
	 
		public int bg_red
		{
			get{ return (int)m_bg_red; }
			set{ m_bg_red = value; }
		}
	 
		public int bg_blue
		{
			get{ return (int)m_bg_blue; }
			set{ m_bg_blue = value; }
		}
	 
		public int bg_green
		{
			get{ return (int)m_bg_green; }
			set{ m_bg_green = value; }
		}
	 
		/// <summary>
		/// Both accessors go through casts between float and SecureFloat; this is the only
		/// floating-point value in the record.
		/// </summary>
		public float bg_power
		{
			get{ return (float)m_bg_power; }
			set{ m_bg_power = value; }
		}
	 
		public int sale_soulstone_price
		{
			get{ return (int)m_sale_soulstone_price; }
			set{ m_sale_soulstone_price = value; }
		}
	 
		public int sale_start_time
		{
			get{ return (int)m_sale_start_time; }
			set{ m_sale_start_time = value; }
		}
	 
		public int sale_end_time
		{
			get{ return (int)m_sale_end_time; }
			set{ m_sale_end_time = value; }
		}
	 
		public int add_hp
		{
			get{ return (int)m_add_hp; }
			set{ m_add_hp = value; }
		}
	 
		public int add_atk_earth
		{
			get{ return (int)m_add_atk_earth; }
			set{ m_add_atk_earth = value; }
		}
	 
		public int add_atk_fire
		{
			get{ return (int)m_add_atk_fire; }
			set{ m_add_atk_fire = value; }
		}
	 
		public int add_atk_air
		{
			get{ return (int)m_add_atk_air; }
			set{ m_add_atk_air = value; }
		}
	 
		public int add_atk_water
		{
			get{ return (int)m_add_atk_water; }
			set{ m_add_atk_water = value; }
		}
	 
		/// <summary>
		/// The static Get_ helpers let callers read a value from a possibly null record: numeric
		/// ones return 0, string ones return null and the unlock-type ones return
		/// Enum.UnlockType.None when the record is null.
		/// </summary>
		public static int Get_ihsn(InfoHero2 value)
		{
			return value != null ? value.ihsn : 0;
		}
	 
		public static int Get_ihgsn(InfoHero2 value)
		{
			return value != null ? value.ihgsn : 0;
		}
	 
		public static int Get_slot_num(InfoHero2 value)
		{
			return value != null ? value.slot_num : 0;
		}
	 
		public static int Get_icsn(InfoHero2 value)
		{
			return value != null ? value.icsn : 0;
		}
	 
		public static string Get_description(InfoHero2 value)
		{
			return value != null ? value.description : null;
		}
	 
		/// <summary>
		/// Builds a key naming the field and the record's primary key; for a record with ihsn 7 it
		/// returns "InfoHero2.description.ihsn=7". The other GetSource_ methods follow the same
		/// pattern with their own field name.
		/// </summary>
		public string GetSource_description()
		{
			string source = GetClassName() + ".description";
			source += ".ihsn=" + GetPK1().ToString();
			return source;
		}
	 
		public static string Get_upgrade_desc(InfoHero2 value)
		{
			return value != null ? value.upgrade_desc : null;
		}
	 
		public string GetSource_upgrade_desc()
		{
			string source = GetClassName() + ".upgrade_desc";
			source += ".ihsn=" + GetPK1().ToString();
			return source;
		}
	 
		public static int Get_badgetype(InfoHero2 value)
		{
			return value != null ? value.badgetype : 0;
		}
	 
		public static int Get_add_stamina(InfoHero2 value)
		{
			return value != null ? value.add_stamina : 0;
		}
	 
		public static int Get_need_ihsn(InfoHero2 value)
		{
			return value != null ? value.need_ihsn : 0;
		}
	 
		public static int Get_need_ihsn_lv(InfoHero2 value)
		{
			return value != null ? value.need_ihsn_lv : 0;
		}
	 
		public static int Get_soulstone_price(InfoHero2 value)
		{
			return value != null ? value.soulstone_price : 0;
		}
	 
		public static Enum.UnlockType Get_soulstone_unlock_type(InfoHero2 value)
		{
			return value != null ? value.soulstone_unlock_type : Enum.UnlockType.None;
		}
	 
		public static int Get_soulstone_unlock_value(InfoHero2 value)
		{
			return value != null ? value.soulstone_unlock_value : 0;
		}
	 
		public static int Get_gold_price(InfoHero2 value)
		{
			return value != null ? value.gold_price : 0;
		}
	 
		public static Enum.UnlockType Get_gold_unlock_type(InfoHero2 value)
		{
			return value != null ? value.gold_unlock_type : Enum.UnlockType.None;
		}
	 
		public static int Get_gold_unlock_value(InfoHero2 value)
		{
			return value != null ? value.gold_unlock_value : 0;
		}
	 
		public static int Get_ihsesn(InfoHero2 value)
		{
			return value != null ? value.ihsesn : 0;
		}
	 
		public static string Get_slotbuff_desc(InfoHero2 value)
		{
			return value != null ? value.slotbuff_desc : null;
		}
	 
		public string GetSource_slotbuff_desc()
		{
			string source = GetClassName() + ".slotbuff_desc";
			source += ".ihsn=" + GetPK1().ToString();
			return source;
		}
	 
		public static int Get_bg_red(InfoHero2 value)
		{
			return value != null ? value.bg_red : 0;
		}
	 
		public static int Get_bg_blue(InfoHero2 value)
		{
			return value != null ? value.bg_blue : 0;
		}
	 
		public static int Get_bg_green(InfoHero2 value)
		{
			return value != null ? value.bg_green : 0;
		}
	 
		public static float Get_bg_power(InfoHero2 value)
		{
			// For a null record this returns 0, widened to 0f by the float return type.
			return value != null ? value.bg_power : 0;
		}
	 
		public static string Get_is_soulstone_sale(InfoHero2 value)
		{
			return value != null ? value.is_soulstone_sale : null;
		}
	 
		public string GetSource_is_soulstone_sale()
		{
			string source = GetClassName() + ".is_soulstone_sale";
			source += ".ihsn=" + GetPK1().ToString();
			return source;
		}
	 
		public static int Get_sale_soulstone_price(InfoHero2 value)
		{
			return value != null ? value.sale_soulstone_price : 0;
		}
	 
		public static int Get_sale_start_time(InfoHero2 value)
		{
			return value != null ? value.sale_start_time : 0;
		}
	 
		public static int Get_sale_end_time(InfoHero2 value)
		{
			return value != null ? value.sale_end_time : 0;
		}
	 
		public static int Get_add_hp(InfoHero2 value)
		{
			return value != null ? value.add_hp : 0;
		}
	 
		public static int Get_add_atk_earth(InfoHero2 value)
		{
			return value != null ? value.add_atk_earth : 0;
		}
	 
		public static int Get_add_atk_fire(InfoHero2 value)
		{
			return value != null ? value.add_atk_fire : 0;
		}
	 
		public static int Get_add_atk_air(InfoHero2 value)
		{
			return value != null ? value.add_atk_air : 0;
		}
	 
		public static int Get_add_atk_water(InfoHero2 value)
		{
			return value != null ? value.add_atk_water : 0;
		}
	 
		/// <summary>
		/// Treats an empty string, null or the literal text "null" as no record and returns null;
		/// otherwise it returns a new cleared instance after Load, even when Load fails and returns
		/// false, in which case all values keep their defaults.
		/// </summary>
		public static InfoHero2 Parse(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			var value = new InfoHero2();
			value.Load(jsonText);
			return value;
		}
	 
		/// <summary>
		/// A null JObject gives null; otherwise fields missing from the JSON keep the defaults
		/// Clear set in the constructor.
		/// </summary>
		public static InfoHero2 Parse(JObject json)
		{
			if(json == null)
				return null;
				
			var value = new InfoHero2();
			value.Load(json);
			return value;
		}
	 
		/// <summary>
		/// Called by the default constructor; Load does not call it, so loading into an existing
		/// instance replaces only the keys present in the JSON.
		/// </summary>
		public void Clear()
		{
			this.ihsn = 0;
			this.ihgsn = 0;
			this.slot_num = 0;
			this.icsn = 0;
			this.description = null;
			this.upgrade_desc = null;
			this.badgetype = 0;
			this.add_stamina = 0;
			this.need_ihsn = 0;
			this.need_ihsn_lv = 0;
			this.soulstone_price = 0;
			this.soulstone_unlock_type = Enum.UnlockType.None;
			this.soulstone_unlock_value = 0;
			this.gold_price = 0;
			this.gold_unlock_type = Enum.UnlockType.None;
			this.gold_unlock_value = 0;
			this.ihsesn = 0;
			this.slotbuff_desc = null;
			this.bg_red = 0;
			this.bg_blue = 0;
			this.bg_green = 0;
			this.bg_power = 0;
			this.is_soulstone_sale = null;
			this.sale_soulstone_price = 0;
			this.sale_start_time = 0;
			this.sale_end_time = 0;
			this.add_hp = 0;
			this.add_atk_earth = 0;
			this.add_atk_fire = 0;
			this.add_atk_air = 0;
			this.add_atk_water = 0;
		}
    
		/// <summary>
		/// The primary key is ihsn; the GetSource_ strings use it, and InfoHero2Map keys its
		/// entries by the same value.
		/// </summary>
		public int GetPK1()
		{
			return this.ihsn;
		}
    
		/// <summary>
		/// Invalid JSON is not thrown to the caller: the exception is logged as a warning, json
		/// stays null, and the call below then logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			return Load (json);
		}
	 
		/// <summary>
		/// Returns false only for a null JObject; any non-null object returns true, even one with
		/// no known keys.
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("InfoHero2.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Keys are matched exactly and case-sensitively; unknown keys fall through the switch
			// and are ignored, and fields whose keys are absent keep their current values.
			foreach(JProperty kvp in json.Properties())
			{
				string key = kvp.Name;
				JToken value = kvp.Value;
				switch(key)
				{
				case "ihsn":
				{
					this.ihsn = JsonClassUtil.ToInteger(value);
					break;
				}
				case "ihgsn":
				{
					this.ihgsn = JsonClassUtil.ToInteger(value);
					break;
				}
				case "slot_num":
				{
					this.slot_num = JsonClassUtil.ToInteger(value);
					break;
				}
				case "icsn":
				{
					this.icsn = JsonClassUtil.ToInteger(value);
					break;
				}
				case "description":
				{
					this.description = JsonClassUtil.ToString(value);
					break;
				}
				case "upgrade_desc":
				{
					this.upgrade_desc = JsonClassUtil.ToString(value);
					break;
				}
				case "badgetype":
				{
					this.badgetype = JsonClassUtil.ToInteger(value);
					break;
				}
				case "add_stamina":
				{
					this.add_stamina = JsonClassUtil.ToInteger(value);
					break;
				}
				case "need_ihsn":
				{
					this.need_ihsn = JsonClassUtil.ToInteger(value);
					break;
				}
				case "need_ihsn_lv":
				{
					this.need_ihsn_lv = JsonClassUtil.ToInteger(value);
					break;
				}
				case "soulstone_price":
				{
					this.soulstone_price = JsonClassUtil.ToInteger(value);
					break;
				}
				case "soulstone_unlock_type":
				{
					// The integer from the JSON is cast to the enum without a range check, the
					// same way the property getter does.
					this.soulstone_unlock_type = (Enum.UnlockType)JsonClassUtil.ToInteger(value);
					break;
				}
				case "soulstone_unlock_value":
				{
					this.soulstone_unlock_value = JsonClassUtil.ToInteger(value);
					break;
				}
				case "gold_price":
				{
					this.gold_price = JsonClassUtil.ToInteger(value);
					break;
				}
				case "gold_unlock_type":
				{
					this.gold_unlock_type = (Enum.UnlockType)JsonClassUtil.ToInteger(value);
					break;
				}
				case "gold_unlock_value":
				{
					this.gold_unlock_value = JsonClassUtil.ToInteger(value);
					break;
				}
				case "ihsesn":
				{
					this.ihsesn = JsonClassUtil.ToInteger(value);
					break;
				}
				case "slotbuff_desc":
				{
					this.slotbuff_desc = JsonClassUtil.ToString(value);
					break;
				}
				case "bg_red":
				{
					this.bg_red = JsonClassUtil.ToInteger(value);
					break;
				}
				case "bg_blue":
				{
					this.bg_blue = JsonClassUtil.ToInteger(value);
					break;
				}
				case "bg_green":
				{
					this.bg_green = JsonClassUtil.ToInteger(value);
					break;
				}
				case "bg_power":
				{
					this.bg_power = JsonClassUtil.ToFloat(value);
					break;
				}
				case "is_soulstone_sale":
				{
					this.is_soulstone_sale = JsonClassUtil.ToString(value);
					break;
				}
				case "sale_soulstone_price":
				{
					this.sale_soulstone_price = JsonClassUtil.ToInteger(value);
					break;
				}
				case "sale_start_time":
				{
					// Both sale times go through ToTimestamp while every other integer uses
					// ToInteger, so they may accept a different JSON form than the rest.
					this.sale_start_time = JsonClassUtil.ToTimestamp(value);
					break;
				}
				case "sale_end_time":
				{
					this.sale_end_time = JsonClassUtil.ToTimestamp(value);
					break;
				}
				case "add_hp":
				{
					this.add_hp = JsonClassUtil.ToInteger(value);
					break;
				}
				case "add_atk_earth":
				{
					this.add_atk_earth = JsonClassUtil.ToInteger(value);
					break;
				}
				case "add_atk_fire":
				{
					this.add_atk_fire = JsonClassUtil.ToInteger(value);
					break;
				}
				case "add_atk_air":
				{
					this.add_atk_air = JsonClassUtil.ToInteger(value);
					break;
				}
				case "add_atk_water":
				{
					this.add_atk_water = JsonClassUtil.ToInteger(value);
					break;
				}
				}
			}
			return true;
		}
    
		/// <summary>
		/// Formatting.None produces compact single-line JSON.
		/// </summary>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Returns null when ToJObject fails and returns null.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			
			JObject json = ToJObject();
			if(json != null)
			{
				jsonText = json.ToString(formatting);
			}
			
			return jsonText;
		}
	 
		/// <summary>
		/// Every field is always written, null strings included, and the two unlock types are
		/// written as their integer values, so the output holds the same keys Load reads and can be
		/// loaded back into an equal record.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jobject = null;
			
			try
			{
				jobject = new JObject();
				jobject.Add("ihsn", ihsn);
				jobject.Add("ihgsn", ihgsn);
				jobject.Add("slot_num", slot_num);
				jobject.Add("icsn", icsn);
				jobject.Add("description", description);
				jobject.Add("upgrade_desc", upgrade_desc);
				jobject.Add("badgetype", badgetype);
				jobject.Add("add_stamina", add_stamina);
				jobject.Add("need_ihsn", need_ihsn);
				jobject.Add("need_ihsn_lv", need_ihsn_lv);
				jobject.Add("soulstone_price", soulstone_price);
				jobject.Add("soulstone_unlock_type", (int)soulstone_unlock_type);
				jobject.Add("soulstone_unlock_value", soulstone_unlock_value);
				jobject.Add("gold_price", gold_price);
				jobject.Add("gold_unlock_type", (int)gold_unlock_type);
				jobject.Add("gold_unlock_value", gold_unlock_value);
				jobject.Add("ihsesn", ihsesn);
				jobject.Add("slotbuff_desc", slotbuff_desc);
				jobject.Add("bg_red", bg_red);
				jobject.Add("bg_blue", bg_blue);
				jobject.Add("bg_green", bg_green);
				jobject.Add("bg_power", (float)bg_power);
				jobject.Add("is_soulstone_sale", is_soulstone_sale);
				jobject.Add("sale_soulstone_price", sale_soulstone_price);
				jobject.Add("sale_start_time", sale_start_time);
				jobject.Add("sale_end_time", sale_end_time);
				jobject.Add("add_hp", add_hp);
				jobject.Add("add_atk_earth", add_atk_earth);
				jobject.Add("add_atk_fire", add_atk_fire);
				jobject.Add("add_atk_air", add_atk_air);
				jobject.Add("add_atk_water", add_atk_water);
			}
			catch
			{
				// Any exception while building the object discards the partial result and returns
				// null instead of throwing.
				return null;
			}
			
			return jobject;
		}
	 
		/// <summary>
		/// Returns false for null or for an object that is not an InfoHero2, leaving this record
		/// unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			var other = value as InfoHero2;
			if(other == null)
				return false;
			
			return CopyFrom(other);
		}
	 
		/// <summary>
		/// Copies every field, including the obsolete description; the strings are reference
		/// assignments, so both records then refer to the same string instances.
		/// </summary>
		public bool CopyFrom(InfoHero2 value)
		{
			if(value == null)
				return false;
			
			this.ihsn = value.ihsn;
			this.ihgsn = value.ihgsn;
			this.slot_num = value.slot_num;
			this.icsn = value.icsn;
			this.description = value.description;
			this.upgrade_desc = value.upgrade_desc;
			this.badgetype = value.badgetype;
			this.add_stamina = value.add_stamina;
			this.need_ihsn = value.need_ihsn;
			this.need_ihsn_lv = value.need_ihsn_lv;
			this.soulstone_price = value.soulstone_price;
			this.soulstone_unlock_type = value.soulstone_unlock_type;
			this.soulstone_unlock_value = value.soulstone_unlock_value;
			this.gold_price = value.gold_price;
			this.gold_unlock_type = value.gold_unlock_type;
			this.gold_unlock_value = value.gold_unlock_value;
			this.ihsesn = value.ihsesn;
			this.slotbuff_desc = value.slotbuff_desc;
			this.bg_red = value.bg_red;
			this.bg_blue = value.bg_blue;
			this.bg_green = value.bg_green;
			this.bg_power = value.bg_power;
			this.is_soulstone_sale = value.is_soulstone_sale;
			this.sale_soulstone_price = value.sale_soulstone_price;
			this.sale_start_time = value.sale_start_time;
			this.sale_end_time = value.sale_end_time;
			this.add_hp = value.add_hp;
			this.add_atk_earth = value.add_atk_earth;
			this.add_atk_fire = value.add_atk_fire;
			this.add_atk_air = value.add_atk_air;
			this.add_atk_water = value.add_atk_water;
			return true;
		}
	}

	/// <summary>
	/// Maps each record's ihsn to its record and adds JSON loading and saving on top of the
	/// dictionary base.
	/// </summary>
	public class InfoHero2Map : SafeDictionary<int, InfoHero2>, IJsonClassMap, IJsonClassMap<InfoHero2>
	{
		public InfoHero2Map()
		{
		}
	 
		/// <summary>
		/// Accepts either a JSON array of records or a JSON object whose values are records; any
		/// other root, such as a number, or a parse exception returns false, and the exception is
		/// swallowed without logging.
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			
			try
			{
				var json = JToken.Parse(jsonText);
				if(json is JArray)
					return Load(json as JArray);
				else if(json is JObject)
					return Load(json as JObject);
			}
			catch
			{
			}
			
			return false;
		}	
		/// <summary>
		/// Each element is parsed on its own; an element that is not a JSON object becomes null
		/// through the as cast, and Parse then returns null.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach(JToken jToken in jArray)
				{
					var obj = InfoHero2.Parse(jToken as JObject);
					// The record is stored only when its conversion to bool is true, and it is
					// keyed by its own ihsn, so a later element with the same ihsn replaces an
					// earlier one.
					if((bool)obj)
						this[obj.ihsn] = obj;
				}
			}
			catch
			{
				// An exception stops the loop and returns false, but records already stored before
				// the failing element stay in the map.
				return false;
			}
			
			return true;
		}
	 
		public bool Load(JObject jObject)
		{
			try
			{
				// The map key comes from the parsed record's ihsn, not from the property name, so
				// the JSON object's own keys do not decide where a record is stored.
				foreach(JProperty jProperty in jObject.Values<JProperty>())
				{
					var jToken = jProperty.Value;
					var obj = InfoHero2.Parse(jToken as JObject);
					if((bool)obj)
						this[obj.ihsn] = obj;
				}
			}
			catch
			{
				return false;
			}
			
			return true;
		}
	 
		/// <summary>
		/// Merges records in by ihsn: when the indexer gives null for that key, the other map's
		/// instance itself is stored, so both maps then share it; otherwise its fields are copied
		/// into the existing record. Entries only in this map are kept, and null values in the
		/// source are skipped.
		/// </summary>
		public bool CopyFrom(InfoHero2Map map)
		{
			if(map == null)
				return false;
			
			foreach(var value in map.Values)
			{
				if(value == null)
					continue;
				var newValue = this[value.ihsn];
				if(newValue == null)
					this[value.ihsn] = value;
				else
					newValue.CopyFrom(value);
			}
			
			return true;
		}
	 
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Always emits a JSON array, even when the map was loaded from a JSON object, so reloading
		/// the output goes through the array overload of Load.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			
			var jArray = ToJArray();
			if(jArray != null)
			{
				jsonText = jArray.ToString(formatting);
			}
			
			return jsonText;
		}
	 
		/// <summary>
		/// Each element is the nested JObject produced by ToJObject. A value for which ToJObject
		/// returns null is still added as an element.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach(InfoHero2 value in this.ToValueArray())
			{
				jArray.Add(value.ToJObject());
			}
			return jArray;
		}
	 
		/// <summary>
		/// Reports only the type and the entry count; a map holding three records gives
		/// "InfoHero2[3]".
		/// </summary>
		public override string ToString()
		{
			return "InfoHero2"+"["+this.Count.ToString()+"]";
		}
		
		/// <summary>
		/// Explicit interface member that forwards to the ToValueArray inherited from the
		/// dictionary base.
		/// </summary>
		InfoHero2[] IJsonClassMap<InfoHero2>.ToValueArray()
		{
			return ToValueArray();
		}
	}
	
}
