/*
 * Fetches visitor counts from a camera's HTTP XML export and returns them as a browsable CResult.
 * Each public query turns its date input into yyyyMMdd text, fills RequestTemplate with Url, that
 * date text and the resolution, and hands the address to GetVisits. GetVisits reads the countdata,
 * cntset and cntgroup elements into one CResultItem per group. Any exception, whether from the
 * request or from parsing, is passed to SetError, and the method then returns null.
 */
using System;
using System.Net;
using System.Xml;
using BELRATIA.Data.Query;
using BELRATIA.Common;
using Alvimex;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace GarveVik.Operations.Camera
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	internal class CCamera : COperation, ICamera
	{
		internal CCamera(COperator Operator)
			: base(Operator)
		{
			// Url starts empty and must be set before a query, since it fills the start of the
			// request address.
			this.Url = "";
			this.RequestTemplate = "{0}/local/parking/.api?export-xml&date={1}&res={2}";
		}

		private IResult GetVisits(string Date, string Resolution)
		{
			List<CResultItem> items = new List<CResultItem>();

			WebRequest request = WebRequest.Create(String.Format(this.RequestTemplate, this.Url, Date, Resolution));
			using (WebResponse response = request.GetResponse())
			{
				using (Stream stream = response.GetResponseStream())
				{
					// The reader resolves no external resources and ignores any DTD.
					using (XmlReader xmlReader = XmlReader.Create(stream, new XmlReaderSettings() { XmlResolver = null, DtdProcessing = DtdProcessing.Ignore }))
					{
						XmlDocument document = new XmlDocument();
						document.Load(xmlReader);

						XmlElement root = document.SelectSingleNode("countdata") as XmlElement;
						if (root == null)
							throw new Exception("Kunde inte hitta rotnoden!");

						foreach (XmlElement day in root.SelectNodes("./cntset"))
						{
							string dayTxt = day.GetAttribute("date");
							// Each day starts at midnight; every group ends at its own time
							// attribute, and the next group starts where the previous one ended.
							DateTime? fromDate = CConverter.Instance.StringToDateTime(String.Format("{0} 00:00", dayTxt));
							foreach (XmlElement time in day.SelectNodes("./cntgroup"))
							{
								string timeTxt = time.GetAttribute("time");
								XmlElement inCount = time.SelectSingleNode(String.Format("./cnt[@typeid={0}]", 36)) as XmlElement;
								XmlElement outCount = time.SelectSingleNode(String.Format("./cnt[@typeid={0}]", 37)) as XmlElement;
								// Types 36 and 37 are read as the in and out counts; a missing
								// element or unparsable text counts as 0.
								int inCountInt = inCount != null ? CConverter.Instance.StringToInt(inCount.InnerText, 0) : 0;
								int outCountInt = outCount != null ? CConverter.Instance.StringToInt(outCount.InnerText, 0) : 0;
								DateTime? toDate = CConverter.Instance.StringToDateTime(String.Format("{0} {1}", dayTxt, timeTxt));
								// A group timed 00:00 ends at midnight of the next day, so groups
								// 01:00 to 23:00 and then 00:00 give intervals 00:00-01:00 through
								// 23:00 to the following midnight.
								if (timeTxt == "00:00")
								{
									toDate = toDate.Value.AddDays(1);
								}
								// Value throws when a date or time cannot be parsed; the public
								// methods catch it and report it through SetError.
								items.Add(new CResultItem(inCountInt, outCountInt, fromDate.Value, toDate.Value));
								fromDate = toDate;
							}
						}
					}
				}
			}

			return new CResult(items, this.Operator, this);
		}

		private string SafeDate(string DateString)
		{
			DateTime? date = CConverter.Instance.StringToDateTime(DateString);
			if (!date.HasValue)
				return "";

			return date.Value.ToString("yyyyMMdd");
		}

		private string SafeDates(string DatesString)
		{
			string[] parts = DatesString.Split(',');
			// Unparsable parts drop out: three comma-separated parts with one bad one give two
			// yyyyMMdd dates joined by a comma.
			IEnumerable<string> merged = parts.Select((Part) => { return SafeDate(Part); }).Where((Date) => { return !string.IsNullOrEmpty(Date); });
			return string.Join(",", merged.ToArray());
		}

		#region Interface ICamera

		public IResult GetVisitsAtDate(string Date, string Resolution)
		{
			try
			{
				string parsedDate = this.SafeDate(Date == null ? "" : Date);
				return this.GetVisits(parsedDate, Resolution == null ? "" : Resolution);
			}
			catch (Exception e)
			{
				this.SetError(e);
				return null;
			}
		}

		public IResult GetVisitsAtDates(string Dates, string Resolution)
		{
			try
			{
				string parsedDate = this.SafeDates(Dates == null ? "" : Dates);
				return this.GetVisits(parsedDate, Resolution == null ? "" : Resolution);
			}
			catch (Exception e)
			{
				this.SetError(e);
				return null;
			}
		}

		public IResult GetVisitsAtDateInterval(string FromDate, string ToDate, string Resolution)
		{
			try
			{
				string parsedFromDate = this.SafeDate(FromDate == null ? "" : FromDate);
				string parsedToDate = this.SafeDate(ToDate);
				// Sends both ends as "from-to"; an end that cannot be parsed leaves its side of
				// the dash empty.
				return this.GetVisits(String.Format("{0}-{1}", parsedFromDate, parsedToDate == null ? "" : parsedToDate), Resolution == null ? "" : Resolution);
			}
			catch (Exception e)
			{
				this.SetError(e);
				return null;
			}
		}

		public string Url
		{
			get;
			set;
		}

		public string RequestTemplate
		{
			get;
			set;
		}

		#endregion
	}
}
