/*
 * Sends two messages through CEmailClient to a local SMTP server from the fixture and checks the
 * raw text the server captured, including the sender, the Cc header and the HTML content type.
 */
using System.Linq;
using Alvimex.Common;
using Tests;
using Xunit;

namespace AlvimexTests
{
	public class CEmailClientTests : IClassFixture<CSmtpServer>
	{
		readonly CSmtpServer Smtp;

		public CEmailClientTests(CSmtpServer Smtp) { this.Smtp = Smtp; }

		[Fact]
		public void EmailClient_SendsOverSmtpInBatches()
		{
			using (var Client = new CEmailClient { Host = "127.0.0.1", Port = Smtp.Port, Sender = "avsandare@example.com", BatchSize = 1 })
			{
				// A null first argument falls back to the client's Sender, which the first message
				// is checked to contain.
				Client.Send(null, "a@example.com", new[] { "b@example.com" }, null, "Första", "<b>Hej</b>");
				var FirstClient = Client.Client;
				Client.Send("c@example.com", "d@example.com", null, new[] { "e@example.com" }, "Andra", "<i>Hej</i>");

				// With BatchSize 1 the underlying client is replaced after each message.
				Assert.NotSame(FirstClient, Client.Client);
			}

			var Messages = Smtp.Messages;

			Assert.Equal(2, Messages.Length);
			var First = Messages.Single(M => M.Contains("a@example.com"));
			Assert.Contains("avsandare@example.com", First);
			Assert.Contains("Cc: b@example.com", First);
			Assert.Contains("text/html", First);
			Assert.Contains("From: c@example.com", Messages.Single(M => M.Contains("d@example.com")));
		}
	}
}
