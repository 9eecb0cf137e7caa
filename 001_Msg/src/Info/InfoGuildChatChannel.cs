/*
 * Holds records made of an integer key, a title, a description, a server address string and a
 * port, plus a dictionary of such records keyed by that integer, and converts both to and from
 * JSON with Newtonsoft.Json. Parse and Load walk a JObject's properties and convert each
 * recognised one through JsonClassUtil, while ToJObject and Store write the same five fields back.
 * The map reads either a JSON array of records or an object whose values are records, and writes
 * an array.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoGuildChatChannel : NullCheck, IJsonClass , IJsonClassMapValue {
		public const string ClassName = "InfoGuildChatChannel";
		/// <summary>
		/// Primary key: GetPK1 returns it, the GetSource_ labels embed it and the map keys records
		/// by it, so every record whose JSON lacks this property lands under key 0.
		/// </summary>
		public int igccsn;
		public string title;
		public string description;
		public string server_ip;
		public int server_port;

		private static Dictionary<string, int> NameIndexTable = null;

		public InfoGuildChatChannel() {
			Clear();
		}

		public InfoGuildChatChannel(int igccsn, string title, string description, string server_ip, int server_port) {
			this.igccsn = igccsn;
			this.title = title;
			this.description = description;
			this.server_ip = server_ip;
			this.server_port = server_port;
		}

		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// Returns 0 for a null record, so a caller cannot tell a missing record from a stored 0;
		/// the string accessors below return null in the same way.
		/// </summary>
		public static int Get_igccsn(InfoGuildChatChannel value) {
			return (value != null) ? value.igccsn : 0;
		}

		public static string Get_title(InfoGuildChatChannel value) {
			return (value != null) ? value.title : null;
		}

		/// <summary>
		/// Builds a label from class name, field and key; for igccsn 7 it yields
		/// InfoGuildChatChannel.title.igccsn=7. Only the string fields have such a method.
		/// </summary>
		public string GetSource_title() {
			string source = GetClassName() + ".title";
			source += ".igccsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_description(InfoGuildChatChannel value) {
			return (value != null) ? value.description : null;
		}

		public string GetSource_description() {
			string source = GetClassName() + ".description";
			source += ".igccsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_server_ip(InfoGuildChatChannel value) {
			return (value != null) ? value.server_ip : null;
		}

		public string GetSource_server_ip() {
			string source = GetClassName() + ".server_ip";
			source += ".igccsn=" + GetPK1().ToString();
			return source;
		}

		public static int Get_server_port(InfoGuildChatChannel value) {
			return (value != null) ? value.server_port : 0;
		}

		/// <summary>
		/// Returns null only for null, empty or literal "null" text; Load's result is ignored, so
		/// text that fails to parse still yields a record holding the Clear defaults.
		/// </summary>
		public static InfoGuildChatChannel Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoGuildChatChannel result = new InfoGuildChatChannel();
			result.Load(jsonText);
			return result;
		}

		public static InfoGuildChatChannel Parse(JObject json) {
			if(json == null)
				return null;
			InfoGuildChatChannel result = new InfoGuildChatChannel();
			result.Load(json);
			return result;
		}

		public void Clear() {
			igccsn = 0;
			title = null;
			description = null;
			server_ip = null;
			server_port = 0;
		}

		public int GetPK1() {
			return igccsn;
		}

		/// <summary>
		/// A parse failure is logged and leaves json null, so the call falls through to
		/// Load(JObject), which logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("InfoGuildChatChannel.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only properties that appear are assigned and unknown names are ignored, so loading
			// into a used instance merges instead of replacing; any non-null object returns true,
			// even with no recognised names.
			for(JToken iterator = json.First; iterator != null; iterator = iterator.Next) {
				if(iterator is JProperty) {
					JProperty property = iterator as JProperty;
					string name = property.Name;
					JToken value = property.Value;
					switch(name) {
					case "igccsn": igccsn = JsonClassUtil.ToInteger(value); break;
					case "title": title = JsonClassUtil.ToString(value); break;
					case "description": description = JsonClassUtil.ToString(value); break;
					case "server_ip": server_ip = JsonClassUtil.ToString(value); break;
					case "server_port": server_port = JsonClassUtil.ToInteger(value); break;
					}
				}
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string result = null;
			JObject jObject = ToJObject();
			if(jObject != null) {
				result = jObject.ToString(formatting);
			}
			return result;
		}

		public JObject ToJObject() {
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("igccsn", igccsn);
				jObject.Add("title", title);
				jObject.Add("description", description);
				jObject.Add("server_ip", server_ip);
				jObject.Add("server_port", server_port);
			} catch {
				return null;
			}
			return jObject;
		}

		public bool CopyFrom(object value) {
			if(value is InfoGuildChatChannel) {
				return CopyFrom((InfoGuildChatChannel)value);
			} else {
				return false;
			}
		}

		public bool CopyFrom(InfoGuildChatChannel value) {
			if(value == null)
				return false;
			igccsn = value.igccsn;
			title = value.title;
			description = value.description;
			server_ip = value.server_ip;
			server_port = value.server_port;
			return true;
		}
	}

	public class InfoGuildChatChannelMap : SafeDictionary<int, InfoGuildChatChannel>, IJsonClassMap, IJsonClassMap<InfoGuildChatChannel> {

		public InfoGuildChatChannelMap() {
		}

		/// <summary>
		/// Accepts a top-level array or object; any other token, or text that fails to parse,
		/// returns false without logging. Existing entries stay and matching keys are overwritten.
		/// </summary>
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try {
				JToken json = JToken.Parse(jsonText);
				if(json is JArray) {
					return Load(json as JArray);
				} else if(json is JObject) {
					return Load(json as JObject);
				}
			} catch  {
			}
			return false;
		}

		public bool Load(JArray jArray) {
			try {
				foreach(JToken item in jArray) {
					// A non-object item becomes null through the as-cast and Parse returns null
					// for it; the ! test from the NullCheck base decides what is skipped. A later
					// item with an existing igccsn replaces the earlier one.
					InfoGuildChatChannel str = InfoGuildChatChannel.Parse(item as JObject);
					if(!str)
						continue;
					this[str.igccsn] = str;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject) {
			try {
				foreach(JProperty property in jObject.Values<JProperty>()) {
					JToken item = property.Value;
					InfoGuildChatChannel str = InfoGuildChatChannel.Parse(item as JObject);
					if(!str)
						continue;
					this[str.igccsn] = str;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoGuildChatChannelMap map) {
			if(map == null)
				return false;
			foreach(InfoGuildChatChannel kvp in map.Values) {
				if(kvp == null)
					continue;
				// A null lookup counts as an absent key and the source record itself is inserted,
				// so both maps share that instance; otherwise fields are copied into the existing
				// instance so references held elsewhere see the change.
				InfoGuildChatChannel value = this[kvp.igccsn];
				if(value == null) {
					this[kvp.igccsn] = kvp;
				} else {
					value.CopyFrom(kvp);
				}
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string result = null;
			JArray jArray = ToJArray();
			if(jArray != null) {
				result = jArray.ToString(formatting);
			}
			return result;
		}

		/// <summary>
		/// Each element is added as a nested object produced by ToJObject, so the output is an
		/// array of objects.
		/// </summary>
		public JArray ToJArray() {
			JArray jArray = new JArray();
			InfoGuildChatChannel[] valueArray = ToValueArray();
			foreach(InfoGuildChatChannel item in valueArray) {
				jArray.Add(item.ToJObject());
			}
			return jArray;
		}

		public override string ToString() {
			return string.Format("{0}[{1}]", "InfoGuildChatChannel", this.Count);
		}

		InfoGuildChatChannel[] IJsonClassMap<InfoGuildChatChannel>.ToValueArray() {
			return ToValueArray();
		}
	}
}
