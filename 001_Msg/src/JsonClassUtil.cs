/*
 * Reads and writes named fields of a Newtonsoft JObject, using the string constants below as keys.
 * Plain getters return null when a key is absent, and the OrDefault getters substitute an empty
 * string, JObject or JArray; the NameFor* OrDefault getters fall back to Name. The other helpers
 * look up string members of a JArray, turn tokens into numbers or booleans with 0 or false as the
 * fallback, and format scripts through a lookup delegate the caller installs.
 */
using System.Linq;
using Newtonsoft.Json.Linq;

public static class JsonClassUtil {
	#region json keywords
	public const string Namespace        = "Namespace";
	public const string Name             = "Name";
	public const string NameForCS        = "NameForCS";
	public const string NameForPHP       = "NameForPHP";
	public const string NameForSQL       = "NameForSQL";
	public const string DBName           = "DBName";
	public const string UseMap           = "UseMap";
	public const string Variables        = "Variables";
	public const string PrimaryKeys      = "PrimaryKeys";
	public const string AutoIncrement    = "AutoIncrements";
	/// <summary>
	/// The key stored here is the plural "AutoIncrements", even though the accessors below read and
	/// write it as a single string.
	/// </summary>
	public const string Deprecated		 = "Deprecated";
	public const string SecureType		 = "SecureType";
	#endregion

	#region classname
	public static string GetNamespace(JObject jObject) {
		return jObject.Value<string>(Namespace);
	}

	public static void SetNamespace(JObject jObject, string value) {
		jObject[Namespace] = value;
	}

	/// <summary>
	/// The empty object returned by an OrDefault getter is not attached to jObject. Changes made to
	/// it are lost unless they are written back with the matching setter.
	/// </summary>
	public static string GetNamespaceOrDefault(JObject jObject) {
		return jObject.Value<string>(Namespace) ?? string.Empty;
	}

	public static string GetName(JObject jObject) {
		return jObject.Value<string>(Name);
	}

	public static void SetName(JObject jObject, string value) {
		jObject[Name] = value;
	}

	public static string GetNameOrDefault(JObject jObject) {
		return jObject.Value<string>(Name) ?? string.Empty;
	}

	public static string GetNameForCS(JObject jObject) {
		return jObject.Value<string>(NameForCS);
	}

	public static void SetNameForCS(JObject jObject, string value) {
		jObject[NameForCS] = value;
	}

	public static string GetNameForCsOrDefault(JObject jObject) {
		// An explicit NameForCS wins, then Name, then empty. If only Name is "User", the result is
		// "User".
		return GetNameForCS(jObject) ?? GetNameOrDefault(jObject);
	}

	public static string GetNameForPHP(JObject jObject) {
		return jObject.Value<string>(NameForPHP);
	}

	public static void SetNameForPHP(JObject jObject, string value) {
		jObject[NameForPHP] = value;
	}

	public static string GetNameForPhpOrDefault(JObject jObject) {
		return GetNameForPHP(jObject) ?? GetNameOrDefault(jObject);
	}

	public static string GetNameForSQL(JObject jObject) {
		return jObject.Value<string>(NameForSQL);
	}

	public static void SetNameForSQL(JObject jObject, string value) {
		jObject[NameForSQL] = value;
	}

	public static string GetNameForSqlOrDefault(JObject jObject) {
		return GetNameForSQL(jObject) ?? GetNameOrDefault(jObject);
	}
	#endregion

	#region DBName
	public static string GetDBName(JObject jObject) {
		return jObject.Value<string>(DBName);
	}

	public static void SetDBName(JObject jObject, string value) {
		jObject[DBName] = value;
	}
	#endregion

	#region Use Map
	public static bool GetUseMap(JObject jObject) {
		bool? b = jObject.Value<bool?>(UseMap);
		// A missing or null UseMap reads as false.
		return b.HasValue ? b.Value : false;
	}

    public static void SetUseMap(JObject jObject, bool value) {
        jObject[UseMap] = value;
    }
	#endregion

	#region Variables
	public static JObject GetVariables(JObject jObject) {
		return jObject.Value<JObject>(Variables);
	}

	public static JObject GetVariablesOrDefault(JObject jObject) {
		return jObject.Value<JObject>(Variables) ?? new JObject();
	}

	public static void SetVariables(JObject jObject, JObject value) {
		jObject[Variables] = value;
	}

	/// <summary>
	/// Walks the Variables properties in stored order and returns the value at index. An index past
	/// the end yields a default pair, so the result is null. Variables must exist, because
	/// ElementAtOrDefault rejects a null source.
	/// </summary>
	public static JToken GetVariableTypeAt(JObject jObject, int index) {
		JObject ret = GetVariables(jObject);
		return ret.ElementAtOrDefault<System.Collections.Generic.KeyValuePair<string, JToken>>(index).Value;
	}

	/// <summary>
	/// Returns the property name at index, wrapped as a token, rather than its value.
	/// </summary>
	public static JToken GetVariableAt(JObject jObject, int index) {
		JObject ret = GetVariables(jObject);
		return ret.ElementAtOrDefault<System.Collections.Generic.KeyValuePair<string, JToken>>(index).Key;
	}

	public static JToken GetVariable(JObject jObject, string key) {
		JObject ret = GetVariables(jObject);
		return ret[key];
	}

	public static void SetVariable(JObject jObject, string key, JToken value) {
		JObject ret = GetVariables(jObject);

		// Creates Variables on first use. It is then read back so that ret is the instance
		// actually stored in jObject.
		if(ret == null) {
			SetVariables(jObject, new JObject());
			ret = GetVariables(jObject);
		}

		ret[key] = value;
	}
	#endregion

