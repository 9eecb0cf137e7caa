// Stand-in for the game's server: answers each request from the data folder, nothing canned.
//   main.php / info.php (form: req, data, usn, ts, k, token, lang):
//     req=ReqGetInfoVersion -> answers/ReqGetInfoVersion.json (the server's settings) with msgCode, server_time,
//                              language, infoVersions (each asked table that info/<Name>.json holds) and langVersion
//                              filled in; a version is the file's last-write time (Unix seconds)
//     req=ReqGetInfo        -> infoData (each asked table, gzip+Base64 when compress=Y), infoVersions, and the
//                              language script lang/<language>.txt as langDataStr when langVersion > 0
//     any other req         -> answers/<req>.json if there is one (one answer, or cases chosen by the request's
//                              fields; "$data.<path>" strings become the request's values, "$now" the time,
//                              "$login.<list>.<field>=$data.<path>" a row of the login answer, "$sent.<req>.<path>"
//                              what the user's last <req> sent ("...|$login.<path>": else the login answer's),
//                              "$new.<field>.<first>" a serial the user does not hold yet), else a plain success
//                              {"msgCode":1,"msgStr":""}
//   /mcc/...  (CDS)          -> cds.xml, with {host} replaced by the address the request came to
//   GET /cdn/<path>          -> the file cdn/<path> (resource list version_android.info and packages *.pck, both
//                              built at start by Packages.cs; GVS file info/version.gvs)
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GameServer
{
	public class Answers
	{
		public struct Answer
		{
			public bool found;
			public string name;
			public string contentType;
			public byte[] body;
		}

		static readonly Regex s_plainName = new Regex("^[A-Za-z0-9_]+$");
		static readonly Regex s_now = new Regex(@"^\$now(?:\+(\d+))?$");
		static readonly Regex s_loginRow = new Regex(@"^\$login\.(\w+)\.(\w+)=(\$(?:data|sent)\..+)$");
		static readonly Regex s_newSerial = new Regex(@"^\$new\.(\w+)\.(\d+)$");
		static readonly JsonSerializerOptions s_plainText = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		readonly string m_dataDir;
		// The serials (by field) that answers gave out since the last login, which the user holds now besides the login's.
		readonly Dictionary<string, HashSet<int>> m_given = new Dictionary<string, HashSet<int>>();

		public Answers(string dataDir)
		{
			m_dataDir = dataDir;
		}

		// Each user's (the form's "usn") last request of each name since the last login, {"<req>": data}: what
		// "$sent.<req>.<path>" reads, e.g. the heroes a battle was started with, which the battle's end request does not
		// name again. A login starts every user afresh from ReqLogin.json, as for the serials given.
		readonly Dictionary<string, JsonObject> m_sent = new Dictionary<string, JsonObject>();

		JsonObject Sent(string usn)
		{
			lock (m_sent)
			{
				JsonObject sent;
				return m_sent.TryGetValue(usn, out sent) ? (JsonObject)sent.DeepClone() : new JsonObject();
			}
		}

		void Remember(string usn, string req, JsonObject data)
		{
			lock (m_sent)
			{
				if (req == "ReqLogin") m_sent.Clear();
				JsonObject sent;
				if (!m_sent.TryGetValue(usn, out sent)) m_sent[usn] = sent = new JsonObject();
				sent[req] = data.DeepClone();
			}
		}

		public static Dictionary<string, string> ParseForm(string text)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string name = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				form[name] = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return form;
		}

		public Answer Get(string method, string path, Dictionary<string, string> form, string host)
		{
			string file = path.Substring(path.LastIndexOf('/') + 1);
			if (file == "main.php" || file == "info.php")
			{
				string req;
				form.TryGetValue("req", out req);
				string dataText;
				form.TryGetValue("data", out dataText);
				JsonObject data = null;
				try { data = JsonNode.Parse(string.IsNullOrEmpty(dataText) ? "{}" : dataText) as JsonObject; } catch (Exception) { }
				string lang;
				form.TryGetValue("lang", out lang);
				return Request(req ?? string.Empty, data ?? new JsonObject(), lang, form);
			}
			if (path.StartsWith("/mcc/"))
			{
				string cds = Read("cds.xml");
				if (cds == null) return NotFound();
				return Text("cds.xml", "text/xml; charset=utf-8", cds.Replace("{host}", host));
			}
			if (path.StartsWith("/cdn/"))
			{
				string cdnDir = Path.Combine(m_dataDir, "cdn");
				string full = Path.GetFullPath(Path.Combine(cdnDir, WebUtility.UrlDecode(path.Substring(5))));
				if (full.StartsWith(cdnDir + Path.DirectorySeparatorChar) && File.Exists(full))
				{
					Answer answer = new Answer();
					answer.found = true;
					answer.name = Path.GetRelativePath(m_dataDir, full);
					answer.contentType = "application/octet-stream";
					answer.body = File.ReadAllBytes(full);
					return answer;
				}
			}
			return NotFound();
		}

		Answer Request(string req, JsonObject data, string formLang, Dictionary<string, string> form)
		{
			JsonObject answer;
			string name;
			if (req == "ReqGetInfoVersion")
			{
				answer = ReadObject("answers/ReqGetInfoVersion.json") ?? new JsonObject();
				string language = Language(Str(data["language"]) ?? formLang, answer);
				JsonObject versions = new JsonObject();
				foreach (string table in AskedTables(data))
				{
					versions[table] = Version("info/" + table + ".json");
				}
				answer["language"] = language;
				answer["infoVersions"] = versions;
				answer["langVersion"] = Version("lang/" + language + ".txt");
				answer["server_time"] = Clock.Start();
				name = "ReqGetInfoVersion (answers/ReqGetInfoVersion.json, " + versions.Count + " tables)";
			}
			else if (req == "ReqGetInfo")
			{
				answer = new JsonObject();
				bool compress = Str(data["compress"]) == "Y";
				string language = Language(Str(data["language"]) ?? formLang, ReadObject("answers/ReqGetInfoVersion.json"));
				JsonObject infoData = new JsonObject();
				JsonObject versions = new JsonObject();
				foreach (string table in AskedTables(data))
				{
					string text = Read("info/" + table + ".json");
					infoData[table] = compress ? GZip(text) : text;
					versions[table] = Version("info/" + table + ".json");
				}
				answer["infoData"] = infoData;
				answer["infoVersions"] = versions;
				int langVersion = 0;
				int askedLangVersion;
				if (int.TryParse(Str(data["langVersion"]), out askedLangVersion) && askedLangVersion > 0)
				{
					string script = Read("lang/" + language + ".txt");
					if (script != null)
					{
						answer["langDataStr"] = compress ? GZip(script) : script;
						langVersion = Version("lang/" + language + ".txt");
					}
				}
				answer["langVersion"] = langVersion;
				name = "ReqGetInfo (" + infoData.Count + " tables" + (langVersion > 0 ? ", lang/" + language + ".txt)" : ")");
			}
			else if (s_plainName.IsMatch(req) && File.Exists(Path.Combine(m_dataDir, "answers", req + ".json")))
			{
				int chosen;
				answer = Fill(Choose(JsonNode.Parse(Read("answers/" + req + ".json")), data, form, out chosen), data, Usn(form), this) as JsonObject ?? new JsonObject();
				name = "answers/" + req + ".json" + (chosen > 0 ? " case " + chosen : string.Empty);
				NewSerials(req, answer);
			}
			else
			{
				answer = new JsonObject();
				answer["msgStr"] = string.Empty;
				name = "success";
			}
			Remember(Usn(form), req, data);
			if (answer["msgCode"] == null) answer["msgCode"] = 1;
			return Text(name, "text/html; charset=utf-8", answer.ToJsonString(s_plainText));
		}

		// An answer file holds one answer, or a list of cases {"if": {field: value, ...}, "answer": {...}}: the first
		// case whose fields all equal the request's (compared as text; a case with no "if" always matches; a field the
		// request's data lacks is the form's, e.g. the user's "usn") answers; chosen is its number from 1 (0: a single answer).
		static JsonNode Choose(JsonNode file, JsonObject data, Dictionary<string, string> form, out int chosen)
		{
			chosen = 0;
			JsonArray cases = file as JsonArray;
			if (cases == null) return file;
			foreach (JsonNode item in cases)
			{
				chosen++;
				JsonObject condition = item["if"] as JsonObject;
				bool match = true;
				if (condition != null)
				{
					foreach (KeyValuePair<string, JsonNode> field in condition)
					{
						string asked = Str(At(data, field.Key));
						if (asked == null) form.TryGetValue(field.Key, out asked);
						match &= Str(field.Value) == asked;
					}
				}
				if (match) return item["answer"];
			}
			return null;
		}

		// A copy of the answer in which each string "$data.<path>", value or key, is the request's data at that path
		// (names and list indexes joined by dots, e.g. "$data.csnList.0"): the chosen card, item or friend comes back.
		// "$now" is the server's time (Unix seconds), "$now+<seconds>" that many seconds later; "$login.<list>.<field>=$data.<path>" is the row of the login
		// answer's list (the user's own case, whose uData has the form's usn, first, then any case) whose field equals the
		// request's value, or null: the chosen hero's row. "$sent.<req>.<path>" is the value the user's last <req> sent
		// there, also in "$login.<list>.<field>=$sent.<req>.<path>"; either, "$data..." or "$sent...", may go on with
		// "|" and another, tried when the first is not there, which may also be "$login.<path>", the login answer's
		// value (the user's own case first), e.g. "$sent.ReqSetArenaParty.uhsn1|$login.apData.uhsn1": the party saved,
		// else the login's. An object with a "$row" field is the row it names with the object's other fields laid over
		// it, or null.
		static JsonNode Fill(JsonNode node, JsonObject data, string usn, Answers server)
		{
			if (node is JsonObject obj)
			{
				JsonObject filled = new JsonObject();
				foreach (KeyValuePair<string, JsonNode> field in obj)
				{
					string key = field.Key.StartsWith("$data.") ? Str(At(data, field.Key.Substring(6))) ?? field.Key : field.Key;
					filled[key] = Fill(field.Value, data, usn, server);
				}
				if (!filled.ContainsKey("$row")) return filled;
				JsonObject named = filled["$row"] as JsonObject;
				if (named == null) return null;
				foreach (KeyValuePair<string, JsonNode> field in filled)
				{
					if (field.Key != "$row") named[field.Key] = field.Value != null ? field.Value.DeepClone() : null;
				}
				return named.DeepClone();
			}
			if (node is JsonArray list)
			{
				JsonArray filled = new JsonArray();
				foreach (JsonNode item in list) filled.Add(Fill(item, data, usn, server));
				return filled;
			}
			string text = Str(node);
			if (node is JsonValue && text != null && (text.StartsWith("$data.") || text.StartsWith("$sent.")))
			{
				JsonNode value = server.Named(text, data, usn);
				return value != null ? value.DeepClone() : null;
			}
			Match now = node is JsonValue && text != null ? s_now.Match(text) : Match.Empty;
			if (now.Success) return Clock.Now + (now.Groups[1].Success ? int.Parse(now.Groups[1].Value) : 0);
			Match row = node is JsonValue && text != null ? s_loginRow.Match(text) : Match.Empty;
			if (row.Success)
			{
				string wanted = Str(server.Named(row.Groups[3].Value, data, usn));
				foreach (JsonNode answer in server.LoginAnswers(usn))
				{
					JsonNode rows = answer[row.Groups[1].Value];
					if (!(rows is JsonArray)) continue;
					foreach (JsonNode item in (JsonArray)rows)
					{
						if (item != null && wanted != null && Str(item[row.Groups[2].Value]) == wanted) return item.DeepClone();
					}
				}
				return null;
			}
			return node != null ? node.DeepClone() : null;
		}

		// The value "$data.<path>", "$sent.<req>.<path>" or "$login.<path>" names; of "<one>|<other>|...", the first that is there.
		JsonNode Named(string text, JsonObject data, string usn)
		{
			foreach (string name in text.Split('|'))
			{
				JsonNode value = name.StartsWith("$data.") ? At(data, name.Substring(6))
					: name.StartsWith("$sent.") ? At(Sent(usn), name.Substring(6))
					: name.StartsWith("$login.") ? LoginAnswers(usn).Select(a => At(a, name.Substring(7))).FirstOrDefault(v => v != null)
					: null;
				if (value != null) return value;
			}
			return null;
		}

		// ReqLogin.json's answers, the user's own case (whose uData has the usn) first, then the others in order.
		IEnumerable<JsonObject> LoginAnswers(string usn)
		{
			JsonNode login = JsonNode.Parse(Read("answers/ReqLogin.json") ?? "{}");
			IEnumerable<JsonNode> answers = login is JsonArray cases ? (IEnumerable<JsonNode>)cases : new[] { login };
			return answers.OrderBy(c => Str(At(c, "answer.uData.usn") ?? At(c, "uData.usn")) == usn ? 0 : 1)
				.Select(c => c is JsonObject ? (c["answer"] ?? c) as JsonObject : null).Where(a => a != null);
		}

		static string Usn(Dictionary<string, string> form)
		{
			string usn;
			form.TryGetValue("usn", out usn);
			return usn ?? string.Empty;
		}

		// Each string "$new.<field>.<first>" in the answer becomes the first serial from <first> on that the user does not
		// hold yet: none of ReqLogin.json's (any case's) <field> values, nor one an answer gave since the last login (a
		// login starts the user afresh from ReqLogin.json). The same string in one answer is the same serial (e.g. a
		// hero and its card slots), so a reward, a bought card or a mail given twice in one start is a new one each time.
		void NewSerials(string req, JsonNode answer)
		{
			lock (m_given)
			{
				if (req == "ReqLogin") m_given.Clear();
				NewSerials(answer, new Dictionary<string, int>(), new Lazy<JsonNode>(() => JsonNode.Parse(Read("answers/ReqLogin.json") ?? "{}")));
			}
		}

		void NewSerials(JsonNode node, Dictionary<string, int> chosen, Lazy<JsonNode> login)
		{
			List<string> keys = new List<string>();
			if (node is JsonObject obj) foreach (KeyValuePair<string, JsonNode> field in obj) keys.Add(field.Key);
			JsonArray list = node as JsonArray;
			for (int i = 0; i < (list != null ? list.Count : keys.Count); i++)
			{
				JsonNode value = list != null ? list[i] : node[keys[i]];
				Match token = value is JsonValue ? s_newSerial.Match(Str(value)) : Match.Empty;
				if (!token.Success)
				{
					NewSerials(value, chosen, login);
					continue;
				}
				int serial;
				if (!chosen.TryGetValue(token.Value, out serial))
				{
					HashSet<int> held = new HashSet<int>();
					Serials(login.Value, token.Groups[1].Value, held);
					HashSet<int> given;
					if (!m_given.TryGetValue(token.Groups[1].Value, out given)) m_given[token.Groups[1].Value] = given = new HashSet<int>();
					for (serial = int.Parse(token.Groups[2].Value); held.Contains(serial) || given.Contains(serial); serial++) { }
					given.Add(serial);
					chosen[token.Value] = serial;
				}
				if (list != null) list[i] = serial;
				else node[keys[i]] = serial;
			}
		}

		// The values of the field <name> anywhere in the node.
		static void Serials(JsonNode node, string name, HashSet<int> held)
		{
			if (node is JsonArray list) foreach (JsonNode item in list) Serials(item, name, held);
			if (!(node is JsonObject obj)) return;
			foreach (KeyValuePair<string, JsonNode> field in obj)
			{
				int value;
				if (field.Key == name && field.Value is JsonValue && int.TryParse(Str(field.Value), out value)) held.Add(value);
				else Serials(field.Value, name, held);
			}
		}

		static JsonNode At(JsonNode node, string path)
		{
			foreach (string step in path.Split('.'))
			{
				int index;
				if (node is JsonArray list && int.TryParse(step, out index)) node = index < list.Count ? list[index] : null;
				else node = node is JsonObject obj ? obj[step] : null;
			}
			return node;
		}

		// The asked names that the data folder holds; all of its tables when the request names none.
		IEnumerable<string> AskedTables(JsonObject data)
		{
			List<string> tables = new List<string>();
			JsonArray names = data["infoNames"] as JsonArray;
			if (names == null)
			{
				if (data.ContainsKey("infoNames")) return tables;
				foreach (string file in Directory.GetFiles(Path.Combine(m_dataDir, "info"), "*.json"))
				{
					tables.Add(Path.GetFileNameWithoutExtension(file));
				}
				return tables;
			}
			foreach (JsonNode node in names)
			{
				string table = Str(node);
				if (table != null && s_plainName.IsMatch(table) && File.Exists(Path.Combine(m_dataDir, "info", table + ".json")) && !tables.Contains(table))
				{
					tables.Add(table);
				}
			}
			return tables;
		}

		// The asked language when the folder has its script, else the server's own (its settings' "language", or "en").
		string Language(string asked, JsonObject settings)
		{
			if (!string.IsNullOrEmpty(asked) && s_plainName.IsMatch(asked) && File.Exists(Path.Combine(m_dataDir, "lang", asked + ".txt")))
			{
				return asked;
			}
			string own = settings != null ? Str(settings["language"]) : null;
			return string.IsNullOrEmpty(own) ? "en" : own;
		}

		static string Str(JsonNode node)
		{
			if (node == null) return null;
			string text;
			return node is JsonValue && node.AsValue().TryGetValue(out text) ? text : node.ToJsonString();
		}

		int Version(string relativePath)
		{
			string full = Path.Combine(m_dataDir, relativePath);
			if (!File.Exists(full)) return 0;
			return (int)new DateTimeOffset(File.GetLastWriteTimeUtc(full)).ToUnixTimeSeconds();
		}

		string Read(string relativePath)
		{
			string full = Path.Combine(m_dataDir, relativePath);
			return File.Exists(full) ? File.ReadAllText(full, Encoding.UTF8) : null;
		}

		JsonObject ReadObject(string relativePath)
		{
			string text = Read(relativePath);
			return text != null ? JsonNode.Parse(text) as JsonObject : null;
		}

		// gzip, then Base64: the form Util.GZipUtil.Decompress reads.
		static string GZip(string text)
		{
			MemoryStream output = new MemoryStream();
			using (GZipStream zip = new GZipStream(output, CompressionLevel.Optimal, true))
			{
				byte[] bytes = Encoding.UTF8.GetBytes(text);
				zip.Write(bytes, 0, bytes.Length);
			}
			return Convert.ToBase64String(output.ToArray());
		}

		static Answer Text(string name, string contentType, string text)
		{
			Answer answer = new Answer();
			answer.found = true;
			answer.name = name;
			answer.contentType = contentType;
			answer.body = Encoding.UTF8.GetBytes(text);
			return answer;
		}

		static Answer NotFound()
		{
			Answer answer = Text("not found", "text/plain; charset=utf-8", "Not Found");
			answer.found = false;
			return answer;
		}
	}
}
