/*
 * Checks Alvimex helpers that need no server or display: argument parsing, common string and hash
 * helpers, formatting, seeded random numbers, caching, interval filters, template variables, paths
 * and URLs outside a web request, CQueryHelper's SQL text, and the ToSafe conversion extensions.
 * The three empty subclasses exist only so that CFormatter, CRandom and CSystem can be created,
 * CRandom with a fixed seed of 7.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Alvimex.Application;
using Alvimex.Common;
using Alvimex.Data;
using Alvimex.ExtensionMethods;
using Xunit;

namespace AlvimexTests
{
	public class CHelpersTests
	{
		class CTestFormatter : CFormatter { }
		class CTestRandom : CRandom { public CTestRandom() : base(7) { } }
		class CTestSystem : CSystem { }

		[Fact]
		public void ArgumentCollection_JoinsWordsAndLastOptionWins()
		{
			// The leading word before any option never becomes a key.
			var Arguments = new CArgumentCollection(new[] { "ignored", "-Out", "a", "b", "-V", "-OUT", "c", "d" });

			// Words after an option are joined with spaces, and option names are matched without
			// regard to case, so "-OUT c d" replaces "-Out a b".
			Assert.Equal("c d", Arguments["out"]);
			// An option with no words gives "", and one that was never given gives null.
			Assert.Equal("", Arguments["v"]);
			Assert.Null(Arguments["x"]);
			Assert.Equal(new[] { "out", "v" }, Arguments.Select(A => A.Key).OrderBy(K => K));
		}

		[Fact]
		public void Helpers_CommonFormatterRandomCache()
		{
			var Common = Alvimex.CCommon.Instance;
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Common.HashMD5("abc"));
			Assert.Equal("a-b", Common.JoinNonEmpty("-", "a", "", null, "b"));
			Assert.Equal("x", Common.Coalesce("", null, "x"));
			// SafeFunction swallows the exception and returns default(int).
			Assert.Equal(0, Common.SafeFunction<int>(() => { throw new Exception(); }));

			var Formatter = new CTestFormatter();
			Assert.Equal("ABC 12 D", Formatter.FormatRegNr("abc-12d"));
			Assert.Equal("12.50 kr", Formatter.FormatPrice(12.5m, true));
			Assert.Equal("07:05", Formatter.FormatTime(new TimeSpan(7, 5, 0)));
			// The time part is left out even though the seconds are 30, as the expected text
			// shows.
			Assert.Equal("2024-03-01", Formatter.FormatDateTime(new DateTime(2024, 3, 1, 0, 0, 30), IgnoreTimeIfZero: true));
			Assert.Equal("#ff00aa", Formatter.FormatColor("#FF00aa", true));

			var Random = new CTestRandom();
			// The upper bound is exclusive: all 50 draws lie between 10 and 19.
			Assert.All(Enumerable.Range(0, 50).Select(I => Random.Int64(10, 20)), V => Assert.InRange(V, 10, 19));

			var Calls = 0;
			// The factory returns null, but it still runs only once, so null results are cached
			// too.
			var Cache = new CCache<string, string>(K => { Calls++; return null; });
			Assert.Null(Cache["a"]);
			Assert.Null(Cache["a"]);
			Assert.Equal(1, Calls);
			Assert.Equal("Text", new CListItem<int>("Text", 1).ToString());
		}

		[Fact]
		public void IntervalFilter_SplitsFieldsAndRanges()
		{
			// Commas split the entries, and only the first hyphen splits a range, with spaces
			// trimmed, so "2-3-4" runs from "2" to "3-4".
			var Filter = new CIntervalFilter<string>("1 - 5,8,2-3-4", V => V);
			var Intervals = Filter.Intervals.ToList();

			Assert.Equal(3, Intervals.Count);
			Assert.True(Intervals[0].IsInterval);
			Assert.Equal(new[] { "1", "5" }, new[] { Intervals[0].FromValue, Intervals[0].ToValue });
			Assert.False(Intervals[1].IsInterval);
			Assert.Equal("8", Intervals[1].Value);
			Assert.Equal(new[] { "2", "3-4" }, new[] { Intervals[2].FromValue, Intervals[2].ToValue });
		}

		[Fact]
		public void VariableCollection_BuildsTemplatesFromLocalAndParent()
		{
			// The parent resolves names it does not hold through this function, here only Land.
			var Parent = new CVariableCollection(Name => Name == "Land" ? "Sverige" : null);
			Parent["Name"] = "Parent";
			Parent["City"] = "Lund";
			var Variables = new CVariableCollection(Parent);
			// Names ignore case: NAME is set here and {name} reads it.
			Variables["NAME"] = "A & B";
			// The true flag makes Html a raw value that is not HTML-encoded.
			Variables["Html", true] = "<b>x</b>";

			// Newlines become <br />, & is encoded, values missing here come from the parent and
			// its function, and an unknown {Missing} is left as it is.
			Assert.Equal("A &amp; B<br />i Lund, Sverige {Missing} <b>x</b>", Variables.BuildHtmlText("{name}\ni {City}, {Land} {Missing} {Html}", true));
			Assert.Equal("A & B", Variables.BuildRawText("{Name}"));

			// Setting a local value to null removes it, so the parent's value shows through again.
			Variables["Name"] = null;
			Assert.Equal("Parent", Variables["name"]);
		}

		[Fact]
		public void VariableCollection_EncodesVariablesByTheirOwnFlags()
		{
			var Variables = new CVariableCollection();
			Variables["Name"] = "<i>\nx";

			// A raw HTML template with encoded variables, and the other way round.
			Assert.Equal("<p>&lt;i&gt;<br />x</p>", Variables.BuildText("<p>{Name}</p>", false, false, true, true));
			Assert.Equal("&lt;p&gt;<i>\nx", Variables.BuildText("<p>{Name}", true, false, false, false));
		}

		[Fact]
		public void System_PathsAndWebUrlsOutsideARequest()
		{
			var System = new CTestSystem();

			// Null and empty parts are skipped; in the next case a rooted part restarts the path.
			Assert.Equal(global::System.IO.Path.Combine("/a", "b", "c"), System.BuildPath("/a", "b", null, "", "c"));
			Assert.Equal("/d", System.BuildPath("/a", "b", "/d"));
			Assert.True(global::System.IO.Directory.Exists(System.AssemblyPath));
			// Outside a web request the URL helpers return "" and the virtual path is null.
			Assert.Equal("", System.ResolveUrl("~/a"));
			Assert.Equal("", System.Content("~/a"));
			Assert.Equal("", System.Action("Index", "Home"));
			Assert.Null(System.WebApplicationVirtualPath);
		}

		[Fact]
		public void QueryHelper_ValuesExpressionsAndTypeNames()
		{
			var Query = new CQueryHelper();

			Assert.Equal("'O''Neil'", Query.SafeValue("O'Neil"));
			Assert.Equal("NULL", Query.SafeValue((int?)null));
			Assert.Equal("[Order] AS O", Query.SafeName("[Order]", "O"));
			Assert.Equal("(A = 1 OR B = 2)", Query.Or("A = 1", "B = 2"));
			// In with no values yields a condition that is always false.
			Assert.Equal("1 = 0", Query.In("X"));
			Assert.Equal("CASE X WHEN 1 THEN 'a' ELSE 'c' END", Query.Switch("X", "1", "'a'", "'c'"));
			Assert.Equal("BIGINT IDENTITY", Query.AutoIncrement64);
			Assert.Equal("NCHAR(10)", Query.String(10, true));
			// Size 0 means MAX.
			Assert.Equal("VARBINARY(MAX)", Query.Binary(0));
		}

		[Theory]
		[InlineData("sv-SE")]
		[InlineData("fi-FI")]
		[InlineData("nb-NO")]
		public void QueryHelper_ValuesDoNotFollowTheCulture(string Culture)
		{
			// The culture is restored in finally so later tests on this thread keep their own.
			var Saved = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo(Culture);
				var Query = new CQueryHelper();

				// Even cultures that write decimals with a comma give dashed dates and a dot as
				// decimal separator.
				Assert.Equal("'2024-01-02 10:30:05'", Query.SafeValue(new DateTime(2024, 1, 2, 10, 30, 5)));
				Assert.Equal("2.5", Query.SafeValue(2.5m));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = Saved;
			}
		}

		[Fact]
		public void Extensions_SafeConversionsAndDictionary()
		{
			Assert.Null(DBNull.Value.ToSafeInt32());
			Assert.Equal(true, 2L.ToSafeBool());
			// 3.7 is truncated to 3, not rounded.
			Assert.Equal((short)3, 3.7.ToSafeInt16());
			// A string is not parsed and gives null.
			Assert.Null("1".ToSafeInt32());
			Assert.Equal("x", 5.ToSafeType("x"));
			Assert.Equal(new TimeSpan(1, 2, 0), new DateTime(2020, 1, 1, 1, 2, 0).ToSafeTimeSpan());

			var Dictionary = new Dictionary<string, int> { { "a", 1 } };
			Assert.Equal(0, Dictionary.TryGetValue("b", 0));
			Assert.Null(Dictionary.TryGetValue("b", (int?)null));
			// With a null dictionary the value factory supplies the result.
			Assert.Equal(9, ((IDictionary<string, int>)null).TryGetValue2("a", () => 9));
		}

		[Fact]
		public void Extensions_SafeConversionsGiveNullForADecimalOutOfRange()
		{
			// Decimals outside the target range give null instead of overflowing.
			Assert.Null(40000m.ToSafeInt16());
			Assert.Null(3000000000m.ToSafeInt32());
		}
	}
}
