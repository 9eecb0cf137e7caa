/*
 * Holds a reply with a result code, a message and four integers for cash and gticket amounts,
 * converting it between JSON text, a Newtonsoft JObject and fields. Parse goes through
 * Load(string) to Load(JObject), which fills fields by property name, and Store goes back through
 * ToJObject. Each numeric field is carried as received; nothing here computes one from another.
 * Unparsable text still returns an instance with an error in msgCode and msgStr.
 */
namespace Msg.Guild
{
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using System;
using System.Diagnostics;

using Data;


[Serializable]
public class AnsBuyGTicket : NullCheck, IJsonClass {
	#region ----( properties )

	public const string ClassName = "AnsBuyGTicket";

	
	public int		msgCode;						// 응답 코드
	public string	msgStr;							// 응답 메시지
	public int		d_cash;							// 차감된 캐시
	public int		c_cash;							// 변경된 캐시
	public int		d_gticket;						// 수정된 개수
	public int		c_gticket;						// 변경된 개수
	#endregion // eof properties


	#region ----( constructor )
	
	public AnsBuyGTicket()
	{
		// Starts all six fields at 0 or null, values that stay for any key the JSON lacks.
		Clear();
	}

	public AnsBuyGTicket(
		int		msgCode,
		string	msgStr,
		int		d_cash,
		int		c_cash,
		int		d_gticket,
		int		c_gticket)
	{
		this.msgCode		= msgCode;
		this.msgStr		= msgStr;
		this.d_cash		= d_cash;
		this.c_cash		= c_cash;
		this.d_gticket		= d_gticket;
		this.c_gticket		= c_gticket;
	}

	public string GetClassName() { return ClassName; }
	#endregion // eof constructor


	#region ----( member field function )

	/// <summary>
	/// These static getters give 0 or null for a null reply instead of throwing.
	/// </summary>
	public static int Get_msgCode(AnsBuyGTicket value)
	{
		return		value != null ? value.msgCode : 0;
	}

	public static string Get_msgStr(AnsBuyGTicket value)
	{
		return		value != null ? value.msgStr : null;
	}

	public static int Get_d_cash(AnsBuyGTicket value)
	{
		return		value != null ? value.d_cash : 0;
	}

	public static int Get_c_cash(AnsBuyGTicket value)
	{
		return		value != null ? value.c_cash : 0;
	}

	public static int Get_d_gticket(AnsBuyGTicket value)
	{
		return		value != null ? value.d_gticket : 0;
	}

	public static int Get_c_gticket(AnsBuyGTicket value)
	{
		return		value != null ? value.c_gticket : 0;
	}

	#endregion


	#region ----( member static function )
	
	/// <summary>
	/// Returns null only for null, empty or literal null text; the Load result is not checked.
	/// </summary>
	public static AnsBuyGTicket Parse(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return null;

		var value = new AnsBuyGTicket();
		value.Load(jsonText);
		return value;
	}

	public static AnsBuyGTicket Parse(JObject json) {
		if (json == null)
			return null;

		var value = new AnsBuyGTicket();
		value.Load(json);
		return value;
	}

	public void Clear() {
		msgCode			= 0;
		msgStr			= null;
		d_cash			= 0;
		c_cash			= 0;
		d_gticket			= 0;
		c_gticket			= 0;
	}

	#region ----( JsonClass Member Functions )
	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;
			
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch(Exception ex) {
			// On a parse error a fixed negative code and a message formatted from it are stored;
			// Load(JObject) then gets null, logs and returns false.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			UnityEngine.Debug.LogWarning("AnsBuyGTicket.Load : Cannot load JObject(null)!");
			return false;
		}
		
        // Example: {"d_gticket":1,"c_gticket":6} sets those two counts and leaves both cash fields
        // and the message at their current values; other names are skipped.
        for (JToken child = json.First; child != null; child = child.Next) {
            if (child is JProperty) {
                JProperty property = (child as JProperty);
                string		name	 = property.Name;
                JToken		token	 = property.Value;
				switch(name) {
				case "msgCode":		msgCode		= JsonClassUtil.ToInteger(token);		break;
				case "msgStr":		msgStr		= JsonClassUtil.ToString(token);		break;
				case "d_cash":		d_cash		= JsonClassUtil.ToInteger(token);		break;
				case "c_cash":		c_cash		= JsonClassUtil.ToInteger(token);		break;
				case "d_gticket":		d_gticket		= JsonClassUtil.ToInteger(token);		break;
				case "c_gticket":		c_gticket		= JsonClassUtil.ToInteger(token);		break;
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
	/// Writes the six keys in field order; any exception returns null, so Store yields a null
	/// string.
	/// </summary>
	public JObject ToJObject() {
		JObject		json = null;
		try {
			json = new JObject(
				new JProperty("msgCode", msgCode)
				,new JProperty("msgStr", msgStr)
				,new JProperty("d_cash", d_cash)
				,new JProperty("c_cash", c_cash)
				,new JProperty("d_gticket", d_gticket)
				,new JProperty("c_gticket", c_gticket)
			);
		} catch {
			return null;
		}

		return		json;
	}


	/// <summary>
	/// Copies only from another AnsBuyGTicket; anything else, including null, returns false.
	/// </summary>
	public bool CopyFrom(object value) {
		if (value is AnsBuyGTicket) {
			return CopyFrom((AnsBuyGTicket)value);
		}
		return false;
	}

	/// <summary>
	/// Overwrites all six fields from the source and returns true; null returns false with nothing
	/// changed.
	/// </summary>
	public bool CopyFrom(AnsBuyGTicket value) {
		if (value == null)
			return false;

 		msgCode = value.msgCode;
 		msgStr = value.msgStr;
 		d_cash = value.d_cash;
 		c_cash = value.c_cash;
 		d_gticket = value.d_gticket;
 		c_gticket = value.c_gticket;

		return true;
	}
	#endregion // eof JsonClass Member Functions
	#endregion // eof member static functions
}


} // end of namespace
