// Starts the backend stand-in (see Server.cs for the wire format) until Enter or Ctrl+C.
// Usage: Backend [port] [giftcodes file] [promotions file] [used-codes file]; the port may also
// come from the environment variable BACKEND_PORT (default 25278).
using System;
using System.Threading;

namespace Backend
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = Server.DefaultPort;
			string env = Environment.GetEnvironmentVariable("BACKEND_PORT");
			if (args.Length > 0) port = int.Parse(args[0]);
			else if (!string.IsNullOrEmpty(env)) port = int.Parse(env);
			var server = new Server();
			server.Start(port, args.Length > 1 ? args[1] : null, args.Length > 2 ? args[2] : null, args.Length > 3 ? args[3] : null);
			Console.WriteLine("backend listening on " + server.BaseUrl);
			var done = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
			new Thread(() => { if (Console.ReadLine() != null) done.Set(); }) { IsBackground = true }.Start();
			done.WaitOne();
			server.Stop();
			return 0;
		}
	}
}
