using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Alvimex.Common;
using Xunit;

namespace AlvimexTests
{
	public class CEmailClientTests
	{
		[Fact]
		public void EmailClient_SendsOverSmtpInBatches()
		{
			var Listener = new TcpListener(IPAddress.Loopback, 0);
			Listener.Start();
			var Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
			Listener.Stop();

			var Mailbox = Path.Combine(Path.GetTempPath(), "alvimex-mail-" + Guid.NewGuid().ToString("N"));
			var Server = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox {1}", Port, Mailbox)) { UseShellExecute = false });
			try
			{
				for (var Try = 0; ; Try++)
				{
					try { using (new TcpClient("127.0.0.1", Port)) break; }
					catch (SocketException) { if (Try > 100) throw; Thread.Sleep(100); }
				}

				using (var Client = new CEmailClient { Host = "127.0.0.1", Port = Port, Sender = "avsandare@example.com", BatchSize = 1 })
				{
					Client.Send(null, "a@example.com", new[] { "b@example.com" }, null, "Första", "<b>Hej</b>");
					var FirstClient = Client.Client;
					Client.Send("c@example.com", "d@example.com", null, new[] { "e@example.com" }, "Andra", "<i>Hej</i>");

					Assert.NotSame(FirstClient, Client.Client);
				}

				var Messages = Directory.GetFiles(Path.Combine(Mailbox, "new")).Select(File.ReadAllText).ToList();

				Assert.Equal(2, Messages.Count);
				var First = Messages.Single(M => M.Contains("a@example.com"));
				Assert.Contains("avsandare@example.com", First);
				Assert.Contains("Cc: b@example.com", First);
				Assert.Contains("text/html", First);
				Assert.Contains("From: c@example.com", Messages.Single(M => M.Contains("d@example.com")));
			}
			finally
			{
				Server.Kill();
				Server.WaitForExit();
				Directory.Delete(Mailbox, true);
			}
		}
	}
}
