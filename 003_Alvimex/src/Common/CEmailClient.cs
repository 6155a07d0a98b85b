/*
 * Sends HTML mail through an SmtpClient that is created on first use from the properties. With a
 * positive BatchSize the client is disposed and rebuilt after that many sends, and disposing this
 * object disposes the client.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net;

namespace Alvimex.Common
{
public class CEmailClient : CDisposable
{
	public CEmailClient() { }

	public string Sender { get; set; }

	public string Host { get; set; }
	public int? Port { get; set; }
	public string Domain { get; set; }
	public string UserName { get; set; }
	public string Password { get; set; }
	public bool SSL { get; set; }

	public bool UseDefaultCredentials { get; set; }

	public int? BatchSize { get; set; }

	public void Send(string From, string To, IEnumerable<string> Copies, IEnumerable<string> BlindCopies, string Subject, string Message, IEnumerable<Attachment> Attachments = null, Action<MailMessage> MessageFunction = null)
	{
		CreateIfNeccessary();

		// An empty From falls back to Sender. The copy, blind copy and attachment lists may be
		// null, and MessageFunction adjusts the message last, just before it is sent.
		using (var M = new MailMessage(!string.IsNullOrEmpty(From) ? From : Sender, To, Subject, Message))
		{
			M.IsBodyHtml = true;

			if (Copies != null)
				foreach (var C in Copies)
					M.CC.Add(new MailAddress(C));

			if (BlindCopies != null)
				foreach (var B in BlindCopies)
					M.Bcc.Add(new MailAddress(B));

			if (Attachments != null)
				foreach (var A in Attachments)
					M.Attachments.Add(A);

			if (MessageFunction != null)
				MessageFunction(M);

			Client.Send(M);
		}
	}

	public SmtpClient Client { get; private set; }

	protected override void DisposeManagedResources()
	{
		DestroyIfNeccessary();
	}

	private void CreateIfNeccessary()
	{
		// Count starts at 0, so with BatchSize 3 the first call sets it to 3 and then decrements
		// it to 2. Calls two and three bring it down to 0, and call four disposes the client and
		// begins a new batch.
		if (BatchSize > 0)
		{
			if (Count <= 0)
			{
				DestroyIfNeccessary();

				this.Count = BatchSize.Value;
			}

			Count--;
		}

		if (Client == null)
		{
			Client = Port != null ? new SmtpClient(Host, Port.Value) : new SmtpClient(Host);

			// Credentials are set only when a user name, password or domain is given, and the form
			// that takes a domain is used only when Domain is non-empty.
			if (!string.IsNullOrEmpty(UserName) || !string.IsNullOrEmpty(Password) || !string.IsNullOrEmpty(Domain))
				Client.Credentials = !string.IsNullOrEmpty(Domain) ? new NetworkCredential(UserName, Password, Domain) : new NetworkCredential(UserName, Password);

			Client.EnableSsl = SSL;

			if (UseDefaultCredentials)
				Client.UseDefaultCredentials = true;
		}
	}

	private void DestroyIfNeccessary()
	{
		if (Client != null)
		{
			Client.Dispose();

			Client = null;
		}
	}

	private int Count;
}

}
