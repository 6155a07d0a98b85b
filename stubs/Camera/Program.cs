// Stands in for the counting camera (a device with an HTTP API) that GarveVik's
// Operations/Camera/CCamera.cs asks for entries and exits.
//
// Start: Camera --port N --events FILE   (listens on http://127.0.0.1:N/)
//
// Events file: one passage a line, "yyyy-MM-dd HH:mm:ss in" or "yyyy-MM-dd HH:mm:ss out";
// blank lines and lines starting with '#' are skipped. It is read once at start.
//
// Request: GET /local/parking/.api?export-xml&date=DATES&res=RES
//   DATES: yyyyMMdd, a comma list of them (yyyyMMdd,yyyyMMdd,...) or an interval yyyyMMdd-yyyyMMdd
//          (both days included).
//   RES:   the slot length: minutes ("15", "15m"), hours ("1h") or days ("1d"); it must divide
//          the day. Empty means one slot for the whole day.
// Answer (text/xml): one cntset per asked day, one cntgroup per slot, stamped with the time the
// slot ends ("00:00" for the slot that ends at the next midnight), holding the passages in
// (typeid 36) and out (typeid 37) from the slot's start up to, not including, its end:
//   <countdata><cntset date="2026-01-05"><cntgroup time="01:00"><cnt typeid="36">2</cnt>
//   <cnt typeid="37">1</cnt></cntgroup>...</cntset></countdata>
// A bad request gets 400 with the reason as text.
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml;

namespace Camera
{
	static class Program
	{
		const int InTypeId = 36;
		const int OutTypeId = 37;

		/// <summary>The passages per day: time of day and whether it was an entry.</summary>
		static readonly Dictionary<DateTime, List<(TimeSpan Time, bool In)>> Passages = new Dictionary<DateTime, List<(TimeSpan, bool)>>();

