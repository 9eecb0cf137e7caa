/*
 * Holds a device and account profile as seventeen string fields and converts it to and from JSON.
 * Parse creates a cleared instance and passes the text or JObject to Load, which assigns each
 * recognised key through JsonClassUtil.ToString. ToJObject and Store write every field back under
 * the same key names. The static Get_ helpers return a field, or null when the instance itself is
 * null, and CopyFrom replaces all fields from another instance.
 */
namespace Data
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Converters;


	/// <summary>
	/// Implements IJsonClass only and has no GetPK1, so, unlike the other record classes here, it
	/// exposes no field as a key.
	/// </summary>
	[System.SerializableAttribute]
	public class UserDevice : NullCheck, IJsonClass
	{
		public const string ClassName = "UserDevice";


		/// <summary> (vid) </summary>
		public string vid;//vid
		/// <summary> (uid) </summary>
		public string uid;//uid
		/// <summary> (nickName) </summary>
		public string nickName;//nickName
		/// <summary> (profileImageURL) </summary>
		public string profileImageURL;//profileImageURL
		/// <summary> (alias) </summary>
		public string alias;//alias
		/// <summary> (country) </summary>
		public string country;//country
		/// <summary> (birthday) </summary>
		public string birthday;//birthday
		/// <summary> (gender) </summary>
		public string gender;//gender
		/// <summary> (comment) </summary>
		public string comment;//comment
		/// <summary> (email) </summary>
		public string email;//email
		/// <summary> (facebookId) </summary>
		public string facebookId;//facebookId
		/// <summary> (newMessageCount) </summary>
		public string newMessageCount;//newMessageCount
		/// <summary> (newFriendCount) </summary>
		public string newFriendCount;//newFriendCount
		/// <summary> (newRequestCount) </summary>
		public string newRequestCount;//newRequestCount
		/// <summary> (sessionToken) </summary>
		public string sessionToken;//sessionToken
		/// <summary> (did) </summary>
		public string did;//did
		/// <summary> (loginType) </summary>
		public string loginType;//loginType


		private static Dictionary<string, int> __ModelPropertyMap;

		public UserDevice()
		{
			// Clear sets every field to null, so a fresh instance holds no strings until Load or
			// the full constructor fills them.
			Clear();
		}

		/// <summary>
		/// Assigns the arguments in declaration order. All seventeen parameters are strings, so two
		/// swapped arguments still compile and land in the wrong fields.
		/// </summary>
		public UserDevice
		(
			string vid,
			string uid,
			string nickName,
			string profileImageURL,
			string alias,
			string country,
			string birthday,
			string gender,
			string comment,
			string email,
			string facebookId,
			string newMessageCount,
			string newFriendCount,
			string newRequestCount,
			string sessionToken,
			string did,
			string loginType
		)
		{
			this.vid = vid;
			this.uid = uid;
			this.nickName = nickName;
			this.profileImageURL = profileImageURL;
			this.alias = alias;
			this.country = country;
			this.birthday = birthday;
			this.gender = gender;
			this.comment = comment;
			this.email = email;
			this.facebookId = facebookId;
			this.newMessageCount = newMessageCount;
			this.newFriendCount = newFriendCount;
			this.newRequestCount = newRequestCount;
			this.sessionToken = sessionToken;
			this.did = did;
			this.loginType = loginType;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static string Get_vid(UserDevice value)
		{
			// Returns null both for a null instance and for a null field, so a null result does
			// not tell the two apart.
			return value != null ? value.vid : null;
		}

		public static string Get_uid(UserDevice value)
		{
			return value != null ? value.uid : null;
		}

		public static string Get_nickName(UserDevice value)
		{
			return value != null ? value.nickName : null;
		}

		public static string Get_profileImageURL(UserDevice value)
		{
			return value != null ? value.profileImageURL : null;
		}

		public static string Get_alias(UserDevice value)
		{
			return value != null ? value.alias : null;
		}

		public static string Get_country(UserDevice value)
		{
			return value != null ? value.country : null;
		}

		public static string Get_birthday(UserDevice value)
		{
			return value != null ? value.birthday : null;
		}

		public static string Get_gender(UserDevice value)
		{
			return value != null ? value.gender : null;
		}

		public static string Get_comment(UserDevice value)
		{
			return value != null ? value.comment : null;
		}

		public static string Get_email(UserDevice value)
		{
			return value != null ? value.email : null;
		}

		public static string Get_facebookId(UserDevice value)
		{
			return value != null ? value.facebookId : null;
		}

		public static string Get_newMessageCount(UserDevice value)
		{
			// The count fields are kept as strings, and this helper returns them unparsed, so
			// callers must convert them to numbers themselves.
			return value != null ? value.newMessageCount : null;
		}

		public static string Get_newFriendCount(UserDevice value)
		{
			return value != null ? value.newFriendCount : null;
		}

		public static string Get_newRequestCount(UserDevice value)
		{
			return value != null ? value.newRequestCount : null;
		}

		public static string Get_sessionToken(UserDevice value)
		{
			return value != null ? value.sessionToken : null;
		}

		public static string Get_did(UserDevice value)
		{
			return value != null ? value.did : null;
		}

		public static string Get_loginType(UserDevice value)
		{
			return value != null ? value.loginType : null;
		}

		public static UserDevice Parse(string jsonText)
		{
			// Empty text or the literal null returns null. Other text yields an instance even when
			// Load fails, in which case all of its fields are still null.
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return null;

			UserDevice value = new UserDevice();
			value.Load(jsonText);
			return value;
		}

		public static UserDevice Parse(JObject json)
		{
			if (json == null) return null;

			UserDevice value = new UserDevice();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			vid = null;
			uid = null;
			nickName = null;
			profileImageURL = null;
			alias = null;
			country = null;
			birthday = null;
			gender = null;
			comment = null;
			email = null;
			facebookId = null;
			newMessageCount = null;
			newFriendCount = null;
			newRequestCount = null;
			sessionToken = null;
			did = null;
			loginType = null;
		}


		public bool Load(string jsonText)
		{
			// Returns false for empty or "null" text and leaves the fields as they are.
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return false;

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception exception)
			{
				// Malformed text is logged as a warning instead of throwing. The json left null
				// then makes Load(JObject) log again and return false.
				Debug.LogWarning(exception.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("UserDevice.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only keys present in the object are assigned. The others keep their values, because
			// Load does not call Clear first, and keys outside the switch are skipped.
			foreach (JToken token in json.Children())
			{
				JProperty property = token as JProperty;
				if (property == null) continue;
				string key = property.Name;
				JToken value = property.Value;

				switch (key)
				{
				case "vid": vid = JsonClassUtil.ToString(value); break;
				case "uid": uid = JsonClassUtil.ToString(value); break;
				case "nickName": nickName = JsonClassUtil.ToString(value); break;
				case "profileImageURL": profileImageURL = JsonClassUtil.ToString(value); break;
				case "alias": alias = JsonClassUtil.ToString(value); break;
				case "country": country = JsonClassUtil.ToString(value); break;
				case "birthday": birthday = JsonClassUtil.ToString(value); break;
				case "gender": gender = JsonClassUtil.ToString(value); break;
				case "comment": comment = JsonClassUtil.ToString(value); break;
				case "email": email = JsonClassUtil.ToString(value); break;
				case "facebookId": facebookId = JsonClassUtil.ToString(value); break;
				// The three count keys go through the same string conversion as the text fields,
				// not through an integer conversion.
				case "newMessageCount": newMessageCount = JsonClassUtil.ToString(value); break;
				case "newFriendCount": newFriendCount = JsonClassUtil.ToString(value); break;
				case "newRequestCount": newRequestCount = JsonClassUtil.ToString(value); break;
				case "sessionToken": sessionToken = JsonClassUtil.ToString(value); break;
				case "did": did = JsonClassUtil.ToString(value); break;
				case "loginType": loginType = JsonClassUtil.ToString(value); break;
				}
			}
			return true;
		}

		public string Store()
		{
			// Formatting.None gives the compact single-line text.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string text = null;
			var json = ToJObject();
			if (json != null)
			{
				text = json.ToString(formatting);
			}
			return text;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				// The keys match the ones Load reads, so Load recognises every key that Store
				// writes.
				json.Add("vid", vid);
				json.Add("uid", uid);
				json.Add("nickName", nickName);
				json.Add("profileImageURL", profileImageURL);
				json.Add("alias", alias);
				json.Add("country", country);
				json.Add("birthday", birthday);
				json.Add("gender", gender);
				json.Add("comment", comment);
				json.Add("email", email);
				json.Add("facebookId", facebookId);
				json.Add("newMessageCount", newMessageCount);
				json.Add("newFriendCount", newFriendCount);
				json.Add("newRequestCount", newRequestCount);
				// Every field is written, so the stored text carries sessionToken and email along
				// with the rest.
				json.Add("sessionToken", sessionToken);
				json.Add("did", did);
				json.Add("loginType", loginType);
			}
			catch
			{
				// An exception while building drops the partial object, and Store then returns
				// null rather than partial text.
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is UserDevice)
			{
				// An argument that is not a UserDevice, including null, returns false without
				// changing any field.
				return CopyFrom((UserDevice)value);
			}
			return false;
		}

		public bool CopyFrom(UserDevice value)
		{
			if (value == null) return false;

			// String references are copied, so afterwards both instances share the same string
			// values.
			this.vid = value.vid;
			this.uid = value.uid;
			this.nickName = value.nickName;
			this.profileImageURL = value.profileImageURL;
			this.alias = value.alias;
			this.country = value.country;
			this.birthday = value.birthday;
			this.gender = value.gender;
			this.comment = value.comment;
			this.email = value.email;
			this.facebookId = value.facebookId;
			this.newMessageCount = value.newMessageCount;
			this.newFriendCount = value.newFriendCount;
			this.newRequestCount = value.newRequestCount;
			this.sessionToken = value.sessionToken;
			this.did = value.did;
			this.loginType = value.loginType;
			return true;
		}
	}
}
