/*
 * Holds one chat message, a numeric type and its text, and converts it to and from JSON. It uses
 * the same Parse, Load, Store and CopyFrom pattern as the other Info records. GetPK1 returns
 * msgtype, and InfoChatMsgMap files messages under that type rather than under an id of their own.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Info
{
	[Serializable]
	public class InfoChatMsg : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoChatMsg";


		// field
		public int msgtype;		// 메시지 타입
		
		public string msg;		// 메시지


		public InfoChatMsg()
		{
			Clear();
		}

		public InfoChatMsg(int msgtype, string msg)
		{
			this.msgtype = msgtype;
			this.msg = msg;
		}


		public string GetClassName()
		{
			return ClassName;
		}


		public static int Get_msgtype(InfoChatMsg value)
		{
			return (value != null ? value.msgtype : 0);
		}
		


		public static string Get_msg(InfoChatMsg value)
		{
			return value != null ? value.msg : null;
		}

		/// <summary>
		/// Gives "InfoChatMsg.msg.msgtype=2" for type 2, so two messages of the same type produce
		/// the same string.
		/// </summary>
		public string GetSource_msg()
		{
			string sourceString = GetClassName() + "." + "msg";
			sourceString += ".msgtype=" + GetPK1().ToString();
			return sourceString;
		}
		


		/// <summary>
		/// Malformed text still yields a message with msgtype 0 and msg null, because Load's false
		/// result is not checked.
		/// </summary>
		public static InfoChatMsg Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			
			InfoChatMsg item = new InfoChatMsg();
			item.Load(jsonText);
			return item;
		}


		public static InfoChatMsg Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			
			InfoChatMsg item = new InfoChatMsg();
			item.Load(json);
			return item;
		}
		

		public void Clear()
		{
			msgtype = 0;
			
			msg = null;
		}


		public int GetPK1() { return msgtype; }		// InfoChatMsgMap 사용.




		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}


		/// <summary>
		/// A missing msg property leaves the current text, so a reused message keeps old text
		/// unless Clear runs first.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoChatMsg.Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;


					switch (name)
					{
					case "msgtype":
						msgtype = JsonClassUtil.ToInteger(value);
						break;
						
					case "msg":
						msg = JsonClassUtil.ToString(value);
						break;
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
			string storeString = null;
			JObject jObject = ToJObject();
			if (jObject != null)
			{
				storeString = jObject.ToString(formatting);
			}
			return storeString;
		}

		/// <summary>
		/// Returns null only if building the object throws; Store then returns null as well.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();


				json.Add("msgtype", msgtype);
				
				json.Add("msg", msg);

			}
			catch
			{
				return null;
			}

			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if (value is InfoChatMsg)
			{
				return CopyFrom((InfoChatMsg)value);
			}

			return false;
		}
		
		/// <summary>
		/// Copies both fields, or returns false and leaves this message unchanged when value is
		/// null.
		/// </summary>
		public bool CopyFrom(InfoChatMsg value)
		{
			if (value == null)
			{
				return false;
			}
			
			msgtype = value.msgtype;
			
			msg = value.msg;
			

			return true;
		}


	}
}
