// Stands in for the maker's CodeGen registration service (SOAP 1.1, namespace "Alvimex.CodeGen")
// that GarveVik's Operations/MemberReg/CMemberReg.cs calls through CodeGenService/CServiceSoapClient
// (WCF BasicHttpBinding).
//
// Start: CodeGen --port N   (listens on http://127.0.0.1:N/, any path)
//
// It is a licence server that always refuses: no setting, date or input makes it accept.
// It reads which operation was called from the element in the SOAP Body and answers that
// operation's response:
//   ValidGarveVikVersion -> false, GetCodeStatus -> 0, GetCodeAccessLevel -> 0,
//   CheckCodeAccess -> false, RegisterCode -> a SOAP fault (HTTP 500).
// An unknown operation or a body that is no SOAP 1.1 envelope gets a Client fault.
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace CodeGen
{
	static class Program
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace Service = "Alvimex.CodeGen";

		/// <summary>The refusing answer of each operation; RegisterCode has none, it faults.</summary>
		static readonly Dictionary<string, string> Refusals = new Dictionary<string, string>
		{
			{ "ValidGarveVikVersion", "false" },
			{ "GetCodeStatus", "0" },
			{ "GetCodeAccessLevel", "0" },
			{ "CheckCodeAccess", "false" },
			{ "RegisterCode", null },
		};

		static int Main(string[] Args)
		{
			int index = Array.IndexOf(Args, "--port");
			if (index < 0 || index + 1 >= Args.Length)
			{
				Console.Error.WriteLine("Usage: CodeGen --port N");
				return 2;
			}

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", Args[index + 1]));
			listener.Start();
			Console.WriteLine("CodeGen listening on http://127.0.0.1:{0}/", Args[index + 1]);

			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string operation;
				XElement answer = Answer(context.Request, out operation);
				int status = answer.Element(Soap + "Body").Element(Soap + "Fault") == null ? 200 : 500;
				Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, operation, status);

				byte[] body = new UTF8Encoding(false).GetBytes(answer.ToString(SaveOptions.DisableFormatting));
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		static XElement Answer(HttpListenerRequest Request, out string Operation)
		{
			Operation = "?";
			XElement request = XElement.Load(Request.InputStream);
			XElement called = request.Name == Soap + "Envelope" ? request.Element(Soap + "Body")?.Elements().FirstOrDefault() : null;
			if (called == null)
				return Fault("Client", "Anropet är inget SOAP 1.1-kuvert med en Body.");

			Operation = called.Name.LocalName;
			if (called.Name.Namespace != Service || !Refusals.ContainsKey(called.Name.LocalName))
				return Fault("Client", "Okänd operation: " + called.Name);

			string name = called.Name.LocalName;
			if (Refusals[name] == null)
				return Fault("Client", "Registreringen nekades: koden kan inte registreras.");

			return Envelope(new XElement(Service + (name + "Response"), new XElement(Service + (name + "Result"), Refusals[name])));
		}

		static XElement Fault(string Code, string Text)
		{
			return Envelope(new XElement(Soap + "Fault",
				new XElement("faultcode", "s:" + Code),
				new XElement("faultstring", Text)));
		}

		static XElement Envelope(XElement Content)
		{
			return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", Content));
		}
	}
}
