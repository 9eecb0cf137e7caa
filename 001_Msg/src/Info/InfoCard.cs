/*
 * Holds one card record keyed by icsn and converts it between JSON text, a Newtonsoft JObject and
 * its fields, following the same Parse, Load, Store and CopyFrom pattern as InfoBattleVFX. Integer
 * attributes live in private SecureInt fields behind int properties, and the two enum attributes,
 * cardtype and attrtype, are kept in SecureInt as their integer values and cast back on read.
 * Every read and write in the class, including Clear, Load and CopyFrom, goes through those
 * properties, while the text attributes stay public string fields. ToJObject writes the enums as
 * plain integers, the same form Load casts back from.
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
	public class InfoCard : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoCard";

		/// <summary>
		/// Integer attributes are held as SecureInt and reached only through the matching
		/// properties below; the code assigns int values to SecureInt and reads them back as int,
		/// so those conversions carry every value.
		/// </summary>
		SecureInt m_icsn;
		/// <summary>
		/// Holds the CardType enum as its integer value; the cardtype property does the casting.
		/// </summary>
		SecureInt m_cardtype;
		public string				title;
		public string				description;
		SecureInt m_rarity;
		SecureInt m_attrtype;
		public string				is_growth;
		public string				is_strengthen;
		public string				is_evolution;
		public string				is_collection;
		SecureInt m_icasn;
		SecureInt m_tradetype;
		SecureInt m_atk_max;
		SecureInt m_hp_max;
		SecureInt m_issn;
		SecureInt m_cost;
		public string				filename;
		SecureInt m_compose_base_exp;
		SecureInt m_sell_gold;
		SecureInt m_droplink;
		SecureInt m_droplink_sn;
		public string				drop_description;
		public string				use_description;
		public string				use_description2;

		static Dictionary<string, int> et;

		/// <summary>
		/// Clear runs every property setter, so after construction each SecureInt field has been
		/// assigned 0, each enum its zero value and each string null.
		/// </summary>
		public InfoCard()
		{
			Clear();
		}

		/// <summary>
		/// Assigns every field through its property, so the two enum arguments are converted to int
		/// before being stored.
		/// </summary>
		public InfoCard( int icsn, Enum.CardType cardtype, string title, string description, int rarity, AttrType attrtype, string is_growth, string is_strengthen, string is_evolution, string is_collection, int icasn, int tradetype, int atk_max, int hp_max, int issn, int cost, string filename, int compose_base_exp, int sell_gold, int droplink, int droplink_sn, string drop_description, string use_description, string use_description2 )
		{
			this.icsn = icsn;
			this.cardtype = cardtype;
			this.title = title;
			this.description = description;
			this.rarity = rarity;
			this.attrtype = attrtype;
			this.is_growth = is_growth;
			this.is_strengthen = is_strengthen;
			this.is_evolution = is_evolution;
			this.is_collection = is_collection;
			this.icasn = icasn;
			this.tradetype = tradetype;
			this.atk_max = atk_max;
			this.hp_max = hp_max;
			this.issn = issn;
			this.cost = cost;
			this.filename = filename;
			this.compose_base_exp = compose_base_exp;
			this.sell_gold = sell_gold;
			this.droplink = droplink;
			this.droplink_sn = droplink_sn;
			this.drop_description = drop_description;
			this.use_description = use_description;
			this.use_description2 = use_description2;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each int property is a pass-through to its SecureInt field, so callers and the JSON code
		/// deal only in plain ints.
		/// </summary>
		public int icsn {
			get {
				return this.m_icsn;
			}
			set {
				this.m_icsn = value;
			}
		}

		/// <summary>
		/// Casts through int in both directions; any integer, including one that matches no
		/// CardType member, is stored and returned unchanged as an enum value.
		/// </summary>
		public Enum.CardType cardtype {
			get {
				return (Enum.CardType)(int)this.m_cardtype;
			}
			set {
				this.m_cardtype = (int)value;
			}
		}

		public int rarity {
			get {
				return this.m_rarity;
			}
			set {
				this.m_rarity = value;
			}
		}

		/// <summary>
		/// Same int round trip as cardtype, applied to AttrType.
		/// </summary>
		public AttrType attrtype {
			get {
				return (AttrType)(int)this.m_attrtype;
			}
			set {
				this.m_attrtype = (int)value;
			}
		}

		public int icasn {
			get {
				return this.m_icasn;
			}
			set {
				this.m_icasn = value;
			}
		}

		public int tradetype {
			get {
				return this.m_tradetype;
			}
			set {
				this.m_tradetype = value;
			}
		}

		public int atk_max {
			get {
				return this.m_atk_max;
			}
			set {
				this.m_atk_max = value;
			}
		}

		public int hp_max {
			get {
				return this.m_hp_max;
			}
			set {
				this.m_hp_max = value;
			}
		}

		public int issn {
			get {
				return this.m_issn;
			}
			set {
				this.m_issn = value;
			}
		}

		public int cost {
			get {
				return this.m_cost;
			}
			set {
				this.m_cost = value;
			}
		}

		public int compose_base_exp {
			get {
				return this.m_compose_base_exp;
			}
			set {
				this.m_compose_base_exp = value;
			}
		}

		public int sell_gold {
			get {
				return this.m_sell_gold;
			}
			set {
				this.m_sell_gold = value;
			}
		}

		public int droplink {
			get {
				return this.m_droplink;
			}
			set {
				this.m_droplink = value;
			}
		}

		public int droplink_sn {
			get {
				return this.m_droplink_sn;
			}
			set {
				this.m_droplink_sn = value;
			}
		}

		/// <summary>
		/// The static Get_ accessors accept a null card and return the type's default:
		/// Get_rarity(null) is 0 and Get_cardtype(null) is the CardType value 0.
		/// </summary>
		public static int Get_icsn( InfoCard value)
		{
			return value != null ? value.icsn : default(int);
		}

		public static Enum.CardType Get_cardtype( InfoCard value)
		{
			return value != null ? value.cardtype : default(Enum.CardType);
		}

		public static string Get_title( InfoCard value)
		{
			return value != null ? value.title : default(string);
		}
		/// <summary>
		/// Labels the field with the card's key: with icsn 1001 this returns
		/// "InfoCard.title.icsn=1001". Every string field has an equivalent GetSource_ method.
		/// </summary>
		public string GetSource_title()
		{
			string s = GetClassName() + ".title";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_description( InfoCard value)
		{
			return value != null ? value.description : default(string);
		}
		public string GetSource_description()
		{
			string s = GetClassName() + ".description";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static int Get_rarity( InfoCard value)
		{
			return value != null ? value.rarity : default(int);
		}

		public static AttrType Get_attrtype( InfoCard value)
		{
			return value != null ? value.attrtype : default(AttrType);
		}

		public static string Get_is_growth( InfoCard value)
		{
			return value != null ? value.is_growth : default(string);
		}
		public string GetSource_is_growth()
		{
			string s = GetClassName() + ".is_growth";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_is_strengthen( InfoCard value)
		{
			return value != null ? value.is_strengthen : default(string);
		}
		public string GetSource_is_strengthen()
		{
			string s = GetClassName() + ".is_strengthen";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_is_evolution( InfoCard value)
		{
			return value != null ? value.is_evolution : default(string);
		}
		public string GetSource_is_evolution()
		{
			string s = GetClassName() + ".is_evolution";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_is_collection( InfoCard value)
		{
			return value != null ? value.is_collection : default(string);
		}
		public string GetSource_is_collection()
		{
			string s = GetClassName() + ".is_collection";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static int Get_icasn( InfoCard value)
		{
			return value != null ? value.icasn : default(int);
		}

		public static int Get_tradetype( InfoCard value)
		{
			return value != null ? value.tradetype : default(int);
		}

		public static int Get_atk_max( InfoCard value)
		{
			return value != null ? value.atk_max : default(int);
		}

		public static int Get_hp_max( InfoCard value)
		{
			return value != null ? value.hp_max : default(int);
		}

		public static int Get_issn( InfoCard value)
		{
			return value != null ? value.issn : default(int);
		}

		public static int Get_cost( InfoCard value)
		{
			return value != null ? value.cost : default(int);
		}

		public static string Get_filename( InfoCard value)
		{
			return value != null ? value.filename : default(string);
		}
		public string GetSource_filename()
		{
			string s = GetClassName() + ".filename";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static int Get_compose_base_exp( InfoCard value)
		{
			return value != null ? value.compose_base_exp : default(int);
		}

		public static int Get_sell_gold( InfoCard value)
		{
			return value != null ? value.sell_gold : default(int);
		}

		public static int Get_droplink( InfoCard value)
		{
			return value != null ? value.droplink : default(int);
		}

		public static int Get_droplink_sn( InfoCard value)
		{
			return value != null ? value.droplink_sn : default(int);
		}

		public static string Get_drop_description( InfoCard value)
		{
			return value != null ? value.drop_description : default(string);
		}
		public string GetSource_drop_description()
		{
			string s = GetClassName() + ".drop_description";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_use_description( InfoCard value)
		{
			return value != null ? value.use_description : default(string);
		}
		public string GetSource_use_description()
		{
			string s = GetClassName() + ".use_description";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}
		public static string Get_use_description2( InfoCard value)
		{
			return value != null ? value.use_description2 : default(string);
		}
		public string GetSource_use_description2()
		{
			string s = GetClassName() + ".use_description2";
			s = s + ".icsn=" + GetPK1().ToString();
			return s;
		}

		/// <summary>
		/// Null, empty or "null" text gives null; any other text always yields a record, holding
		/// Clear's defaults if parsing fails.
		/// </summary>
		public static InfoCard Parse( string jsonText )
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			InfoCard value = new InfoCard();
			value.Load(jsonText);
			return value;
		}

		/// <summary>
		/// Skips text parsing; only a null JObject returns null.
		/// </summary>
		public static InfoCard Parse( JObject json )
		{
			if (json == null)
			{
				return null;
			}

			InfoCard value = new InfoCard();
			value.Load(json);
			return value;
		}

		/// <summary>
		/// Resets through the properties, so SecureInt fields are reassigned 0 and both enums their
		/// zero value; Load does not call this, so a reused card keeps old values for keys the new
		/// JSON lacks.
		/// </summary>
		public void Clear()
		{
			this.icsn = default(int);
			this.cardtype = default(Enum.CardType);
			this.title = default(string);
			this.description = default(string);
			this.rarity = default(int);
			this.attrtype = default(AttrType);
			this.is_growth = default(string);
			this.is_strengthen = default(string);
			this.is_evolution = default(string);
			this.is_collection = default(string);
			this.icasn = default(int);
			this.tradetype = default(int);
			this.atk_max = default(int);
			this.hp_max = default(int);
			this.issn = default(int);
			this.cost = default(int);
			this.filename = default(string);
			this.compose_base_exp = default(int);
			this.sell_gold = default(int);
			this.droplink = default(int);
			this.droplink_sn = default(int);
			this.drop_description = default(string);
			this.use_description = default(string);
			this.use_description2 = default(string);
		}

		/// <summary>
		/// icsn is the key: GetSource_ labels embed it under the name "icsn".
		/// </summary>
		public int GetPK1()
		{
			return icsn;
		}

		/// <summary>
		/// Malformed text is logged as a warning, then turned away by Load(JObject), which logs
		/// again and returns false.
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
		/// Applies recognised keys in document order through the property setters; unknown keys are
		/// skipped, absent keys leave their field as it was, and any non-null object returns true.
		/// </summary>
		public bool Load( JObject json )
		{
			if (json == null)
			{
				Debug.LogWarning("InfoCard.Load : Cannot load JObject(null)!");
				return false;
			}


			// Walks only the direct children of the object; nested objects inside a value are
			// handed to JsonClassUtil as they are.
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if ((jt as JProperty) == null)
				{
					continue;
				}

				JProperty jp = jt as JProperty;

				var attrName = jp.Name;
				var attrValue = jp.Value;
				switch(attrName)
				{
					case "icsn":
					{
						icsn = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "cardtype":
					{
						// The integer is cast to CardType with no range check, so a value that has
						// no enum member is stored as it stands.
						cardtype = (Enum.CardType)JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "title":
					{
						title = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "description":
					{
						description = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "rarity":
					{
						rarity = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "attrtype":
					{
						// Same unchecked integer cast, for AttrType.
						attrtype = (AttrType)JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "is_growth":
					{
						is_growth = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "is_strengthen":
					{
						is_strengthen = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "is_evolution":
					{
						is_evolution = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "is_collection":
					{
						is_collection = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "icasn":
					{
						icasn = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "tradetype":
					{
						tradetype = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "atk_max":
					{
						atk_max = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "hp_max":
					{
						hp_max = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "issn":
					{
						issn = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "cost":
					{
						cost = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "filename":
					{
						filename = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "compose_base_exp":
					{
						compose_base_exp = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "sell_gold":
					{
						sell_gold = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "droplink":
					{
						droplink = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "droplink_sn":
					{
						droplink_sn = JsonClassUtil.ToInteger( attrValue );
						break;
					}
					case "drop_description":
					{
						drop_description = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "use_description":
					{
						use_description = JsonClassUtil.ToString( attrValue );
						break;
					}
					case "use_description2":
					{
						use_description2 = JsonClassUtil.ToString( attrValue );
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

		/// <summary>
		/// Returns null only when ToJObject failed; otherwise the JSON text in the requested
		/// formatting.
		/// </summary>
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
		/// Writes every field under the key Load reads; enums go out as integers, e.g. a cardtype
		/// holding 2 is written as 2 and read back through the cardtype case. Any exception while
		/// building drops the object and returns null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jo = null;
			
			try
			{
				jo = new JObject();
				jo.Add("icsn", icsn);
				// The explicit int cast keeps the JSON numeric instead of relying on how an enum
				// would otherwise be converted.
				jo.Add("cardtype", (int)cardtype);
				jo.Add("title", title);
				jo.Add("description", description);
				jo.Add("rarity", rarity);
				jo.Add("attrtype", (int)attrtype);
				jo.Add("is_growth", is_growth);
				jo.Add("is_strengthen", is_strengthen);
				jo.Add("is_evolution", is_evolution);
				jo.Add("is_collection", is_collection);
				jo.Add("icasn", icasn);
				jo.Add("tradetype", tradetype);
				jo.Add("atk_max", atk_max);
				jo.Add("hp_max", hp_max);
				jo.Add("issn", issn);
				jo.Add("cost", cost);
				jo.Add("filename", filename);
				jo.Add("compose_base_exp", compose_base_exp);
				jo.Add("sell_gold", sell_gold);
				jo.Add("droplink", droplink);
				jo.Add("droplink_sn", droplink_sn);
				jo.Add("drop_description", drop_description);
				jo.Add("use_description", use_description);
				jo.Add("use_description2", use_description2);
			}
			catch
			{
				return null;
			}
			return jo;
		}
			
		/// <summary>
		/// Only an InfoCard is copied; any other type or null returns false and leaves this card
		/// untouched.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoCard)
			{
				return CopyFrom((InfoCard)value);
			}
			return false;
		}

		/// <summary>
		/// Copies all twenty-four fields, icsn included, so this card takes on the source's key;
		/// numeric values pass from the source's getters to this card's setters as ints, and string
		/// fields end up referring to the same instances.
		/// </summary>
		public bool CopyFrom(InfoCard value)
		{
			if (value == null) {
				return false;
			}
			
			this.icsn = value.icsn;
			this.cardtype = value.cardtype;
			this.title = value.title;
			this.description = value.description;
			this.rarity = value.rarity;
			this.attrtype = value.attrtype;
			this.is_growth = value.is_growth;
			this.is_strengthen = value.is_strengthen;
			this.is_evolution = value.is_evolution;
			this.is_collection = value.is_collection;
			this.icasn = value.icasn;
			this.tradetype = value.tradetype;
			this.atk_max = value.atk_max;
			this.hp_max = value.hp_max;
			this.issn = value.issn;
			this.cost = value.cost;
			this.filename = value.filename;
			this.compose_base_exp = value.compose_base_exp;
			this.sell_gold = value.sell_gold;
			this.droplink = value.droplink;
			this.droplink_sn = value.droplink_sn;
			this.drop_description = value.drop_description;
			this.use_description = value.use_description;
			this.use_description2 = value.use_description2;
			return true;
		}
	}
}
