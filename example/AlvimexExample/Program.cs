/*
 * Reads a name, a price and article numbers from the command line and prints an order confirmation
 * built from them, as raw text and as HTML, plus a sample INSERT statement and a short hash id.
 * With -smtp it also mails the HTML text.
 */
using System;
using System.Linq;
using Alvimex.Application;
using Alvimex.Common;
using Alvimex.Data;

namespace AlvimexExample
{
	/// <summary>
	/// Builds an order confirmation with Alvimex's helpers and, given -smtp, sends it.
	/// Usage: AlvimexExample.exe -name Anna Berg -price 1234,5 -articles 1-3,7 [-smtp 127.0.0.1:2525 -to anna@example.com]
	/// </summary>
	class Program
	{
		/// <summary>
		/// Adds no members, so new CFormatter() below builds this nested type with all its
		/// behaviour taken from Alvimex.Common.CFormatter.
		/// </summary>
		class CFormatter : Alvimex.Common.CFormatter { }

		static int Main(string[] Args)
		{
			var Arguments = new CArgumentCollection(Args);
			var Formatter = new CFormatter();
			var Query = new CQueryHelper();

			var Name = Arguments["name"] ?? "Kund";
			// The comma becomes a point before parsing, so "1234,5" gives 1234.5. "1.234,5"
			// becomes "1.234.5" and throws FormatException.
			var Price = decimal.Parse((Arguments["price"] ?? "0").Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
			// An interval with FromValue 1 and ToValue 3 expands to Range(1, 3), which is 1, 2, 3;
			// a single 7 stays 7. A ToValue below FromValue gives a negative count, and Range
			// throws.
			var Articles = new CIntervalFilter<int>(Arguments["articles"] ?? "1", int.Parse).Intervals
				.SelectMany(I => I.IsInterval ? Enumerable.Range(I.FromValue, I.ToValue - I.FromValue + 1) : new[] { I.Value })
				.ToList();

			var Variables = new CVariableCollection();
			Variables["Name"] = Name;
			Variables["Price"] = Formatter.FormatPrice(Price, true);
			Variables["Articles"] = string.Join(", ", Articles);
			Variables["Date"] = Formatter.FormatDate(DateTime.Today);

			var Text = "Hej {Name}!\nDin order av artiklarna {Articles} ({Price}) är mottagen {Date}.";

			Console.WriteLine(Variables.BuildRawText(Text));
			Console.WriteLine(Variables.BuildHtmlText(Text, true));
			// The statement is only printed, never run.
			Console.WriteLine(string.Format("INSERT INTO {0} ({1}, {2}) VALUES ({3}, {4})",
				Query.SafeName("Orders"), Query.SafeName("Customer"), Query.SafeName("Price"), Query.SafeValue(Name), Query.SafeValue(Price)));
			// The Price part of the hashed text is formatted with the current culture.
			Console.WriteLine("Id: " + Alvimex.CCommon.Instance.HashMD5(Name + Price).Substring(0, 8));

			var Smtp = Arguments["smtp"];

			if (!string.IsNullOrEmpty(Smtp))
			{
				var Parts = Smtp.Split(':');

				using (var Client = new CEmailClient { Host = Parts[0], Port = Parts.Length > 1 ? int.Parse(Parts[1]) : (int?)null, Sender = "order@example.com" })
					Client.Send(null, Arguments["to"] ?? "kund@example.com", null, null, "Orderbekräftelse", Variables.BuildHtmlText(Text, true));

				Console.WriteLine("Skickat till " + Smtp);
			}

			return 0;
		}
	}
}
