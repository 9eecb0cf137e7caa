/*
 * Holds a reply with a result code, a message and two guardian HP integers, and converts it
 * between JSON text, a Newtonsoft JObject and fields. Parse calls Load, which parses text into a
 * JObject and assigns each known property by name; Store and ToJObject write the same four keys
 * back. Unparsable text still gives an instance whose msgCode and msgStr carry an error instead of
 * server values.
 */
namespace Msg.Guild
{
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using System;
using System.Diagnostics;

using Data;


[Serializable]
public class AnsAddGuardianBattleAtkPoint : NullCheck, IJsonClass {
	#region ----( properties )

	public const string ClassName = "AnsAddGuardianBattleAtkPoint";

	
	public int		msgCode;
	public string	msgStr;
	public int		myGuardianHP;					// 내 진영 수호신의 HP
	public int		enemyGuardianHP;					// 상대 진영 수호신의 HP

	#endregion // eof properties


	#region ----( constructor )
	
	public AnsAddGuardianBattleAtkPoint()
	{
		// Clear starts every field at 0 or null; these defaults remain for keys missing from the
		// JSON.
		Clear();
	}

	public AnsAddGuardianBattleAtkPoint(
		int		msgCode,
		string	msgStr,
		int		myGuardianHP,
		int		enemyGuardianHP)
	{
		this.msgCode		= msgCode;
		this.msgStr		= msgStr;
		this.myGuardianHP		= myGuardianHP;
		this.enemyGuardianHP		= enemyGuardianHP;
	}

	public string GetClassName() { return ClassName; }
	#endregion // eof constructor


	#region ----( member field function )

	/// <summary>
	/// Null-safe getters: a null reply reads as 0 or null.
	/// </summary>
	public static int Get_msgCode(AnsAddGuardianBattleAtkPoint value)
	{
		return		value != null ? value.msgCode : 0;
	}

	public static string Get_msgStr(AnsAddGuardianBattleAtkPoint value)
	{
		return		value != null ? value.msgStr : null;
	}

	public static int Get_myGuardianHP(AnsAddGuardianBattleAtkPoint value)
	{
		return		value != null ? value.myGuardianHP : 0;
	}

	public static int Get_enemyGuardianHP(AnsAddGuardianBattleAtkPoint value)
	{
		return		value != null ? value.enemyGuardianHP : 0;
	}

	#endregion


	#region ----( member static function )
	
	/// <summary>
	/// Returns null only for null, empty or literal null text; otherwise an instance comes back
	/// even when Load fails.
	/// </summary>
	public static AnsAddGuardianBattleAtkPoint Parse(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return null;

		var value = new AnsAddGuardianBattleAtkPoint();
		value.Load(jsonText);
		return value;
	}

	public static AnsAddGuardianBattleAtkPoint Parse(JObject json) {
		if (json == null)
			return null;

		var value = new AnsAddGuardianBattleAtkPoint();
		value.Load(json);
		return value;
	}

	public void Clear() {
		msgCode			= 0;
		msgStr			= null;
		myGuardianHP			= 0;
		enemyGuardianHP			= 0;
	}

	#region ----( JsonClass Member Functions )
	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;
			
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch(Exception ex) {
			// Parse failure path: a fixed negative code and a message formatted from it are
			// stored, then Load(JObject) receives null, logs and returns false.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			UnityEngine.Debug.LogWarning("AnsAddGuardianBattleAtkPoint.Load : Cannot load JObject(null)!");
			return false;
		}
		
        // Example: {"msgCode":0,"myGuardianHP":1200,"enemyGuardianHP":800} sets those three fields
        // and leaves msgStr at its previous value; unrecognised names are skipped.
        for (JToken child = json.First; child != null; child = child.Next) {
            if (child is JProperty) {
                JProperty property = (child as JProperty);
                string		name	 = property.Name;
                JToken		token	 = property.Value;
				switch(name) {
				case "msgCode":		msgCode		= JsonClassUtil.ToInteger(token);		break;
				case "msgStr":		msgStr		= JsonClassUtil.ToString(token);		break;
				case "myGuardianHP":		myGuardianHP		= JsonClassUtil.ToInteger(token);		break;
				case "enemyGuardianHP":		enemyGuardianHP		= JsonClassUtil.ToInteger(token);		break;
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
	/// Any exception while building returns null, so Store then returns a null string.
	/// </summary>
	public JObject ToJObject() {
		JObject		json = null;
		try {
			json = new JObject(
				new JProperty("msgCode", msgCode)
				,new JProperty("msgStr", msgStr)
				,new JProperty("myGuardianHP", myGuardianHP)
				,new JProperty("enemyGuardianHP", enemyGuardianHP)
			);
		} catch {
			return null;
		}

		return		json;
	}


	/// <summary>
	/// Copies only from another AnsAddGuardianBattleAtkPoint; other objects or null return false
	/// without touching fields.
	/// </summary>
	public bool CopyFrom(object value) {
		if (value is AnsAddGuardianBattleAtkPoint) {
			return CopyFrom((AnsAddGuardianBattleAtkPoint)value);
		}
		return false;
	}

	/// <summary>
	/// Overwrites all four fields from the source and returns true; the source is left unchanged.
	/// </summary>
	public bool CopyFrom(AnsAddGuardianBattleAtkPoint value) {
		if (value == null)
			return false;

 		msgCode = value.msgCode;
 		msgStr = value.msgStr;
 		myGuardianHP = value.myGuardianHP;
 		enemyGuardianHP = value.enemyGuardianHP;

		return true;
	}
	#endregion // eof JsonClass Member Functions
	#endregion // eof member static functions
}


} // end of namespace