		static int Main(string[] Args)
		{
			string port = null, events = null;
			for (int i = 0; i + 1 < Args.Length; i += 2)
			{
				if (Args[i] == "--port") port = Args[i + 1];
				else if (Args[i] == "--events") events = Args[i + 1];
			}
			if (port == null || events == null)
			{
				Console.Error.WriteLine("Usage: Camera --port N --events FILE");
				return 2;
			}

			try
			{
				ReadEvents(events);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", port));
			listener.Start();
			Console.WriteLine("Camera listening on http://127.0.0.1:{0}/ ({1} days with passages)", port, Passages.Count);

			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				int status = 200;
				string contentType = "text/xml; charset=utf-8";
				byte[] body;
				try
				{
					body = Answer(context.Request.Url.AbsolutePath, context.Request.Url.Query);
				}
				catch (ArgumentException e)
				{
					status = 400;
					contentType = "text/plain; charset=utf-8";
					body = Encoding.UTF8.GetBytes(e.Message);
				}
				Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.PathAndQuery, status);

				context.Response.StatusCode = status;
				context.Response.ContentType = contentType;
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		static void ReadEvents(string FileName)
		{
			int number = 0;
			foreach (string raw in File.ReadLines(FileName))
			{
				number++;
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;

				int space = line.LastIndexOf(' ');
				DateTime time;
				string direction = space < 0 ? "" : line.Substring(space + 1).ToLowerInvariant();
				if (space < 0 || (direction != "in" && direction != "out")
					|| !DateTime.TryParseExact(line.Substring(0, space).Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
					throw new FormatException(String.Format("{0}:{1}: expected \"yyyy-MM-dd HH:mm:ss in|out\": {2}", FileName, number, raw));

				if (!Passages.TryGetValue(time.Date, out var day))
					Passages[time.Date] = day = new List<(TimeSpan, bool)>();
				day.Add((time.TimeOfDay, direction == "in"));
			}
		}

		static byte[] Answer(string Path, string Query)
		{
			if (Path != "/local/parking/.api")
				throw new ArgumentException("Unknown path: " + Path);

			Dictionary<string, string> arguments = new Dictionary<string, string>();
			foreach (string part in Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int equals = part.IndexOf('=');
				arguments[Uri.UnescapeDataString(equals < 0 ? part : part.Substring(0, equals))] = equals < 0 ? "" : Uri.UnescapeDataString(part.Substring(equals + 1));
			}
			if (!arguments.ContainsKey("export-xml"))
				throw new ArgumentException("Only export-xml is served.");

			List<DateTime> days = ParseDates(arguments.GetValueOrDefault("date", ""));
			int slotMinutes = ParseResolution(arguments.GetValueOrDefault("res", ""));

			MemoryStream text = new MemoryStream();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
			{
				writer.WriteStartElement("countdata");
				foreach (DateTime day in days)
				{
					int slots = 24 * 60 / slotMinutes;
					int[] ins = new int[slots], outs = new int[slots];
					if (Passages.TryGetValue(day, out var passages))
					{
						foreach (var passage in passages)
						{
							int slot = (int)(passage.Time.TotalMinutes / slotMinutes);
							if (passage.In) ins[slot]++;
							else outs[slot]++;
						}
					}

					writer.WriteStartElement("cntset");
					writer.WriteAttributeString("date", day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
					for (int slot = 0; slot < slots; slot++)
					{
						// Stamped with the slot's end; the last one ends at midnight, "00:00".
						int end = (slot + 1) * slotMinutes % (24 * 60);
						writer.WriteStartElement("cntgroup");
						writer.WriteAttributeString("time", String.Format("{0:00}:{1:00}", end / 60, end % 60));
						WriteCount(writer, InTypeId, ins[slot]);
						WriteCount(writer, OutTypeId, outs[slot]);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			return text.ToArray();
		}

		static void WriteCount(XmlWriter Writer, int TypeId, int Count)
		{
			Writer.WriteStartElement("cnt");
			Writer.WriteAttributeString("typeid", TypeId.ToString(CultureInfo.InvariantCulture));
			Writer.WriteString(Count.ToString(CultureInfo.InvariantCulture));
			Writer.WriteEndElement();
		}

		/// <summary>yyyyMMdd, a comma list of them, or an interval yyyyMMdd-yyyyMMdd with both ends included.</summary>
		static List<DateTime> ParseDates(string Dates)
		{
			string[] interval = Dates.Split('-');
			if (interval.Length == 2)
			{
				DateTime from = ParseDate(interval[0]), to = ParseDate(interval[1]);
				if (to < from)
					throw new ArgumentException("The interval ends before it starts: " + Dates);
				List<DateTime> days = new List<DateTime>();
				for (DateTime day = from; day <= to; day = day.AddDays(1))
					days.Add(day);
				return days;
			}
			if (interval.Length > 2)
				throw new ArgumentException("Bad date interval: " + Dates);
			return Dates.Split(',').Select(ParseDate).ToList();
		}

		static DateTime ParseDate(string Date)
		{
			DateTime day;
			if (!DateTime.TryParseExact(Date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
				throw new ArgumentException("Bad date (yyyyMMdd expected): \"" + Date + "\"");
			return day;
		}

		/// <summary>Minutes per slot from "15", "15m", "1h" or "1d"; empty is the whole day.</summary>
		static int ParseResolution(string Resolution)
		{
			string text = Resolution.Trim().ToLowerInvariant();
			if (text.Length == 0)
				return 24 * 60;

			int unit = 1;
			if (text.EndsWith("m")) text = text.Substring(0, text.Length - 1);
			else if (text.EndsWith("h")) { unit = 60; text = text.Substring(0, text.Length - 1); }
			else if (text.EndsWith("d")) { unit = 24 * 60; text = text.Substring(0, text.Length - 1); }

			int count;
			if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out count) || count <= 0 || count > 24 * 60 || count * unit > 24 * 60 || 24 * 60 % (count * unit) != 0)
				throw new ArgumentException("Bad resolution (minutes, \"15m\", \"1h\" or \"1d\" that divide the day): \"" + Resolution + "\"");
			return count * unit;
		}
	}
}
