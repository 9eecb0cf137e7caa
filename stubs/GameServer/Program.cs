// Stand-in for the game's server: listens on 127.0.0.1 only and answers the game from its data folder (see
// Answers.cs), logging each request. One port speaks plain HTTP and HTTPS alike, because the game builds both from
// one base URL (DataManager sends ReqGetInfo and ReqGetInfoVersion over https, the rest over http); the HTTPS side
// uses a self-signed certificate for 127.0.0.1 made at start, which the Unity stand-in's WWW accepts on loopback.
//   dotnet run --project stubs/GameServer -- [--port 5080] [--data DIR] [--time 2024-01-01T12:30:00Z]
//   (or GAMESERVER_PORT, GAMESERVER_DATA, GAMESERVER_TIME: the clock's time at a start, see Clock.cs)
// In-process (the start program and the tests): GameServer.Program.Start(port or 0 for a free one, data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	public static class Program
	{
		static X509Certificate2 s_certificate;

		public static int Main(string[] args)
		{
			int port = int.Parse(Option(args, "--port", "GAMESERVER_PORT", "5080"));
			string dataDir = Path.GetFullPath(Option(args, "--data", "GAMESERVER_DATA", DefaultDataDir));
			Environment.SetEnvironmentVariable("GAMESERVER_TIME", Option(args, "--time", "GAMESERVER_TIME", null));
			if (!Directory.Exists(dataDir))
			{
				Console.Error.WriteLine("Data folder not found: " + dataDir);
				return 1;
			}

			Start(port, dataDir);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		// The data folder beside the program (copied there from stubs/GameServer/data).
		public static string DefaultDataDir
		{
			get { return Path.Combine(AppContext.BaseDirectory, "data"); }
		}

		// Starts listening on 127.0.0.1 (port 0: a free one) and serves in the background; returns the port.
		public static int Start(int port, string dataDir)
		{
			Packages.Build(dataDir);
			Answers answers = new Answers(dataDir);

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Console.WriteLine("Game server stand-in on http(s)://127.0.0.1:{0}/ data {1}", port, dataDir);
			Thread accept = new Thread(() =>
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					Task.Run(() => Serve(client, answers));
				}
			});
			accept.IsBackground = true;
			accept.Start();
			return port;
		}

		static string Option(string[] args, string name, string envName, string defaultValue)
		{
			int i = Array.IndexOf(args, name);
			if (i >= 0 && i + 1 < args.Length) return args[i + 1];
			string env = Environment.GetEnvironmentVariable(envName);
			return string.IsNullOrEmpty(env) ? defaultValue : env;
		}

		// The self-signed certificate the HTTPS side serves, made once a process.
		public static X509Certificate2 Certificate
		{
			get { lock (typeof(Program)) { return s_certificate ?? (s_certificate = MakeCertificate()); } }
		}

		static X509Certificate2 MakeCertificate()
		{
			using (RSA key = RSA.Create(2048))
			{
				CertificateRequest request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
				names.AddIpAddress(IPAddress.Loopback);
				request.CertificateExtensions.Add(names.Build());
				request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
				using (X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1)))
				{
					// Re-loaded from PKCS#12 so that SslStream can use the private key on every platform.
					return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pkcs12), null);
				}
			}
		}

		// One request a connection: a first byte of 0x16 (TLS handshake) means HTTPS.
		static async Task Serve(TcpClient client, Answers answers)
		{
			using (client)
			{
				try
				{
					byte[] first = new byte[1];
					if (await client.Client.ReceiveAsync(first, SocketFlags.Peek) == 0) return;
					Stream stream = client.GetStream();
					bool https = first[0] == 0x16;
					if (https)
					{
						SslStream ssl = new SslStream(stream);
						await ssl.AuthenticateAsServerAsync(Certificate);
						stream = ssl;
					}
					using (stream)
					{
						await Handle(stream, https, answers);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("connection error: " + e.Message);
				}
			}
		}

		static async Task Handle(Stream stream, bool https, Answers answers)
		{
			// Request line and headers, up to the blank line.
			MemoryStream head = new MemoryStream();
			byte[] one = new byte[1];
			while (!EndsWithBlankLine(head))
			{
				if (await stream.ReadAsync(one, 0, 1) == 0 || head.Length > 65536) return;
				head.WriteByte(one[0]);
			}
			string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
			string[] requestLine = lines[0].Split(' ');
			if (requestLine.Length < 2) return;
			string method = requestLine[0];
			string target = requestLine[1];
			Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (int i = 1; i < lines.Length; i++)
			{
				int colon = lines[i].IndexOf(':');
				if (colon > 0) headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
			}

			string lengthText;
			byte[] body = new byte[0];
			if (headers.TryGetValue("Content-Length", out lengthText))
			{
				body = new byte[long.Parse(lengthText)];
				int read = 0;
				while (read < body.Length)
				{
					int n = await stream.ReadAsync(body, read, body.Length - read);
					if (n == 0) return;
					read += n;
				}
			}

			string host;
			if (!headers.TryGetValue("Host", out host)) host = "127.0.0.1";
			string path = target;
			string query = string.Empty;
			int q = target.IndexOf('?');
			if (q >= 0)
			{
				path = target.Substring(0, q);
				query = target.Substring(q + 1);
			}
			Dictionary<string, string> form = Answers.ParseForm(query);
			if (body.Length > 0)
			{
				foreach (KeyValuePair<string, string> field in Answers.ParseForm(Encoding.UTF8.GetString(body))) form[field.Key] = field.Value;
			}

			Answers.Answer answer = answers.Get(method, path, form, host);
			string status = answer.found ? "200 OK" : "404 Not Found";
			string header = "HTTP/1.1 " + status + "\r\nContent-Type: " + answer.contentType + "\r\nContent-Length: " + answer.body.Length + "\r\nConnection: close\r\n\r\n";
			byte[] headerBytes = Encoding.ASCII.GetBytes(header);
			await stream.WriteAsync(headerBytes, 0, headerBytes.Length);
			if (method != "HEAD") await stream.WriteAsync(answer.body, 0, answer.body.Length);
			await stream.FlushAsync();

			string req;
			form.TryGetValue("req", out req);
			Console.WriteLine("{0} {1}{2}{3} -> {4} ({5} bytes)", method, path, https ? " (https)" : string.Empty, req != null ? " req=" + req : string.Empty, answer.name, answer.body.Length);
		}

		static bool EndsWithBlankLine(MemoryStream head)
		{
			if (head.Length < 4) return false;
			byte[] b = head.GetBuffer();
			long n = head.Length;
			return b[n - 4] == '\r' && b[n - 3] == '\n' && b[n - 2] == '\r' && b[n - 1] == '\n';
		}
	}
}
