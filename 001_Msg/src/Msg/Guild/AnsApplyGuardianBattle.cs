/*
 * Holds a reply with a result code, a message, a nested Data.GuardianBattleApply and a c_gold
 * integer, converting it between JSON text, a Newtonsoft JObject and fields. Parse(string) goes
 * through Load(string) to Load(JObject), which assigns each known property by name and hands the
 * nested object to GuardianBattleApply.Parse. Store reverses this through ToJObject. Unparsable
 * text still yields an instance, whose msgCode and msgStr then hold an error rather than server
 * data.
 */
namespace Msg.Guild
{
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using System;
using System.Diagnostics;

using Data;


[Serializable]
public class AnsApplyGuardianBattle : NullCheck, IJsonClass {
	#region ----( properties )

	public const string ClassName = "AnsApplyGuardianBattle";

	
	public int		msgCode;						// 성공/실패 여부
	public string	msgStr;							// 메시지 스트링
	public Data.GuardianBattleApply	guardianBattleApply;				// 귀족전(수호신 배틀) 신청 정보
	public int		c_gold;							// 자금 변경 후(gold)
	#endregion // eof properties


	#region ----( constructor )
	
	public AnsApplyGuardianBattle()
	{
		// Resets to 0 and null; fields keep these values when the JSON omits their keys.
		Clear();
	}

	public AnsApplyGuardianBattle(
		int		msgCode,
		string	msgStr,
		Data.GuardianBattleApply	guardianBattleApply,
		int		c_gold)
	{
		this.msgCode		= msgCode;
		this.msgStr		= msgStr;
		// Keeps the caller's GuardianBattleApply reference rather than a copy.
		this.guardianBattleApply		= guardianBattleApply;
		this.c_gold		= c_gold;
	}

	public string GetClassName() { return ClassName; }
	#endregion // eof constructor


	#region ----( member field function )

	/// <summary>
	/// Static getters like this one give 0 or null for a null reply.
	/// </summary>
	public static int Get_msgCode(AnsApplyGuardianBattle value)
	{
		return		value != null ? value.msgCode : 0;
	}

	public static string Get_msgStr(AnsApplyGuardianBattle value)
	{
		return		value != null ? value.msgStr : null;
	}

	public static Data.GuardianBattleApply Get_guardianBattleApply(AnsApplyGuardianBattle value)
	{
		return		value != null ? value.guardianBattleApply : null;
	}

	public static int Get_c_gold(AnsApplyGuardianBattle value)
	{
		return		value != null ? value.c_gold : 0;
	}

	#endregion


	#region ----( member static function )
	
	/// <summary>
	/// Returns null only for null, empty or literal null text; the Load result is ignored.
	/// </summary>
	public static AnsApplyGuardianBattle Parse(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return null;

		var value = new AnsApplyGuardianBattle();
		value.Load(jsonText);
		return value;
	}

	public static AnsApplyGuardianBattle Parse(JObject json) {
		if (json == null)
			return null;

		var value = new AnsApplyGuardianBattle();
		value.Load(json);
		return value;
	}

	public void Clear() {
		msgCode			= 0;
		msgStr			= null;
		guardianBattleApply			= null;
		c_gold			= 0;
	}

	#region ----( JsonClass Member Functions )
	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;
			
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch(Exception ex) {
			// On a parse failure a fixed negative code and a message formatted from it are stored;
			// the null json then makes Load(JObject) log and return false, keeping them.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			UnityEngine.Debug.LogWarning("AnsApplyGuardianBattle.Load : Cannot load JObject(null)!");
			return false;
		}
		
        // Walks direct properties in order; unknown names are skipped, and because Load does not
        // call Clear, reusing an instance keeps old values for missing keys.
        for (JToken child = json.First; child != null; child = child.Next) {
            if (child is JProperty) {
                JProperty property = (child as JProperty);
                string		name	 = property.Name;
                JToken		token	 = property.Value;
				switch(name) {
				case "msgCode":		msgCode		= JsonClassUtil.ToInteger(token);		break;
				case "msgStr":		msgStr		= JsonClassUtil.ToString(token);		break;
				// A non-object value such as JSON null is passed on as a null JObject.
				case "guardianBattleApply":		guardianBattleApply		= Data.GuardianBattleApply.Parse(token as JObject);		break;
				case "c_gold":		c_gold		= JsonClassUtil.ToInteger(token);		break;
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
	/// guardianBattleApply is stored as a nested JObject (its ToJObject()), or null when unset.
	/// Any exception while building makes the result null, and Store returns null.
	/// </summary>
	public JObject ToJObject() {
		JObject		json = null;
		try {
			json = new JObject(
				new JProperty("msgCode", msgCode)
				,new JProperty("msgStr", msgStr)
				,new JProperty("guardianBattleApply", guardianBattleApply != null ? guardianBattleApply.ToJObject() : null)
				,new JProperty("c_gold", c_gold)
			);
		} catch {
			return null;
		}

		return		json;
	}


	public bool CopyFrom(object value) {
		if (value is AnsApplyGuardianBattle) {
			return CopyFrom((AnsApplyGuardianBattle)value);
		}
		return false;
	}

	public bool CopyFrom(AnsApplyGuardianBattle value) {
		if (value == null)
			return false;

 		msgCode = value.msgCode;
 		msgStr = value.msgStr;
		// When the current guardianBattleApply is non-null and an IJsonClass, the source is copied
		// into it; otherwise, including when it is null, the source's reference is taken over.
		if (guardianBattleApply is IJsonClass) {
			if (guardianBattleApply == null)
				guardianBattleApply = new Data.GuardianBattleApply();
			((IJsonClass)guardianBattleApply).CopyFrom(value.guardianBattleApply);
		}
		else {
 			guardianBattleApply = value.guardianBattleApply;
		}
 		c_gold = value.c_gold;

		return true;
	}
	#endregion // eof JsonClass Member Functions
	#endregion // eof member static functions
}


} // end of namespace
