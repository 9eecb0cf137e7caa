/*
 * Defines six JSON request messages for dungeon actions. Each one is a flat set of int, bool and
 * string fields that converts to and from Newtonsoft JObject trees. Reading runs Parse, then a
 * default-constructed instance, then Load(string), where JObject.Parse turns the text into a tree,
 * then Load(JObject), which walks the top-level properties. Writing runs Store, then ToJObject,
 * then JObject.ToString. Every class follows this same member layout, so a change to one field has
 * to be made in the constructor, Clear, Load, ToJObject and CopyFrom together.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Dungeon
{
	#region LobbyCSEngine/Dungeon/req_BuyDKey

	/// <summary>
	/// Carries a single int, usn, and is the smallest example of the pattern that every class below
	/// repeats.
	/// </summary>
	[Serializable]
	public class ReqBuyDKey : NullCheck, IJsonClass
	{
		/// <summary>
		/// Matches the type name exactly and is what GetClassName returns, so callers can identify
		/// a message without reflection.
		/// </summary>
		public const string ClassName = "ReqBuyDKey";

		public int	usn;

		static Dictionary<string, int> s_hashPropKey;

		/// <summary>
		/// Calls Clear so that a freshly parsed instance starts from 0 in every field before Load
		/// fills in the keys the JSON actually has.
		/// </summary>
		public ReqBuyDKey() { Clear(); }

		/// <summary>
		/// Assigns every field itself, so it has no need to call Clear first.
		/// </summary>
		public ReqBuyDKey(int usn	)
		{
			this.usn	= usn;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Reads the field without risk of a null dereference: Get_usn(null) returns 0, and so does
		/// an instance whose usn is 0, so the caller cannot tell these two cases apart.
		/// </summary>
		public static int Get_usn(ReqBuyDKey value) { return	(value != null) ? value.usn : 0; }

		public static ReqBuyDKey Parse(string jsonText)
		{
			// Empty text and the literal text null both yield a null message instead of an empty
			// instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	null;

			ReqBuyDKey instance = new ReqBuyDKey();
			// The bool from Load is discarded, so malformed JSON still returns a non-null instance
			// whose fields keep their Clear values, for example usn stays 0.
			instance.Load(jsonText);
			return	instance;
		}

		public static ReqBuyDKey Parse(JObject json)
		{
			// A null tree gives null here, whereas Load(JObject) would log a warning and return
			// false.
			if (json == null)	return	null;

			ReqBuyDKey instance = new ReqBuyDKey();
			instance.Load(json);
			return	instance;
		}

		public void	Clear()
		{
			usn	= 0;
		}

		public bool	Load(string jsonText)
		{
			// Both sentinel inputs return false silently, without the warning that malformed JSON
			// produces.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	false;

			JObject	json	= null;
			// A parse exception is logged and swallowed, which leaves json null, so the following
			// Load(json) logs a second warning and returns false.
			try
			{
				json	= JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return	Load(json);
		}

		public bool	Load(JObject json)
		{
			if (json == null) { Debug.LogWarning("ReqBuyDKey.Load : Cannot load JObject(null)!");	return	false; }

			// Walks only the direct children of the object, so nested objects are never inspected
			// and the fields come only from top-level keys.
			for (JToken jsonToken = json.First; jsonToken != null; jsonToken	= jsonToken.Next)
			{
				// Defensive type check: only JProperty tokens carry a name to match.
				if (!(jsonToken is JProperty))	continue;
				JProperty	jsonProperty	= jsonToken as JProperty;
				string	propertyName	= jsonProperty.Name;
				JToken	jsonPropertyValue = jsonProperty.Value;
				// Matching is an exact, case-sensitive string switch. Given
				// {"usn":5,"USN":9,"x":1}, usn becomes 5 and the other keys are ignored. A key
				// that is missing leaves the field unchanged, so reloading a reused instance keeps
				// its older value unless Clear is called first.
				switch (propertyName)
				{
				case "usn"	:
					usn	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				}
			}

			// Returns true whenever a tree was supplied, even if it contained none of the expected
			// keys.
			return	true;
		}

		/// <summary>
		/// The default form is compact, with no line breaks or indentation, for example {"usn":5}.
		/// </summary>
		public string	Store()	{ return	Store(Formatting.None); }
		public string	Store(Formatting formatting)
		{
			string	jsonText	= null;
			JObject	json	= ToJObject();
			// If ToJObject fails and returns null, Store returns null instead of throwing.
			if (json != null)	jsonText	= json.ToString(formatting);

			return	jsonText;
		}

		public JObject ToJObject()
		{
			JObject json	= null;
			// Any exception while building the tree is swallowed and reported only as a null
			// result.
			try
			{
				json	= new JObject();
				// The key name must match the case label in Load exactly, or a Store-then-Load
				// round trip will drop the value.
				json.Add("usn", usn);
			}
			catch
			{
				return	null;
			}
			return	json;
		}

		public bool CopyFrom(object value)
		{
			// Returns false for null and for any other message type, so a mismatched copy leaves
			// this instance untouched.
			if (value is ReqBuyDKey)	return CopyFrom((ReqBuyDKey)value);
			return	false;
		}

		public bool CopyFrom(ReqBuyDKey value)
		{
			// Fields are assigned one by one; nothing is copied when the source is null.
			if (value == null)	return	false;

			usn	= value.usn;

			return	true;
		}
	}

	#endregion LobbyCSEngine/Dungeon/req_BuyDKey

	#region LobbyCSEngine/Dungeon/req_DungeonOpenChest

	/// <summary>
	/// Three int fields, written to the output in declaration order.
	/// </summary>
	[Serializable]
	public class ReqDungeonOpenChest : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqDungeonOpenChest";

		public int	userSN;
		public int	dungeonSN;
		public int	roomInfoSN;

		static Dictionary<string, int> s_hashPropKey;

		/// <summary>
		/// After Clear, userSN, dungeonSN and roomInfoSN are all 0 until Load assigns them.
		/// </summary>
		public ReqDungeonOpenChest() { Clear(); }

		public ReqDungeonOpenChest(int userSN, int dungeonSN, int roomInfoSN	)
		{
			this.userSN	= userSN;
			this.dungeonSN	= dungeonSN;
			this.roomInfoSN	= roomInfoSN;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// All three static getters fall back to 0 for a null message, the same default that Clear
		/// uses.
		/// </summary>
		public static int Get_userSN(ReqDungeonOpenChest value) { return	(value != null) ? value.userSN : 0; }
		public static int Get_dungeonSN(ReqDungeonOpenChest value) { return	(value != null) ? value.dungeonSN : 0; }
		public static int Get_roomInfoSN(ReqDungeonOpenChest value) { return	(value != null) ? value.roomInfoSN : 0; }

		public static ReqDungeonOpenChest Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	null;

			ReqDungeonOpenChest instance = new ReqDungeonOpenChest();
			// Partial JSON such as {"dungeonSN":3} yields userSN 0, dungeonSN 3 and roomInfoSN 0.
			instance.Load(jsonText);
			return	instance;
		}

		public static ReqDungeonOpenChest Parse(JObject json)
		{
			if (json == null)	return	null;

			ReqDungeonOpenChest instance = new ReqDungeonOpenChest();
			instance.Load(json);
			return	instance;
		}

		public void	Clear()
		{
			userSN	= 0;
			dungeonSN	= 0;
			roomInfoSN	= 0;
		}

		public bool	Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	false;

			JObject	json	= null;
			try
			{
				json	= JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return	Load(json);
		}

		public bool	Load(JObject json)
		{
			// The type name inside the warning text is written by hand, so it has to be updated if
			// the class is renamed.
			if (json == null) { Debug.LogWarning("ReqDungeonOpenChest.Load : Cannot load JObject(null)!");	return	false; }

			for (JToken jsonToken = json.First; jsonToken != null; jsonToken	= jsonToken.Next)
			{
				if (!(jsonToken is JProperty))	continue;
				JProperty	jsonProperty	= jsonToken as JProperty;
				string	propertyName	= jsonProperty.Name;
				JToken	jsonPropertyValue = jsonProperty.Value;
				// Each case converts its value through JsonClassUtil.ToInteger, so any acceptance
				// of non-numeric values depends on that helper.
				switch (propertyName)
				{
				case "userSN"	:
					userSN	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "dungeonSN"	:
					dungeonSN	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "roomInfoSN"	:
					roomInfoSN	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				}
			}

			return	true;
		}

		public string	Store()	{ return	Store(Formatting.None); }
		public string	Store(Formatting formatting)
		{
			string	jsonText	= null;
			JObject	json	= ToJObject();
			if (json != null)	jsonText	= json.ToString(formatting);

			return	jsonText;
		}

		public JObject ToJObject()
		{
			JObject json	= null;
			try
			{
				// Property order in the output follows the Add calls. For the values 7, 3 and 12,
				// Store() gives {"userSN":7,"dungeonSN":3,"roomInfoSN":12}.
				json	= new JObject();
				json.Add("userSN", userSN);
				json.Add("dungeonSN", dungeonSN);
				json.Add("roomInfoSN", roomInfoSN);
			}
			catch
			{
				return	null;
			}
			return	json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqDungeonOpenChest)	return CopyFrom((ReqDungeonOpenChest)value);
			return	false;
		}

		/// <summary>
		/// The strongly typed overload is the one that does the work; CopyFrom(object) only
		/// type-checks and forwards to it.
		/// </summary>
		public bool CopyFrom(ReqDungeonOpenChest value)
		{
			if (value == null)	return	false;

			userSN	= value.userSN;
			dungeonSN	= value.dungeonSN;
			roomInfoSN	= value.roomInfoSN;

			return	true;
		}
	}

	#endregion LobbyCSEngine/Dungeon/req_DungeonOpenChest

	#region LobbyCSEngine/Dungeon/req_DungeonOpenDoor

	/// <summary>
	/// Holds one int, idrsn, with the same parse and store cycle as ReqBuyDKey.
	/// </summary>
	[Serializable]
	public class ReqDungeonOpenDoor : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqDungeonOpenDoor";

		public int	idrsn;

		static Dictionary<string, int> s_hashPropKey;

		public ReqDungeonOpenDoor() { Clear(); }

		public ReqDungeonOpenDoor(int idrsn	)
		{
			this.idrsn	= idrsn;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Returns 0 for a null message.
		/// </summary>
		public static int Get_idrsn(ReqDungeonOpenDoor value) { return	(value != null) ? value.idrsn : 0; }

		public static ReqDungeonOpenDoor Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	null;

			ReqDungeonOpenDoor instance = new ReqDungeonOpenDoor();
			// Text that is not a JSON object, such as a bare array, causes JObject.Parse to throw.
			// The exception is logged and the instance comes back with idrsn 0.
			instance.Load(jsonText);
			return	instance;
		}

		public static ReqDungeonOpenDoor Parse(JObject json)
		{
			if (json == null)	return	null;

			ReqDungeonOpenDoor instance = new ReqDungeonOpenDoor();
			instance.Load(json);
			return	instance;
		}

		public void	Clear()
		{
			idrsn	= 0;
		}

		public bool	Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	false;

			JObject	json	= null;
			try
			{
				json	= JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return	Load(json);
		}

		public bool	Load(JObject json)
		{
			if (json == null) { Debug.LogWarning("ReqDungeonOpenDoor.Load : Cannot load JObject(null)!");	return	false; }

			for (JToken jsonToken = json.First; jsonToken != null; jsonToken	= jsonToken.Next)
			{
				if (!(jsonToken is JProperty))	continue;
				JProperty	jsonProperty	= jsonToken as JProperty;
				string	propertyName	= jsonProperty.Name;
				JToken	jsonPropertyValue = jsonProperty.Value;
				switch (propertyName)
				{
				// Only the exact key idrsn is read; a similarly named key such as idsn, used by
				// ReqDungeonOpenFirstDoor, is ignored here.
				case "idrsn"	:
					idrsn	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				}
			}

			return	true;
		}

		public string	Store()	{ return	Store(Formatting.None); }
		public string	Store(Formatting formatting)
		{
			string	jsonText	= null;
			JObject	json	= ToJObject();
			if (json != null)	jsonText	= json.ToString(formatting);

			return	jsonText;
		}

		public JObject ToJObject()
		{
			JObject json	= null;
			try
			{
				json	= new JObject();
				// The value is written as a JSON number, not as a string.
				json.Add("idrsn", idrsn);
			}
			catch
			{
				return	null;
			}
			return	json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqDungeonOpenDoor)	return CopyFrom((ReqDungeonOpenDoor)value);
			return	false;
		}

		public bool CopyFrom(ReqDungeonOpenDoor value)
		{
			if (value == null)	return	false;

			idrsn	= value.idrsn;

			return	true;
		}
	}

	#endregion LobbyCSEngine/Dungeon/req_DungeonOpenDoor

	#region LobbyCSEngine/Dungeon/req_DungeonOpenFirstDoor

	/// <summary>
	/// Holds one int, idsn, and differs from ReqDungeonOpenDoor only in the field and key name.
	/// </summary>
	[Serializable]
	public class ReqDungeonOpenFirstDoor : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqDungeonOpenFirstDoor";

		public int	idsn;

		static Dictionary<string, int> s_hashPropKey;

		public ReqDungeonOpenFirstDoor() { Clear(); }

		public ReqDungeonOpenFirstDoor(int idsn	)
		{
			this.idsn	= idsn;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Returns 0 for a null message.
		/// </summary>
		public static int Get_idsn(ReqDungeonOpenFirstDoor value) { return	(value != null) ? value.idsn : 0; }

		public static ReqDungeonOpenFirstDoor Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	null;

			ReqDungeonOpenFirstDoor instance = new ReqDungeonOpenFirstDoor();
			instance.Load(jsonText);
			return	instance;
		}

		public static ReqDungeonOpenFirstDoor Parse(JObject json)
		{
			if (json == null)	return	null;

			ReqDungeonOpenFirstDoor instance = new ReqDungeonOpenFirstDoor();
			instance.Load(json);
			return	instance;
		}

		public void	Clear()
		{
			idsn	= 0;
		}

		public bool	Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	false;

			JObject	json	= null;
			try
			{
				json	= JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return	Load(json);
		}

		public bool	Load(JObject json)
		{
			if (json == null) { Debug.LogWarning("ReqDungeonOpenFirstDoor.Load : Cannot load JObject(null)!");	return	false; }

			for (JToken jsonToken = json.First; jsonToken != null; jsonToken	= jsonToken.Next)
			{
				if (!(jsonToken is JProperty))	continue;
				JProperty	jsonProperty	= jsonToken as JProperty;
				string	propertyName	= jsonProperty.Name;
				JToken	jsonPropertyValue = jsonProperty.Value;
				switch (propertyName)
				{
				// The key must be spelled idsn exactly. JSON carrying idrsn instead leaves idsn at
				// its previous value.
				case "idsn"	:
					idsn	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				}
			}

			return	true;
		}

		public string	Store()	{ return	Store(Formatting.None); }
		public string	Store(Formatting formatting)
		{
			string	jsonText	= null;
			JObject	json	= ToJObject();
			if (json != null)	jsonText	= json.ToString(formatting);

			return	jsonText;
		}

		public JObject ToJObject()
		{
			JObject json	= null;
			try
			{
				json	= new JObject();
				// This Add and the case label in Load must stay in sync for a round trip to
				// preserve the value.
				json.Add("idsn", idsn);
			}
			catch
			{
				return	null;
			}
			return	json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqDungeonOpenFirstDoor)	return CopyFrom((ReqDungeonOpenFirstDoor)value);
			return	false;
		}

		public bool CopyFrom(ReqDungeonOpenFirstDoor value)
		{
			// Copies the single field only when a source instance exists.
			if (value == null)	return	false;

			idsn	= value.idsn;

			return	true;
		}
	}

	#endregion LobbyCSEngine/Dungeon/req_DungeonOpenFirstDoor

	#region LobbyCSEngine/Dungeon/req_EndDungeonBattle

	/// <summary>
	/// Combines an int, five separate bool flags and a string. The flags are stored on the wire as
	/// Y or N strings rather than JSON booleans.
	/// </summary>
	[Serializable]
	public class ReqEndDungeonBattle : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqEndDungeonBattle";

		public int	idrsn;
		public bool	is_alive1;
		public bool	is_alive2;
		public bool	is_alive3;
		public bool	is_alive4;
		public bool	is_alive5;
		public bool	is_clear;
		public string	bh;

		static Dictionary<string, int> s_hashPropKey;

		public ReqEndDungeonBattle() { Clear(); }

		/// <summary>
		/// Every parameter maps one-to-one onto the field with the same name; bh may be passed as
		/// null.
		/// </summary>
		public ReqEndDungeonBattle(int idrsn, bool is_alive1, bool is_alive2, bool is_alive3, bool is_alive4, bool is_alive5, bool is_clear, string bh	)
		{
			this.idrsn	= idrsn;
			this.is_alive1	= is_alive1;
			this.is_alive2	= is_alive2;
			this.is_alive3	= is_alive3;
			this.is_alive4	= is_alive4;
			this.is_alive5	= is_alive5;
			this.is_clear	= is_clear;
			this.bh	= bh;
		}

		public string GetClassName() { return ClassName; }

		public static int Get_idrsn(ReqEndDungeonBattle value) { return	(value != null) ? value.idrsn : 0; }
		/// <summary>
		/// Each bool getter returns false for a null message, the same value Clear assigns.
		/// </summary>
		public static bool Get_is_alive1(ReqEndDungeonBattle value) { return	(value != null) ? value.is_alive1 : false; }
		public static bool Get_is_alive2(ReqEndDungeonBattle value) { return	(value != null) ? value.is_alive2 : false; }
		public static bool Get_is_alive3(ReqEndDungeonBattle value) { return	(value != null) ? value.is_alive3 : false; }
		public static bool Get_is_alive4(ReqEndDungeonBattle value) { return	(value != null) ? value.is_alive4 : false; }
		public static bool Get_is_alive5(ReqEndDungeonBattle value) { return	(value != null) ? value.is_alive5 : false; }
		public static bool Get_is_clear(ReqEndDungeonBattle value) { return	(value != null) ? value.is_clear : false; }
		/// <summary>
		/// The string getter returns null both for a null message and for an instance whose bh was
		/// never set.
		/// </summary>
		public static string Get_bh(ReqEndDungeonBattle value) { return	(value != null) ? value.bh : null; }

		public static ReqEndDungeonBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	null;

			ReqEndDungeonBattle instance = new ReqEndDungeonBattle();
			instance.Load(jsonText);
			return	instance;
		}

		public static ReqEndDungeonBattle Parse(JObject json)
		{
			if (json == null)	return	null;

			ReqEndDungeonBattle instance = new ReqEndDungeonBattle();
			instance.Load(json);
			return	instance;
		}

		public void	Clear()
		{
			idrsn	= 0;
			is_alive1	= false;
			is_alive2	= false;
			is_alive3	= false;
			is_alive4	= false;
			is_alive5	= false;
			is_clear	= false;
			// bh resets to null, not an empty string, so code that reads it has to handle null.
			bh	= null;
		}

		public bool	Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	false;

			JObject	json	= null;
			try
			{
				json	= JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return	Load(json);
		}

		public bool	Load(JObject json)
		{
			if (json == null) { Debug.LogWarning("ReqEndDungeonBattle.Load : Cannot load JObject(null)!");	return	false; }

			for (JToken jsonToken = json.First; jsonToken != null; jsonToken	= jsonToken.Next)
			{
				if (!(jsonToken is JProperty))	continue;
				JProperty	jsonProperty	= jsonToken as JProperty;
				string	propertyName	= jsonProperty.Name;
				JToken	jsonPropertyValue = jsonProperty.Value;
				switch (propertyName)
				{
				case "idrsn"	:
					idrsn	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "is_alive1"	:
					// Incoming flags are converted by JsonClassUtil.ToBoolean, while ToJObject
					// writes Y or N, so a Store-then-Load round trip preserves a flag only if that
					// helper accepts those strings.
					is_alive1	= JsonClassUtil.ToBoolean(jsonPropertyValue);
					break;
				case "is_alive2"	:
					is_alive2	= JsonClassUtil.ToBoolean(jsonPropertyValue);
					break;
				case "is_alive3"	:
					is_alive3	= JsonClassUtil.ToBoolean(jsonPropertyValue);
					break;
				case "is_alive4"	:
					is_alive4	= JsonClassUtil.ToBoolean(jsonPropertyValue);
					break;
				case "is_alive5"	:
					is_alive5	= JsonClassUtil.ToBoolean(jsonPropertyValue);
					break;
				case "is_clear"	:
					is_clear	= JsonClassUtil.ToBoolean(jsonPropertyValue);
					break;
				case "bh"	:
					// The string value is read through JsonClassUtil.ToString rather than a direct
					// cast.
					bh	= JsonClassUtil.ToString(jsonPropertyValue);
					break;
				}
			}

			return	true;
		}

		public string	Store()	{ return	Store(Formatting.None); }
		public string	Store(Formatting formatting)
		{
			string	jsonText	= null;
			JObject	json	= ToJObject();
			if (json != null)	jsonText	= json.ToString(formatting);

			return	jsonText;
		}

		public JObject ToJObject()
		{
			JObject json	= null;
			try
			{
				json	= new JObject();
				json.Add("idrsn", idrsn);
				// A true flag becomes "Y" and a false one becomes "N". With only is_alive1 and
				// is_clear true, the output holds "is_alive1":"Y", "is_alive2":"N" through
				// "is_alive5":"N", and "is_clear":"Y".
				json.Add("is_alive1", is_alive1 ? "Y" : "N");
				json.Add("is_alive2", is_alive2 ? "Y" : "N");
				json.Add("is_alive3", is_alive3 ? "Y" : "N");
				json.Add("is_alive4", is_alive4 ? "Y" : "N");
				json.Add("is_alive5", is_alive5 ? "Y" : "N");
				json.Add("is_clear", is_clear ? "Y" : "N");
				// A null bh is added as a JSON null token, so the key is still present in the
				// output.
				json.Add("bh", bh);
			}
			catch
			{
				return	null;
			}
			return	json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqEndDungeonBattle)	return CopyFrom((ReqEndDungeonBattle)value);
			return	false;
		}

		public bool CopyFrom(ReqEndDungeonBattle value)
		{
			if (value == null)	return	false;

			idrsn	= value.idrsn;
			is_alive1	= value.is_alive1;
			is_alive2	= value.is_alive2;
			is_alive3	= value.is_alive3;
			is_alive4	= value.is_alive4;
			is_alive5	= value.is_alive5;
			is_clear	= value.is_clear;
			// The string reference is shared with the source; strings are immutable, so later
			// changes to either message stay independent.
			bh	= value.bh;

			return	true;
		}
	}

	#endregion LobbyCSEngine/Dungeon/req_EndDungeonBattle

	#region LobbyCSEngine/Dungeon/req_EndIDungeonBattle

	/// <summary>
	/// Holds eight ints, one bool and a string. Only is_unusual_end is written as Y or N; the five
	/// uhsn_hp values and remain_turn_cnt are plain numbers.
	/// </summary>
	[Serializable]
	public class ReqEndIDungeonBattle : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqEndIDungeonBattle";

		public int	uidsn;
		public int	phase;
		public int	uhsn_hp1;
		public int	uhsn_hp2;
		public int	uhsn_hp3;
		public int	uhsn_hp4;
		public int	uhsn_hp5;
		public int	remain_turn_cnt;
		public bool	is_unusual_end;
		public string	bh;

		static Dictionary<string, int> s_hashPropKey;

		/// <summary>
		/// Clear gives every int 0, is_unusual_end false and bh null.
		/// </summary>
		public ReqEndIDungeonBattle() { Clear(); }

		public ReqEndIDungeonBattle(int uidsn, int phase, int uhsn_hp1, int uhsn_hp2, int uhsn_hp3, int uhsn_hp4, int uhsn_hp5, int remain_turn_cnt, bool is_unusual_end, string bh	)
		{
			this.uidsn	= uidsn;
			this.phase	= phase;
			this.uhsn_hp1	= uhsn_hp1;
			this.uhsn_hp2	= uhsn_hp2;
			this.uhsn_hp3	= uhsn_hp3;
			this.uhsn_hp4	= uhsn_hp4;
			this.uhsn_hp5	= uhsn_hp5;
			this.remain_turn_cnt	= remain_turn_cnt;
			this.is_unusual_end	= is_unusual_end;
			this.bh	= bh;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// As in the other classes, each static getter substitutes the type default, 0, false or
		/// null, when the message itself is null.
		/// </summary>
		public static int Get_uidsn(ReqEndIDungeonBattle value) { return	(value != null) ? value.uidsn : 0; }
		public static int Get_phase(ReqEndIDungeonBattle value) { return	(value != null) ? value.phase : 0; }
		public static int Get_uhsn_hp1(ReqEndIDungeonBattle value) { return	(value != null) ? value.uhsn_hp1 : 0; }
		public static int Get_uhsn_hp2(ReqEndIDungeonBattle value) { return	(value != null) ? value.uhsn_hp2 : 0; }
		public static int Get_uhsn_hp3(ReqEndIDungeonBattle value) { return	(value != null) ? value.uhsn_hp3 : 0; }
		public static int Get_uhsn_hp4(ReqEndIDungeonBattle value) { return	(value != null) ? value.uhsn_hp4 : 0; }
		public static int Get_uhsn_hp5(ReqEndIDungeonBattle value) { return	(value != null) ? value.uhsn_hp5 : 0; }
		public static int Get_remain_turn_cnt(ReqEndIDungeonBattle value) { return	(value != null) ? value.remain_turn_cnt : 0; }
		public static bool Get_is_unusual_end(ReqEndIDungeonBattle value) { return	(value != null) ? value.is_unusual_end : false; }
		public static string Get_bh(ReqEndIDungeonBattle value) { return	(value != null) ? value.bh : null; }

		public static ReqEndIDungeonBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	null;

			ReqEndIDungeonBattle instance = new ReqEndIDungeonBattle();
			// The fields present in the JSON are applied one by one, so
			// {"phase":2,"remain_turn_cnt":4} yields phase 2, remain_turn_cnt 4 and every other
			// field at its Clear value.
			instance.Load(jsonText);
			return	instance;
		}

		public static ReqEndIDungeonBattle Parse(JObject json)
		{
			if (json == null)	return	null;

			ReqEndIDungeonBattle instance = new ReqEndIDungeonBattle();
			instance.Load(json);
			return	instance;
		}

		public void	Clear()
		{
			uidsn	= 0;
			phase	= 0;
			uhsn_hp1	= 0;
			uhsn_hp2	= 0;
			uhsn_hp3	= 0;
			uhsn_hp4	= 0;
			uhsn_hp5	= 0;
			remain_turn_cnt	= 0;
			is_unusual_end	= false;
			bh	= null;
		}

		public bool	Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")	return	false;

			JObject	json	= null;
			try
			{
				json	= JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return	Load(json);
		}

		public bool	Load(JObject json)
		{
			if (json == null) { Debug.LogWarning("ReqEndIDungeonBattle.Load : Cannot load JObject(null)!");	return	false; }

			for (JToken jsonToken = json.First; jsonToken != null; jsonToken	= jsonToken.Next)
			{
				if (!(jsonToken is JProperty))	continue;
				JProperty	jsonProperty	= jsonToken as JProperty;
				string	propertyName	= jsonProperty.Name;
				JToken	jsonPropertyValue = jsonProperty.Value;
				// The five numbered keys are separate cases; a key outside uhsn_hp1 to uhsn_hp5,
				// such as uhsn_hp6, matches no label and is skipped.
				switch (propertyName)
				{
				case "uidsn"	:
					uidsn	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "phase"	:
					phase	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "uhsn_hp1"	:
					uhsn_hp1	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "uhsn_hp2"	:
					uhsn_hp2	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "uhsn_hp3"	:
					uhsn_hp3	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "uhsn_hp4"	:
					uhsn_hp4	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "uhsn_hp5"	:
					uhsn_hp5	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "remain_turn_cnt"	:
					remain_turn_cnt	= JsonClassUtil.ToInteger(jsonPropertyValue);
					break;
				case "is_unusual_end"	:
					// Like the flags in ReqEndDungeonBattle, this value is read through ToBoolean
					// but written back as Y or N.
					is_unusual_end	= JsonClassUtil.ToBoolean(jsonPropertyValue);
					break;
				case "bh"	:
					bh	= JsonClassUtil.ToString(jsonPropertyValue);
					break;
				}
			}

			return	true;
		}

		public string	Store()	{ return	Store(Formatting.None); }
		public string	Store(Formatting formatting)
		{
			string	jsonText	= null;
			JObject	json	= ToJObject();
			if (json != null)	jsonText	= json.ToString(formatting);

			return	jsonText;
		}

		public JObject ToJObject()
		{
			JObject json	= null;
			try
			{
				json	= new JObject();
				// Keys are added in field order and match the case labels in Load one for one.
				json.Add("uidsn", uidsn);
				json.Add("phase", phase);
				json.Add("uhsn_hp1", uhsn_hp1);
				json.Add("uhsn_hp2", uhsn_hp2);
				json.Add("uhsn_hp3", uhsn_hp3);
				json.Add("uhsn_hp4", uhsn_hp4);
				json.Add("uhsn_hp5", uhsn_hp5);
				json.Add("remain_turn_cnt", remain_turn_cnt);
				// Only this field goes through the Y or N conversion; every int is written as-is.
				json.Add("is_unusual_end", is_unusual_end ? "Y" : "N");
				json.Add("bh", bh);
			}
			catch
			{
				return	null;
			}
			return	json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqEndIDungeonBattle)	return CopyFrom((ReqEndIDungeonBattle)value);
			return	false;
		}

		public bool CopyFrom(ReqEndIDungeonBattle value)
		{
			// With a null source, nothing is copied and the method returns false.
			if (value == null)	return	false;

			uidsn	= value.uidsn;
			phase	= value.phase;
			uhsn_hp1	= value.uhsn_hp1;
			uhsn_hp2	= value.uhsn_hp2;
			uhsn_hp3	= value.uhsn_hp3;
			uhsn_hp4	= value.uhsn_hp4;
			uhsn_hp5	= value.uhsn_hp5;
			remain_turn_cnt	= value.remain_turn_cnt;
			is_unusual_end	= value.is_unusual_end;
			bh	= value.bh;

			return	true;
		}
	}

	#endregion LobbyCSEngine/Dungeon/req_EndIDungeonBattle
}
