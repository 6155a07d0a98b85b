/*
 * Base class that turns names, registration numbers, prices, dates, times and colours into fixed
 * display strings; null or empty input gives "".
 */
using Alvimex.ExtensionMethods;
using System;
using System.Text.RegularExpressions;

namespace Alvimex.Common
{
public abstract class CFormatter
{
	protected CFormatter() { }

	public string FormatName(string FirstName, string LastName)
	{
		return string.Format("{0} {1}", FirstName, LastName).Trim();
	}

	public string FormatRegNr(string RegNr)
	{
		if (string.IsNullOrEmpty(RegNr))
			return "";

		// Uppercases, strips everything but letters and digits, then separates each run of letters
		// from each run of digits: "abc-123" becomes "ABC123" and then "ABC 123".
		RegNr = RegNr.ToUpper();

		RegNr = Regex.Replace(RegNr, "[^A-Z0-9]+", "");
		RegNr = Regex.Replace(RegNr, "([A-Z]+|[0-9]+)", Match => Match.Value + " ");
		RegNr = RegNr.Trim();

		return RegNr;
	}

	public string FormatPrice(decimal? Price, bool AddUnit = false)
	{
		if (Price == null)
			return "";

		// Formats with two decimals and turns any comma into a dot, so 12.5 gives "12.50" even
		// under a culture that writes a comma.
		return Price.Value.ToString("0.00").Replace(",", ".") + (AddUnit ? " kr" : "");
	}

	public string FormatDate(DateTime? Date)
	{
		if (Date == null)
			return "";

		return Date.Value.ToString("yyyy-MM-dd");
	}

	public string FormatTime(TimeSpan? Time, bool IncludeSeconds = false)
	{
		if (Time == null)
			return "";

		var DateTime = Time.Value.ToDateTime();

		return DateTime.ToString(IncludeSeconds ? "HH:mm:ss" : "HH:mm");
	}

	public string FormatDateTime(DateTime? DateTime, bool IncludeSeconds = false, bool IgnoreTimeIfZero = false)
	{
		if (DateTime == null)
			return "";

		var Value = DateTime.Value;

		// When asked, values that look like midnight drop the time part; only hour and minute are
		// checked, so 00:00:30 also counts.
		if (IgnoreTimeIfZero && DateTime.Value.Hour == 0 && DateTime.Value.Minute == 0)
			return Value.ToString("yyyy-MM-dd");

		return Value.ToString(IncludeSeconds ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm");
	}

	public string FormatColor(string Color, bool IncludeHash = false)
	{
		// Keeps only hex digits, lowercased: "#FFAA00" gives "ffaa00", and any result that isn't
		// six digits long gives "".
		Color = Regex.Replace((Color ?? "").ToLower(), "[^0-9a-f]+", "");

		if (Color.Length != 6)
			return "";

		if (!IncludeHash)
			return Color;

		return "#" + Color;
	}
}

}
