/*
 * Defines nine small message classes in Msg.Friend, each carrying a single int field and
 * converting itself to and from JSON with Newtonsoft.Json. Every class follows the same path:
 * Parse builds a cleared instance and hands the text or JObject to Load, which walks the object's
 * properties and assigns only the one name it knows. Store goes the other way, building a JObject
 * through ToJObject and serializing it. Parse errors are caught, and failures show up as false or
 * null returns, with Unity warnings on the load path. CopyFrom lets one instance take another
 * instance's value.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Msg.Friend 
{
	/// <summary>
	/// Message holding a single f_usn value; its JSON form is one object with an "f_usn" property,
	/// for example {"f_usn":42}.
	/// </summary>
	[Serializable]
	public class ReqDeleteFriend : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		/// <summary>
		/// Returned by GetClassName and used as the prefix of the warning Load logs for a null
		/// JObject.
		/// </summary>
		public const string 	ClassName = "ReqDeleteFriend";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		public int f_usn;
		#endregion Member Variables


		#region Constructors
		/// <summary>
		/// Construction goes through Clear, so f_usn starts at 0; Parse depends on this starting
		/// value when loading fails.
		/// </summary>
		public ReqDeleteFriend()
		{
			Clear();
		}
		/// <summary>
		/// Sets the field directly without calling Clear; with one field the result matches
		/// constructing empty and then assigning.
		/// </summary>
		public ReqDeleteFriend(int f_usn)
		{
			this.f_usn = f_usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// Null-tolerant accessor: a null instance yields 0 instead of throwing, so a missing
		/// message and an f_usn of 0 read the same.
		/// </summary>
		public static int Get_f_usn(ReqDeleteFriend value) { return (value != null ? value.f_usn : 0); }
		#endregion Static Functions


		#region Public Functions
		/// <summary>
		/// Returns null only for null, empty or the literal text "null"; any other input, even
		/// malformed JSON, yields a new instance.
		/// </summary>
		public static ReqDeleteFriend Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqDeleteFriend newValue = new ReqDeleteFriend();
			// Load's boolean is not checked, so if the text fails to parse the returned object
			// still has f_usn at 0 from the constructor.
			newValue.Load(jsonText);
			return newValue;
		}
		/// <summary>
		/// JObject counterpart: null gives null, otherwise a fresh instance filled by
		/// Load(JObject).
		/// </summary>
		public static ReqDeleteFriend Parse(JObject json)
		{
			if (json == null) return null;

			ReqDeleteFriend newValue = new ReqDeleteFriend();
			newValue.Load(json);
			return newValue;
		}

		/// <summary>
		/// Resets f_usn to 0. Load does not call this, so an instance that is loaded again keeps
		/// its old value when the new JSON lacks "f_usn".
		/// </summary>
		public void Clear()
		{
			f_usn = default(int);
		}

		/// <summary>
		/// Returns false without logging for null, empty or "null" text; otherwise parses and hands
		/// the result to Load(JObject).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				// A syntax error is logged here and json stays null, so the call below logs a
				// second warning and returns false.
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}
		/// <summary>
		/// Returns false only for a null json; an object with no matching property still returns
		/// true and leaves f_usn unchanged.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			// Walks only the object's direct children in document order; nested objects are not
			// searched.
			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					// Names are matched exactly and case-sensitively; every other property is
					// skipped.
					switch (propName)
					{
						// Conversion of the token value is left to JsonClassUtil.ToInteger.
						case "f_usn": f_usn = JsonClassUtil.ToInteger(propValue); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			// Compact output with no whitespace, e.g. f_usn = 7 gives {"f_usn":7}.
			return Store(Formatting.None);
		}
		/// <summary>
		/// Returns null when ToJObject returns null; Formatting.Indented places the property on its
		/// own line instead.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		/// <summary>
		/// Writes the property under the same name Load reads, so Store followed by Parse carries
		/// the value across.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				json.Add("f_usn", f_usn);
			}
			catch {
				// Any exception while building discards the partial object and returns null, which
				// Store passes on as null text.
				return null;
			}

			return json;
		}

		/// <summary>
		/// Gate for untyped callers: null or an instance of any other class returns false and
		/// leaves this instance untouched.
		/// </summary>
		public bool CopyFrom(System.Object value)
		{
			if (value is ReqDeleteFriend)
				return CopyFrom((ReqDeleteFriend)value);
			else
				return false;
		}
		/// <summary>
		/// Copies f_usn from value and returns true; a null source returns false with no change.
		/// </summary>
		public bool CopyFrom(ReqDeleteFriend value)
		{
			if (value == null) 
				return false;

			f_usn = value.f_usn;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Same JSON contract as ReqDeleteFriend but keyed on "usn", e.g. {"usn":1001}; a payload that
	/// carries "f_usn" instead loads nothing and leaves usn at 0.
	/// </summary>
	[Serializable]
	public class ReqGetFriendList : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqGetFriendList";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		/// <summary>
		/// The only serialized field, written and read under the key "usn".
		/// </summary>
		public int usn;
		#endregion Member Variables


		#region Constructors
		public ReqGetFriendList()
		{
			Clear();
		}
		/// <summary>
		/// Assigns usn directly; the parameterless constructor reaches the same 0 default through
		/// Clear.
		/// </summary>
		public ReqGetFriendList(int usn)
		{
			this.usn = usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// Yields 0 when value is null.
		/// </summary>
		public static int Get_usn(ReqGetFriendList value) { return (value != null ? value.usn : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqGetFriendList Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqGetFriendList newValue = new ReqGetFriendList();
			// Text that JObject.Parse rejects still produces a non-null instance here, with usn at
			// 0.
			newValue.Load(jsonText);
			return newValue;
		}
		public static ReqGetFriendList Parse(JObject json)
		{
			if (json == null) return null;

			ReqGetFriendList newValue = new ReqGetFriendList();
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			usn = default(int);
		}

		public bool Load(string jsonText)
		{
			// The literal "null" is treated like empty text and returns false before any parsing.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}

			// Reached with a null json after a parse failure, which makes the overload below warn
			// and return false.
			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			// For {"usn":3,"extra":true} the loop sets usn from the token 3 and skips "extra",
			// then returns true.
			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						case "usn": usn = JsonClassUtil.ToInteger(propValue); break;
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
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				// Property name must stay "usn" to match the case label in Load.
				json.Add("usn", usn);
			}
			catch {
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			if (value is ReqGetFriendList)
				return CopyFrom((ReqGetFriendList)value);
			else
				return false;
		}
		public bool CopyFrom(ReqGetFriendList value)
		{
			if (value == null) 
				return false;

			// Copies usn; no other state exists to transfer.
			usn = value.usn;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Carries one f_usn value with the same load, store and copy rules as ReqDeleteFriend.
	/// </summary>
	[Serializable]
	public class ReqGiveFP : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqGiveFP";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		public int f_usn;
		#endregion Member Variables


		#region Constructors
		public ReqGiveFP()
		{
			Clear();
		}
		public ReqGiveFP(int f_usn)
		{
			// No Clear call is needed here because f_usn is assigned at once.
			this.f_usn = f_usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// A null argument gives 0.
		/// </summary>
		public static int Get_f_usn(ReqGiveFP value) { return (value != null ? value.f_usn : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqGiveFP Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqGiveFP newValue = new ReqGiveFP();
			// Load's result is not checked; malformed input leaves f_usn at the 0 set by the
			// constructor.
			newValue.Load(jsonText);
			return newValue;
		}
		public static ReqGiveFP Parse(JObject json)
		{
			if (json == null) return null;

			ReqGiveFP newValue = new ReqGiveFP();
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			f_usn = default(int);
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				// Parse exceptions are logged rather than rethrown; the null json then takes the
				// false branch of Load(JObject).
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}
		/// <summary>
		/// Success means only that json was non-null; absence of "f_usn" is not reported.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						// A property named "F_usn" or "fusn" would not match and would be ignored.
						case "f_usn": f_usn = JsonClassUtil.ToInteger(propValue); break;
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
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				// Produces {"f_usn":N} for the current value N.
				json.Add("f_usn", f_usn);
			}
			catch {
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			// Any non-ReqGiveFP argument, including null, returns false.
			if (value is ReqGiveFP)
				return CopyFrom((ReqGiveFP)value);
			else
				return false;
		}
		public bool CopyFrom(ReqGiveFP value)
		{
			if (value == null) 
				return false;

			f_usn = value.f_usn;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Carries one usn value; JSON form {"usn":N}, loaded and stored like ReqGetFriendList.
	/// </summary>
	[Serializable]
	public class ReqGiveFPAll : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqGiveFPAll";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		public int usn;
		#endregion Member Variables


		#region Constructors
		public ReqGiveFPAll()
		{
			Clear();
		}
		public ReqGiveFPAll(int usn)
		{
			this.usn = usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// Null-safe read returning 0 for a missing instance.
		/// </summary>
		public static int Get_usn(ReqGiveFPAll value) { return (value != null ? value.usn : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqGiveFPAll Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqGiveFPAll newValue = new ReqGiveFPAll();
			newValue.Load(jsonText);
			return newValue;
		}
		public static ReqGiveFPAll Parse(JObject json)
		{
			if (json == null) return null;

			ReqGiveFPAll newValue = new ReqGiveFPAll();
			// The fresh instance starts cleared, so keys missing from json leave usn at 0.
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			usn = default(int);
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				// Null json is the only case that returns false from this overload.
				return false;
			}

			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						// Later keys in the walk can follow, but only "usn" assigns anything.
						case "usn": usn = JsonClassUtil.ToInteger(propValue); break;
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
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				// With usn = 12 and the default compact formatting the text is {"usn":12}.
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				json.Add("usn", usn);
			}
			catch {
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			if (value is ReqGiveFPAll)
				return CopyFrom((ReqGiveFPAll)value);
			else
				return false;
		}
		/// <summary>
		/// Returns true after copying usn; false for a null source.
		/// </summary>
		public bool CopyFrom(ReqGiveFPAll value)
		{
			if (value == null) 
				return false;

			usn = value.usn;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Carries one f_usn value; JSON form {"f_usn":N}.
	/// </summary>
	[Serializable]
	public class ReqGiveStaminaStone : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqGiveStaminaStone";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		public int f_usn;
		#endregion Member Variables


		#region Constructors
		public ReqGiveStaminaStone()
		{
			Clear();
		}
		public ReqGiveStaminaStone(int f_usn)
		{
			this.f_usn = f_usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// Returns 0 for null, so callers need no null check before reading.
		/// </summary>
		public static int Get_f_usn(ReqGiveStaminaStone value) { return (value != null ? value.f_usn : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqGiveStaminaStone Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqGiveStaminaStone newValue = new ReqGiveStaminaStone();
			newValue.Load(jsonText);
			return newValue;
		}
		public static ReqGiveStaminaStone Parse(JObject json)
		{
			if (json == null) return null;

			ReqGiveStaminaStone newValue = new ReqGiveStaminaStone();
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			f_usn = default(int);
		}

		public bool Load(string jsonText)
		{
			// Checked before JObject.Parse so empty input neither throws nor logs.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			// Only top-level properties count; {"data":{"f_usn":5}} leaves f_usn unchanged.
			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						case "f_usn": f_usn = JsonClassUtil.ToInteger(propValue); break;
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
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				json.Add("f_usn", f_usn);
			}
			catch {
				// A failure while building yields null, and Store then yields null text.
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			if (value is ReqGiveStaminaStone)
				return CopyFrom((ReqGiveStaminaStone)value);
			else
				return false;
		}
		public bool CopyFrom(ReqGiveStaminaStone value)
		{
			if (value == null) 
				return false;

			// Copies the single field; the source is not modified.
			f_usn = value.f_usn;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Carries one curMaxCnt value; JSON form {"curMaxCnt":N}.
	/// </summary>
	[Serializable]
	public class ReqIncreaseFriend : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqIncreaseFriend";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		/// <summary>
		/// The only field; its JSON key is the exact, case-sensitive text "curMaxCnt".
		/// </summary>
		public int curMaxCnt;
		#endregion Member Variables


		#region Constructors
		public ReqIncreaseFriend()
		{
			Clear();
		}
		public ReqIncreaseFriend(int curMaxCnt)
		{
			this.curMaxCnt = curMaxCnt;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// Yields 0 for a null instance, the same value a cleared instance holds.
		/// </summary>
		public static int Get_curMaxCnt(ReqIncreaseFriend value) { return (value != null ? value.curMaxCnt : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqIncreaseFriend Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqIncreaseFriend newValue = new ReqIncreaseFriend();
			newValue.Load(jsonText);
			return newValue;
		}
		public static ReqIncreaseFriend Parse(JObject json)
		{
			if (json == null) return null;

			ReqIncreaseFriend newValue = new ReqIncreaseFriend();
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			// Restores the default of 0 that the parameterless constructor relies on.
			curMaxCnt = default(int);
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						// For {"curMaxCnt":50,"x":1} curMaxCnt is set from the token 50 and "x" is
						// skipped.
						case "curMaxCnt": curMaxCnt = JsonClassUtil.ToInteger(propValue); break;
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
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				// Key spelling matches the case label in Load, so a stored value reloads into the
				// same field.
				json.Add("curMaxCnt", curMaxCnt);
			}
			catch {
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			if (value is ReqIncreaseFriend)
				return CopyFrom((ReqIncreaseFriend)value);
			else
				return false;
		}
		public bool CopyFrom(ReqIncreaseFriend value)
		{
			if (value == null) 
				return false;

			// Copies curMaxCnt and reports success.
			curMaxCnt = value.curMaxCnt;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Carries one usn value under the key "usn", with the same rules as ReqGetFriendList.
	/// </summary>
	[Serializable]
	public class ReqRecommandFriendList : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqRecommandFriendList";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		public int usn;
		#endregion Member Variables


		#region Constructors
		public ReqRecommandFriendList()
		{
			Clear();
		}
		public ReqRecommandFriendList(int usn)
		{
			this.usn = usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		public static int Get_usn(ReqRecommandFriendList value) { return (value != null ? value.usn : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqRecommandFriendList Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqRecommandFriendList newValue = new ReqRecommandFriendList();
			newValue.Load(jsonText);
			// Non-null for any text other than null, empty or "null", whether or not it parsed.
			return newValue;
		}
		public static ReqRecommandFriendList Parse(JObject json)
		{
			if (json == null) return null;

			ReqRecommandFriendList newValue = new ReqRecommandFriendList();
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			usn = default(int);
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}

			// After a caught parse error json is null here, so this returns false with two
			// warnings logged.
			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						case "usn": usn = JsonClassUtil.ToInteger(propValue); break;
					}
				}
			}

			// Also reached for an empty object {}, leaving usn as it was before the call.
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
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				// Produces {"usn":N}; no other keys are written.
				json.Add("usn", usn);
			}
			catch {
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			// A null argument fails the type test and returns false.
			if (value is ReqRecommandFriendList)
				return CopyFrom((ReqRecommandFriendList)value);
			else
				return false;
		}
		public bool CopyFrom(ReqRecommandFriendList value)
		{
			if (value == null) 
				return false;

			usn = value.usn;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Carries one f_usn value; JSON form {"f_usn":N}.
	/// </summary>
	[Serializable]
	public class ReqRequestAcceptFriend : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqRequestAcceptFriend";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		public int f_usn;
		#endregion Member Variables


		#region Constructors
		public ReqRequestAcceptFriend()
		{
			Clear();
		}
		public ReqRequestAcceptFriend(int f_usn)
		{
			this.f_usn = f_usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// Null-tolerant read giving 0.
		/// </summary>
		public static int Get_f_usn(ReqRequestAcceptFriend value) { return (value != null ? value.f_usn : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqRequestAcceptFriend Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqRequestAcceptFriend newValue = new ReqRequestAcceptFriend();
			newValue.Load(jsonText);
			return newValue;
		}
		public static ReqRequestAcceptFriend Parse(JObject json)
		{
			if (json == null) return null;

			ReqRequestAcceptFriend newValue = new ReqRequestAcceptFriend();
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			// Load does not call this, so resetting before reuse is up to the caller.
			f_usn = default(int);
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						// Assignment happens only when the property name is exactly "f_usn".
						case "f_usn": f_usn = JsonClassUtil.ToInteger(propValue); break;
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
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				// Stores the current f_usn, so Store on a cleared instance gives {"f_usn":0}.
				json.Add("f_usn", f_usn);
			}
			catch {
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			if (value is ReqRequestAcceptFriend)
				return CopyFrom((ReqRequestAcceptFriend)value);
			else
				return false;
		}
		public bool CopyFrom(ReqRequestAcceptFriend value)
		{
			if (value == null) 
				return false;

			// Overwrites f_usn with the source's value.
			f_usn = value.f_usn;

			return true;
		}
		#endregion Public Functions
	}
}
namespace Msg.Friend 
{
	/// <summary>
	/// Carries one f_usn value; JSON form {"f_usn":N}, handled like ReqDeleteFriend.
	/// </summary>
	[Serializable]
	public class ReqRequestCancelFriend : NullCheck, IJsonClass
	{
		#region Constant / Static Variables
		public const string 	ClassName = "ReqRequestCancelFriend";

		private static Dictionary<string, int>	st_Members;
		#endregion Constant / Static Variables


		#region Member Variables
		public int f_usn;
		#endregion Member Variables


		#region Constructors
		public ReqRequestCancelFriend()
		{
			Clear();
		}
		public ReqRequestCancelFriend(int f_usn)
		{
			this.f_usn = f_usn;
		}
		#endregion Constructors

		#region Base Overrides
		public string GetClassName() { return ClassName; }
		#endregion Base Overrides

		#region Static Functions
		/// <summary>
		/// Returns 0 when value is null.
		/// </summary>
		public static int Get_f_usn(ReqRequestCancelFriend value) { return (value != null ? value.f_usn : 0); }
		#endregion Static Functions


		#region Public Functions
		public static ReqRequestCancelFriend Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqRequestCancelFriend newValue = new ReqRequestCancelFriend();
			newValue.Load(jsonText);
			// Returns the instance regardless of whether Load succeeded.
			return newValue;
		}
		public static ReqRequestCancelFriend Parse(JObject json)
		{
			if (json == null) return null;

			ReqRequestCancelFriend newValue = new ReqRequestCancelFriend();
			newValue.Load(json);
			return newValue;
		}

		public void Clear()
		{
			f_usn = default(int);
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning(string.Format("{0}.Load : Cannot load JObject(null)!", ClassName));
				return false;
			}

			// Each top-level property is visited once, in the order it appears in the text.
			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = (token as JProperty);

					string propName = jProp.Name;
					JToken propValue = jProp.Value;

					switch (propName)
					{
						case "f_usn": f_usn = JsonClassUtil.ToInteger(propValue); break;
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
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try {
				json = new JObject();

				json.Add("f_usn", f_usn);
			}
			catch {
				// A building failure returns null instead of a partial object.
				return null;
			}

			return json;
		}

		public bool CopyFrom(System.Object value)
		{
			if (value is ReqRequestCancelFriend)
				return CopyFrom((ReqRequestCancelFriend)value);
			else
				return false;
		}
		public bool CopyFrom(ReqRequestCancelFriend value)
		{
			// A null source leaves f_usn as it is and returns false.
			if (value == null) 
				return false;

			f_usn = value.f_usn;

			return true;
		}
		#endregion Public Functions
	}
}
