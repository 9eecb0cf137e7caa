/*
 * Holds one chat channel entry and converts it to and from JSON: an id and type, a display title
 * and description, the server address and port, a user limit and the range for the random channel.
 * Parse and Load fill the fields by property name, while ToJObject and Store write all nine names
 * back in a fixed order. The GetSource_ methods build a text key naming the class, the field and
 * iccsn. InfoChatChannelMap files entries under iccsn.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Info
{
	// InfoChatChannel : 클라이언트는 host로 뉴비 접속하고 서버 주소와 랜덤 접속 채널을 받아오는데
	// 이 과정중 host, 뉴비간 주고받는 정보
	[Serializable]
	public class InfoChatChannel : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoChatChannel";


		// field
		public int iccsn;
		
		public int channeltype;
		
		public string title;		// 제목
		
		public string description;		// 설명
		
		public string server_ip;		// server ip(or url)
		
		public int server_port;		// server port
		
		public int user_maxcnt;		// 제한 유저수
		
		/// <summary>
		/// channel_min and channel_max are copied exactly as they arrive in the JSON; nothing in
		/// this class orders or clamps them.
		/// </summary>
		public int channel_min;		// 랜덤 채널 시작
		
		public int channel_max;		// 랜덤 채널 마지막


		/// <summary>
		/// Clear sets integers to 0 and strings to null. A parsed entry with no server_ip property
		/// therefore has server_ip null, not an empty string.
		/// </summary>
		public InfoChatChannel()
		{
			Clear();
		}

		public InfoChatChannel(int iccsn, int channeltype, string title, string description, string server_ip, int server_port, int user_maxcnt, int channel_min, int channel_max)
		{
			this.iccsn = iccsn;
			this.channeltype = channeltype;
			this.title = title;
			this.description = description;
			this.server_ip = server_ip;
			this.server_port = server_port;
			this.user_maxcnt = user_maxcnt;
			this.channel_min = channel_min;
			this.channel_max = channel_max;
		}


		public string GetClassName()
		{
			return ClassName;
		}


		public static int Get_iccsn(InfoChatChannel value)
		{
			return (value != null ? value.iccsn : 0);
		}
		


		public static int Get_channeltype(InfoChatChannel value)
		{
			return (value != null ? value.channeltype : 0);
		}
		


		/// <summary>
		/// The string getters return null both for a null record and for a record whose field is
		/// unset.
		/// </summary>
		public static string Get_title(InfoChatChannel value)
		{
			return value != null ? value.title : null;
		}

		/// <summary>
		/// Builds a key such as "InfoChatChannel.title.iccsn=7" for iccsn 7. The same pattern
		/// serves description and server_ip, and the key changes whenever iccsn does.
		/// </summary>
		public string GetSource_title()
		{
			string sourceString = GetClassName() + "." + "title";
			sourceString += ".iccsn=" + GetPK1().ToString();
			return sourceString;
		}
		

		public static string Get_description(InfoChatChannel value)
		{
			return value != null ? value.description : null;
		}

		public string GetSource_description()
		{
			string sourceString = GetClassName() + "." + "description";
			sourceString += ".iccsn=" + GetPK1().ToString();
			return sourceString;
		}
		

		public static string Get_server_ip(InfoChatChannel value)
		{
			return value != null ? value.server_ip : null;
		}

		public string GetSource_server_ip()
		{
			string sourceString = GetClassName() + "." + "server_ip";
			sourceString += ".iccsn=" + GetPK1().ToString();
			return sourceString;
		}
		

		public static int Get_server_port(InfoChatChannel value)
		{
			return (value != null ? value.server_port : 0);
		}
		


		public static int Get_user_maxcnt(InfoChatChannel value)
		{
			return (value != null ? value.user_maxcnt : 0);
		}
		


		public static int Get_channel_min(InfoChatChannel value)
		{
			return (value != null ? value.channel_min : 0);
		}
		


		public static int Get_channel_max(InfoChatChannel value)
		{
			return (value != null ? value.channel_max : 0);
		}
		



		/// <summary>
		/// Returns null only for null, empty or the literal text null. Malformed JSON still returns
		/// a new entry with default fields, because Load's result is dropped.
		/// </summary>
		public static InfoChatChannel Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			
			InfoChatChannel item = new InfoChatChannel();
			item.Load(jsonText);
			return item;
		}


		public static InfoChatChannel Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			
			InfoChatChannel item = new InfoChatChannel();
			item.Load(json);
			return item;
		}
		

		public void Clear()
		{
			iccsn = 0;
			
			channeltype = 0;
			
			title = null;
			
			description = null;
			
			server_ip = null;
			
			server_port = 0;
			
			user_maxcnt = 0;
			
			channel_min = 0;
			
			channel_max = 0;
		}


		public int GetPK1() { return iccsn; }		// InfoChatChannelMap 사용.




		/// <summary>
		/// A bad parse is written to the Unity log as a warning. The null json then makes
		/// Load(JObject) warn again and return false.
		/// </summary>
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
		/// Walks the object's properties in document order, so for a repeated name the last
		/// occurrence wins. Absent names keep their current values and unknown names are ignored.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoChatChannel.Load : Cannot load JObject(null)!");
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
					case "iccsn":
						iccsn = JsonClassUtil.ToInteger(value);
						break;
						
					case "channeltype":
						channeltype = JsonClassUtil.ToInteger(value);
						break;
						
					case "title":
						title = JsonClassUtil.ToString(value);
						break;
						
					case "description":
						description = JsonClassUtil.ToString(value);
						break;
						
					case "server_ip":
						server_ip = JsonClassUtil.ToString(value);
						break;
						
					case "server_port":
						server_port = JsonClassUtil.ToInteger(value);
						break;
						
					case "user_maxcnt":
						user_maxcnt = JsonClassUtil.ToInteger(value);
						break;
						
					case "channel_min":
						channel_min = JsonClassUtil.ToInteger(value);
						break;
						
					case "channel_max":
						channel_max = JsonClassUtil.ToInteger(value);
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
		/// Writes all nine fields, null strings included, so the output always carries the same
		/// property set. Returns null if building the object throws, which Store turns into a null
		/// string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();


				json.Add("iccsn", iccsn);
				
				json.Add("channeltype", channeltype);
				
				json.Add("title", title);
				
				json.Add("description", description);
				
				json.Add("server_ip", server_ip);
				
				json.Add("server_port", server_port);
				
				json.Add("user_maxcnt", user_maxcnt);
				
				json.Add("channel_min", channel_min);
				
				json.Add("channel_max", channel_max);

			}
			catch
			{
				return null;
			}

			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if (value is InfoChatChannel)
			{
				return CopyFrom((InfoChatChannel)value);
			}

			return false;
		}
		
		/// <summary>
		/// Strings are copied by reference, which is enough since strings are immutable. Returns
		/// false without changes for a null source.
		/// </summary>
		public bool CopyFrom(InfoChatChannel value)
		{
			if (value == null)
			{
				return false;
			}
			
			iccsn = value.iccsn;
			
			channeltype = value.channeltype;
			
			title = value.title;
			
			description = value.description;
			
			server_ip = value.server_ip;
			
			server_port = value.server_port;
			
			user_maxcnt = value.user_maxcnt;
			
			channel_min = value.channel_min;
			
			channel_max = value.channel_max;
			

			return true;
		}


	}
}
