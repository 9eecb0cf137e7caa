/*
 * Carries one integer, usn, as a request message and converts it between JSON text, a Newtonsoft
 * JObject and the field. Parse creates a fresh instance and passes the input to Load, which reads
 * the usn property. Store goes the other way through ToJObject and JObject.ToString. Malformed
 * text still yields an instance holding usn 0, because Parse ignores the Load result.
 */
namespace Msg.FriendBattle
{
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using System;
using System.Diagnostics;

using Data;


[Serializable]
public class ReqGetFriendBattleData : NullCheck, IJsonClass {
	#region ----( properties )

	public const string ClassName = "ReqGetFriendBattleData";

	
	public int		usn;							// 상대방 SN 번호
	

	#endregion // eof properties


	#region ----( constructor )
	
	/// <summary>
	/// Runs Clear, so a new instance starts at usn 0, the value kept when the JSON has no usn key.
	/// </summary>
	public ReqGetFriendBattleData()
	{
		Clear();
	}

	public ReqGetFriendBattleData(
		int usn)
	{
		this.usn		= usn;
	}

	public string GetClassName() { return ClassName; }
	#endregion // eof constructor


	#region ----( member field function )

	public static int Get_usn(ReqGetFriendBattleData value)
	{
		return		value != null ? value.usn : 0;
	}

	#endregion


	#region ----( member static function )
	
	/// <summary>
	/// Returns null only for null, empty or the literal text null; anything else, even text that
	/// fails to parse, produces an instance.
	/// </summary>
	public static ReqGetFriendBattleData Parse(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return null;

		var value = new ReqGetFriendBattleData();
		value.Load(jsonText);
		return value;
	}

	public static ReqGetFriendBattleData Parse(JObject json) {
		if (json == null)
			return null;

		var value = new ReqGetFriendBattleData();
		value.Load(json);
		return value;
	}

	public void Clear() {
		usn			= 0;
	}

	#region ----( JsonClass Member Functions )
	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;
			
		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch(Exception ex) {
			// On a parse error json stays null, so the Load call below logs a second warning and
			// returns false.
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			UnityEngine.Debug.LogWarning("ReqGetFriendBattleData.Load : Cannot load JObject(null)!");
			return false;
		}
		
        // Walks the direct properties in order and skips other names; Load never resets fields, so
        // a missing usn keeps the earlier value. Example: {"usn":42,"x":1} sets usn to 42 and
        // skips x.
        for (JToken child = json.First; child != null; child = child.Next) {
            if (child is JProperty) {
                JProperty property = (child as JProperty);
                string		name	 = property.Name;
                JToken		token	 = property.Value;
				switch(name) {
				case "usn":		usn		= JsonClassUtil.ToInteger(token);		break;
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
	/// Any exception while building returns null, which Store turns into a null string; usn 42
	/// becomes {"usn":42} with Formatting.None.
	/// </summary>
	public JObject ToJObject() {
		JObject		json = null;
		try {
			json = new JObject(
				new JProperty("usn", usn)
			);
		} catch {
			return null;
		}

		return		json;
	}


	/// <summary>
	/// Copies only from another ReqGetFriendBattleData; any other object, or null, returns false
	/// and leaves usn unchanged.
	/// </summary>
	public bool CopyFrom(object value) {
		if (value is ReqGetFriendBattleData) {
			return CopyFrom((ReqGetFriendBattleData)value);
		}
		return false;
	}

	public bool CopyFrom(ReqGetFriendBattleData value) {
		if (value == null)
			return false;

 		usn		= value.usn;

		return true;
	}
	#endregion // eof JsonClass Member Functions
	#endregion // eof member static functions
}


} // end of namespace
