// Stand-in for the game's web backend (gift codes and promotions), run on this machine.
// Wire format (all request bodies are application/x-www-form-urlencoded, values escaped as
// Uri.EscapeDataString does; every call also carries save_id, package and version):
//
//  POST /api/get_certificate   fields: save_id, package, version
//    200 application/json {"certificate":"-----BEGIN CERTIFICATE-----\n..."}
//    PEM (self-signed X.509), line breaks written as the JSON escape \n.
//    The RSA 2048 key pair and self-signed certificate are made when the server starts.
//  POST /api/set_aeskey        fields: message, response_text, save_id, package, version
//    message = base64(RSA-encrypt(aes key)) with OAEP SHA-1 padding; the AES key is 32 bytes.
//    200 text/plain base64( IV[16] || AES-CBC-PKCS7( UTF-8(response_text) ) ) with that key and a new IV.
//    400 when a field is missing or the key cannot be decrypted.
//  POST /api/check_code        fields: code, save_id, package, version
//  POST /api/redeem_code       fields: code, save_id, package, version
//    200 application/json {"keycode":["dl.wld.mngn"],"message":["..."]} (one entry per line of the code)
//    400 malformed code (^[BCDFGHJKLMNPQRSTVWXZ]{4}-[2-9]{6}$), 404 unknown code, 409 already redeemed.
//    Redeem marks the code used (in memory, and appended to the used-codes file when one is given).
//  GET  /api/promotions/<language>?package=..&save_id=..&version=..
//    200 application/json {"short_description":"..","product_id":"..","search_query":".."}
//    404 when no promotion is listed for that language.
// Check and redeem answers are plain JSON; only the set_aeskey reply is AES-encrypted.
// Data files: gift codes, one per line "CODE keycode message text" (a code may have several lines);
// promotions, one per line "language<TAB>product_id<TAB>search_query<TAB>short description". '#' starts a comment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Backend
{
	public class Server
	{
		public const int DefaultPort = 25278;
		static readonly Regex CodePattern = new Regex("^[BCDFGHJKLMNPQRSTVWXZ]{4}-[2-9]{6}$");

		HttpListener listener;
		Thread loop;
		readonly object gate = new object();
		RSA rsa;
		string certificatePem;
		readonly HashSet<string> usedCodes = new HashSet<string>();
		string codesFile, promotionsFile, usedFile;

		public int Port { get; private set; }
		public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
		/// <summary>Each handled request as "METHOD path status", for tests and the console.</summary>
		public readonly List<string> Log = new List<string>();

		/// <summary>Starts listening on 127.0.0.1; port 0 picks a free one. Data files default to the program's folder.</summary>
		public void Start(int port, string codesFile = null, string promotionsFile = null, string usedFile = null)
		{
			this.codesFile = codesFile ?? Path.Combine(AppContext.BaseDirectory, "giftcodes.txt");
			this.promotionsFile = promotionsFile ?? Path.Combine(AppContext.BaseDirectory, "promotions.txt");
			this.usedFile = usedFile;
			if (usedFile != null && File.Exists(usedFile))
				foreach (string line in File.ReadAllLines(usedFile)) if (line.Trim().Length > 0) usedCodes.Add(line.Trim());
			rsa = RSA.Create(2048);
			var req = new CertificateRequest("CN=backend stand-in", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			using (X509Certificate2 cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1)))
				certificatePem = cert.ExportCertificatePem();
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			listener = new HttpListener();
			listener.Prefixes.Add(BaseUrl + "/");
			listener.Start();
			loop = new Thread(Run) { IsBackground = true, Name = "backend" };
			loop.Start();
		}

		public void Stop()
		{
			if (listener == null) return;
			try { listener.Close(); } catch (Exception) { }
			listener = null;
			loop.Join(2000);
		}

		void Run()
		{
			HttpListener l = listener;
			while (l != null && l.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = l.GetContext(); } catch (Exception) { return; }
				try { Handle(ctx); } catch (Exception e) { Reply(ctx, 500, "text/plain", e.Message); }
			}
		}

		void Handle(HttpListenerContext ctx)
		{
			HttpListenerRequest rq = ctx.Request;
			string path = rq.Url.AbsolutePath;
			Dictionary<string, string> f = ParseForm(rq.Url.Query.TrimStart('?'));
			if (rq.HttpMethod == "POST" && rq.HasEntityBody)
				using (var r = new StreamReader(rq.InputStream, Encoding.UTF8))
					foreach (var kv in ParseForm(r.ReadToEnd())) f[kv.Key] = kv.Value;
			int status;
			string type = "application/json", body;
			lock (gate)
			{
				if (!f.ContainsKey("save_id") || !f.ContainsKey("package")) { status = 400; type = "text/plain"; body = "save_id and package are required"; }
				else if (rq.HttpMethod == "POST" && path == "/api/get_certificate")
				{
					status = 200;
					body = "{\"certificate\":" + Json(certificatePem) + "}";
				}
				else if (rq.HttpMethod == "POST" && path == "/api/set_aeskey") { type = "text/plain"; status = SetAesKey(f, out body); }
				else if (rq.HttpMethod == "POST" && (path == "/api/check_code" || path == "/api/redeem_code")) status = Code(f, path == "/api/redeem_code", out body);
				else if (rq.HttpMethod == "GET" && path.StartsWith("/api/promotions/")) status = Promotion(path.Substring("/api/promotions/".Length), out body);
				else { status = 404; type = "text/plain"; body = "no such call: " + rq.HttpMethod + " " + path; }
				Log.Add(rq.HttpMethod + " " + path + " " + status);
			}
			Reply(ctx, status, type, body);
		}

		int SetAesKey(Dictionary<string, string> f, out string body)
		{
			string message, text;
			byte[] key = null;
			if (!f.TryGetValue("message", out message) || !f.TryGetValue("response_text", out text)) { body = "message and response_text are required"; return 400; }
			try { key = rsa.Decrypt(Convert.FromBase64String(message), RSAEncryptionPadding.OaepSHA1); } catch (Exception) { key = null; }
			if (key == null || key.Length != 32) { body = "the key could not be read"; return 400; }
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				aes.GenerateIV();
				byte[] enc = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV, PaddingMode.PKCS7);
				byte[] all = new byte[16 + enc.Length];
				Buffer.BlockCopy(aes.IV, 0, all, 0, 16);
				Buffer.BlockCopy(enc, 0, all, 16, enc.Length);
				body = Convert.ToBase64String(all);
			}
			return 200;
		}

		int Code(Dictionary<string, string> f, bool redeem, out string body)
		{
			string code;
			f.TryGetValue("code", out code);
			code = (code ?? string.Empty).Trim().ToUpperInvariant();
			body = "{\"error\":\"malformed code\"}";
			if (!CodePattern.IsMatch(code)) return 400;
			var keys = new List<string>();
			var messages = new List<string>();
			foreach (string[] p in Lines(codesFile, ' ', 3))
				if (p[0].ToUpperInvariant() == code) { keys.Add(p[1]); messages.Add(p.Length > 2 ? p[2] : string.Empty); }
			body = "{\"error\":\"unknown code\"}";
			if (keys.Count == 0) return 404;
			body = "{\"error\":\"code already redeemed\"}";
			if (usedCodes.Contains(code)) return 409;
			if (redeem)
			{
				usedCodes.Add(code);
				if (usedFile != null) File.AppendAllText(usedFile, code + "\n");
			}
			body = "{\"keycode\":[" + string.Join(",", keys.ConvertAll(Json)) + "],\"message\":[" + string.Join(",", messages.ConvertAll(Json)) + "]}";
			return 200;
		}

		int Promotion(string language, out string body)
		{
			body = "{\"error\":\"no promotion\"}";
			foreach (string[] p in Lines(promotionsFile, '\t', 4))
				if (p.Length == 4 && string.Equals(p[0], Uri.UnescapeDataString(language), StringComparison.OrdinalIgnoreCase))
				{
					body = "{\"short_description\":" + Json(p[3]) + ",\"product_id\":" + Json(p[1]) + ",\"search_query\":" + Json(p[2]) + "}";
					return 200;
				}
			return 404;
		}

		static IEnumerable<string[]> Lines(string file, char sep, int parts)
		{
			if (!File.Exists(file)) yield break;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == '#') continue;
				string[] p = line.Split(new[] { sep }, parts, StringSplitOptions.RemoveEmptyEntries);
				if (p.Length >= 2) yield return p;
			}
		}

		static Dictionary<string, string> ParseForm(string s)
		{
			var d = new Dictionary<string, string>();
			foreach (string pair in s.Split('&'))
			{
				if (pair.Length == 0) continue;
				int i = pair.IndexOf('=');
				string k = Uri.UnescapeDataString((i < 0 ? pair : pair.Substring(0, i)).Replace('+', ' '));
				d[k] = i < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(i + 1).Replace('+', ' '));
			}
			return d;
		}

		static string Json(string s)
		{
			var sb = new StringBuilder("\"");
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c == '\n') sb.Append("\\n");
				else if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
				else sb.Append(c);
			}
			return sb.Append('"').ToString();
		}

		static void Reply(HttpListenerContext ctx, int status, string type, string body)
		{
			try
			{
				byte[] b = Encoding.UTF8.GetBytes(body);
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = type + "; charset=utf-8";
				ctx.Response.ContentLength64 = b.Length;
				ctx.Response.OutputStream.Write(b, 0, b.Length);
				ctx.Response.Close();
			}
			catch (Exception) { }
		}
	}
}