	#region Primary Keys
	public static JArray GetPrimaryKeys(JObject jObject) {
		return jObject.Value<JArray>(PrimaryKeys);
	}

	public static JArray GetPrimaryKeysOrDefault(JObject jObject) {
		return jObject.Value<JArray>(PrimaryKeys) ?? new JArray();
	}

	public static void SetPrimaryKeys(JObject jObject, JArray value) {
		jObject[PrimaryKeys] = value;
	}
	#endregion

	#region Auto Increment

	public static string GetAutoIncrement(JObject jObject) {
		return jObject.Value<string>(AutoIncrement);
	}

	public static string GetAutoIncrementOrDefault(JObject jObject) {
		return jObject.Value<string>(AutoIncrement) ?? string.Empty;
	}

	public static void SetAutoIncrement(JObject jObject, string value) {
		jObject[AutoIncrement] = value;
	}
	#endregion

	#region Deprecated Keys
	public static JArray GetDeprecated(JObject jObject) {
		return jObject.Value<JArray>(Deprecated);
	}

	public static JArray GetDeprecatedOrDefault(JObject jObject) {
		return jObject.Value<JArray>(Deprecated) ?? new JArray();
	}

	public static void SetDeprecated(JObject jObject, JArray value) {
		jObject[Deprecated] = value;
	}
	#endregion

	#region SecureType Keys
	public static JArray GetSecureType(JObject jObject) {
		return jObject.Value<JArray>(SecureType);
	}

	public static JArray GetSecureTypeOrDefault(JObject jObject) {
		return jObject.Value<JArray>(SecureType) ?? new JArray();
	}

	public static void SetSecureType(JObject jObject, JArray value) {
		jObject[SecureType] = value;
	}
	#endregion

	#region Utility
	public static bool IsInArray(JArray jArray, string value) {
		// A null array counts as not found.
		return jArray?.Any(token => (string)token == value) ?? false;
	}

	public static void RemoveFromArray(JArray jArray, string value) {
		if(jArray == null) {
			return;
		}
        
		JToken removeToken = null;
		foreach(JToken token in jArray) {

			// Non-string tokens are skipped, so a numeric 5 never matches "5".
			if(token.Type != JTokenType.String) {
                continue;
			}
            
			if((string)token == value) {
				removeToken = token;
				// Only the first match is removed, so duplicates further on stay in the array.
				break;
			}
		}

		jArray.Remove(removeToken);
	}
	#endregion

	#region Static Token Convert Methods
	/// <summary>
	/// Parses the token's text. Any failure yields 0, the value TryParse leaves on failure. For
	/// example, "12.5" gives 0, and "3000000000" also gives 0 because it overflows int.
	/// </summary>
	public static int ToInteger(this JToken token) {
		if(token == null) {
			return 0;
		}

		string parseString = token.ToString();

		int result;
		int.TryParse(parseString, out result);
		return result;
	}

	/// <summary>
	/// As ToInteger, for values past the 32-bit range.
	/// </summary>
	public static long ToLong(this JToken token) {
		if(token == null) {
			return 0;
		}

		string parseString = token.ToString();

		long result;
		long.TryParse(parseString, out result);
		return result;
	}

	/// <summary>
	/// Parses exactly like ToInteger, so the value must fit in 32 bits.
	/// </summary>
	public static int ToTimestamp(this JToken token) {
		if(token == null) {
			return 0;
		}

		string parseString = token.ToString();

		int result;
		int.TryParse(parseString, out result);
		return result;
	}

	/// <summary>
	/// Unlike the integer converters, this one is not an extension method. float.TryParse follows
	/// the current culture's number format.
	/// </summary>
	public static float ToFloat(JToken token) {
		if(token == null) {
			return 0.0f;
		}

		string parseString = token.ToString();

		float result;
		float.TryParse(parseString, out result);
		return result;
	}

	/// <summary>
	/// A null token stays null instead of becoming an empty string.
	/// </summary>
	public static string ToString(JToken token) {
		if(token == null) {
			return null;
		}

		return token.ToString();
	}

	public static bool ToBoolean(JToken token) {
		if(token == null) {
			return false;
		}

		bool result;
		string parseString = token.ToString();
		// A one-character value is true for "Y" or any nonzero digit, so "1" and "7" are true,
		// while "N" and "0" are false.
		if(parseString.Length == 1) {
			if(parseString == "Y") {
				result = true;
			} else {
				int oldBool;
				if(int.TryParse(parseString, out oldBool) && oldBool != 0) {
					result = true;
				} else {
					result = false;
				}
			}
		} else {
			// A longer value must spell true or false, in any case. A JSON boolean's text "True"
			// passes, but "10" or "yes" fails and gives false, even though "1" is true.
			bool.TryParse(parseString, out result);
		}

		return result;
	}

	/// <summary>
	/// The enum is read as its underlying integer, with 0 as the fallback, and the caller casts it.
	/// </summary>
	public static int ToEnum(JToken token) {
		if(token == null) {
			return 0;
		}

		string parseString = token.ToString();
		int result;
		int.TryParse(parseString, out result);
		return result;
	}
	#endregion

	#region Script
	/// <summary>
	/// Maps a script key to a composite format string. Until it is assigned, FormatScript returns
	/// keys unchanged.
	/// </summary>
	public static System.Func<string, string> GetScript = null;

	public static string FormatScript(string key, params object[] param) {
		if(GetScript == null) {
			// With no lookup installed, the arguments in param are ignored.
			return key;
		}

		string script = GetScript(key);
		// string.Format throws FormatException if the script refers to more arguments than param
		// supplies.
		return string.Format(script, param);
	}
	#endregion
}
