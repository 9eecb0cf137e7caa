/*
 * Holds a reply carrying a result code, a message and two integer serial numbers, guildSN and
 * guildUserSN, and converts it between JSON text, a Newtonsoft JObject and fields. Parse calls
 * Load, which parses text and assigns properties by name; Store writes the same four keys through
 * ToJObject. Unparsable text still yields an instance with an error in msgCode and msgStr.
 */
namespace Msg.Guild
{
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using System;
using System.Diagnostics;

using Data;


[Serializable]
public class AnsAppointMasterGuild : NullCheck, IJsonClass {
	#region ----( properties )

	public const string ClassName = "AnsAppointMasterGuild";

	
	public int		msgCode;						// 결과 코드
	public string	msgStr;							// 결과 메시지
	public int		guildSN;						// 기존 국가의 SN
	public int		guildUserSN;						// 기존 국가 유저의 SN
	#endregion // eof properties


	#region ----( constructor )
	
	public AnsAppointMasterGuild()
	{
		// Fields start at 0 or null and keep those values for keys the JSON omits.
		Clear();
	}

	public AnsAppointMasterGuild(
		int		msgCode,
		string	msgStr,
		int		guildSN,
		int		guildUserSN)
	{
		this.msgCode		= msgCode;
		this.msgStr		= msgStr;
		this.guildSN		= guildSN;
		this.guildUserSN		= guildUserSN;
	}

	public string GetClassName() { return ClassName; }
	#endregion // eof constructor


	#region ----( member field function )

	/// <summary>
	/// Static getters return 0 or null when the reply itself is null.
	/// </summary>
	public static int Get_msgCode(AnsAppointMasterGuild value)
	{
		return		value != null ? value.msgCode : 0;
	}

	public static string Get_msgStr(AnsAppointMasterGuild value)
	{
		return		value != null ? value.msgStr : null;
	}

	public static int Get_guildSN(AnsAppointMasterGuild value)
	{
		return		value != null ? value.guildSN : 0;
	}

	public static int Get_guildUserSN(AnsAppointMasterGuild value)
	{
		return		value != null ? value.guildUserSN : 0;
	}

	#endregion


	#region ----( member static function )
	
	/// <summary>
	/// Null, empty or literal null text gives null; any other text gives an instance, even if Load
	/// fails.
	/// </summary>
	public static AnsAppointMasterGuild Parse(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return null;

		var value = new AnsAppointMasterGuild();
		value.Load(jsonText);
		return value;
	}

	public static AnsAppointMasterGuild Parse(JObject json) {
		if (json == null)
			return null;

		var value = new AnsAppointMasterGuild();
		value.Load(json);
		return value;
	}

	public void Clear() {
		msgCode			= 0;
		msgStr			= null;
		guildSN			= 0;
		guildUserSN			= 0;
	}

	#region ----( JsonClass Member Functions )
	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;
			
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch(Exception ex) {
			// Parse failure: a fixed negative code and a message formatted from it are stored
			// before the null json makes Load(JObject) log and return false.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			UnityEngine.Debug.LogWarning("AnsAppointMasterGuild.Load : Cannot load JObject(null)!");
			return false;
		}
		
        // Example: {"guildSN":5,"guildUserSN":17,"extra":1} sets the two serial numbers and skips
        // extra; msgCode and msgStr keep their current values.
        for (JToken child = json.First; child != null; child = child.Next) {
            if (child is JProperty) {
                JProperty property = (child as JProperty);
                string		name	 = property.Name;
                JToken		token	 = property.Value;
				switch(name) {
				case "msgCode":		msgCode		= JsonClassUtil.ToInteger(token);		break;
				case "msgStr":		msgStr		= JsonClassUtil.ToString(token);		break;
				case "guildSN":		guildSN		= JsonClassUtil.ToInteger(token);		break;
				case "guildUserSN":		guildUserSN		= JsonClassUtil.ToInteger(token);		break;
				}
			}
		}
		return true;
	}

	public string Store() {
		return Store(Formatting.None);
	}

	public string Store(Formatting formatting) {
		string		retStr	= null;
		JObject		json	= ToJObject();
		if (json != null) {
			retStr = json.ToString(formatting);
		}
		return		retStr;
	}

	/// <summary>
	/// An exception while building returns null, which Store passes on as a null string.
	/// </summary>
	public JObject ToJObject() {
		JObject		json = null;
		try {
			json = new JObject(
				new JProperty("msgCode", msgCode)
				,new JProperty("msgStr", msgStr)
				,new JProperty("guildSN", guildSN)
				,new JProperty("guildUserSN", guildUserSN)
			);
		} catch {
			return null;
		}

		return		json;
	}


	/// <summary>
	/// Only another AnsAppointMasterGuild is copied; other objects and null return false.
	/// </summary>
	public bool CopyFrom(object value) {
		if (value is AnsAppointMasterGuild) {
			return CopyFrom((AnsAppointMasterGuild)value);
		}
		return false;
	}

	/// <summary>
	/// Copies the four fields by value into this instance; the source is not changed.
	/// </summary>
	public bool CopyFrom(AnsAppointMasterGuild value) {
		if (value == null)
			return false;

 		msgCode = value.msgCode;
 		msgStr = value.msgStr;
 		guildSN = value.guildSN;
 		guildUserSN = value.guildUserSN;

		return true;
	}
	#endregion // eof JsonClass Member Functions
	#endregion // eof member static functions
}


} // end of namespace
