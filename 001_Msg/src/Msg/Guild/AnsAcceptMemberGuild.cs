/*
 * Holds a reply made of a result code, a message, a nested Data.GuildUser and an is_news_notify
 * string, and converts it between JSON text, a Newtonsoft JObject and fields. Parse(string) runs
 * Load(string), which turns the text into a JObject and hands it to Load(JObject); that method
 * assigns fields by property name and delegates guData to GuildUser.Parse. Store runs the reverse
 * path through ToJObject. Unparsable text still produces an instance, with msgCode and msgStr set
 * to an error instead of server values.
 */
namespace Msg.Guild
{
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using System;
using System.Diagnostics;

using Data;


[Serializable]
public class AnsAcceptMemberGuild : NullCheck, IJsonClass {
	#region ----( properties )

	public const string ClassName = "AnsAcceptMemberGuild";

	
	public int		msgCode;
	public string	msgStr;
	public Data.GuildUser	guData;							// 추가된 행위에 대한 길드계정 정보

	public string	is_news_notify;						// 알림내역 남길지 여부 ('Y':남김/'N':남기지 않음)

	#endregion // eof properties


	#region ----( constructor )
	
	public AnsAcceptMemberGuild()
	{
		// Clear sets numbers to 0 and references to null, which are also what fields keep when
		// their key is absent from the JSON.
		Clear();
	}

	public AnsAcceptMemberGuild(
		int		msgCode,
		string	msgStr,
		Data.GuildUser	guData,
		string	is_news_notify)
	{
		this.msgCode		= msgCode;
		this.msgStr		= msgStr;
		// Keeps the caller's GuildUser reference; no copy is made.
		this.guData		= guData;
		this.is_news_notify		= is_news_notify;
	}

	public string GetClassName() { return ClassName; }
	#endregion // eof constructor


	#region ----( member field function )

	/// <summary>
	/// These static getters return 0 or null for a null reply instead of throwing.
	/// </summary>
	public static int Get_msgCode(AnsAcceptMemberGuild value)
	{
		return		value != null ? value.msgCode : 0;
	}

	public static string Get_msgStr(AnsAcceptMemberGuild value)
	{
		return		value != null ? value.msgStr : null;
	}

	public static Data.GuildUser Get_guData(AnsAcceptMemberGuild value)
	{
		return		value != null ? value.guData : null;
	}

	public static string Get_is_news_notify(AnsAcceptMemberGuild value)
	{
		return		value != null ? value.is_news_notify : null;
	}

	#endregion


	#region ----( member static function )
	
	/// <summary>
	/// Returns null only for null, empty or literal null text; the Load result is ignored, so bad
	/// JSON still returns an instance.
	/// </summary>
	public static AnsAcceptMemberGuild Parse(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return null;

		var value = new AnsAcceptMemberGuild();
		value.Load(jsonText);
		return value;
	}

	public static AnsAcceptMemberGuild Parse(JObject json) {
		if (json == null)
			return null;

		var value = new AnsAcceptMemberGuild();
		value.Load(json);
		return value;
	}

	public void Clear() {
		msgCode			= 0;
		msgStr			= null;
		guData			= null;
		is_news_notify			= null;
	}

	#region ----( JsonClass Member Functions )
	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;
			
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch(Exception ex) {
			// On a parse failure the reply records a fixed negative code and a message formatted
			// from it; json stays null, so Load(JObject) then logs and returns false while those
			// two fields remain.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			UnityEngine.Debug.LogWarning("AnsAcceptMemberGuild.Load : Cannot load JObject(null)!");
			return false;
		}
		
        // Visits the direct properties in order; unknown names are skipped, and fields not present
        // keep their current values, since Load does not call Clear.
        for (JToken child = json.First; child != null; child = child.Next) {
            if (child is JProperty) {
                JProperty property = (child as JProperty);
                string		name	 = property.Name;
                JToken		token	 = property.Value;
				switch(name) {
				case "msgCode":		msgCode		= JsonClassUtil.ToInteger(token);		break;
				case "msgStr":		msgStr		= JsonClassUtil.ToString(token);		break;
				// A value that is not a JSON object, such as JSON null, reaches GuildUser.Parse as
				// a null JObject.
				case "guData":		guData		= Data.GuildUser.Parse(token as JObject);		break;
				case "is_news_notify":		is_news_notify		= JsonClassUtil.ToString(token);		break;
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
	/// guData is written as a nested object, or as a JSON null when unset. Any exception during
	/// construction makes the method return null.
	/// </summary>
	public JObject ToJObject() {
		JObject		json = null;
		try {
			json = new JObject(
				new JProperty("msgCode", msgCode)
				,new JProperty("msgStr", msgStr)
				,new JProperty("guData", guData != null ? guData.ToJObject() : null)
				,new JProperty("is_news_notify", is_news_notify)
			);
		} catch {
			return null;
		}

		return		json;
	}


	public bool CopyFrom(object value) {
		if (value is AnsAcceptMemberGuild) {
			return CopyFrom((AnsAcceptMemberGuild)value);
		}
		return false;
	}

	public bool CopyFrom(AnsAcceptMemberGuild value) {
		if (value == null)
			return false;

 		msgCode = value.msgCode;
 		msgStr = value.msgStr;
		// If the current guData is non-null and an IJsonClass, the source's data is copied into
		// that existing object; otherwise, including when guData is null, this reply takes the
		// source's GuildUser reference.
		if (guData is IJsonClass) {
			if (guData == null)
				guData = new Data.GuildUser();
			((IJsonClass)guData).CopyFrom(value.guData);
		}
		else {
 			guData = value.guData;
		}
 		is_news_notify = value.is_news_notify;

		return true;
	}
	#endregion // eof JsonClass Member Functions
	#endregion // eof member static functions
}


} // end of namespace
