using System;
using System.IO;
using System.Linq;
using Tests;
using GarveVik;
using GarveVik.Operations.Camera;
using Xunit;

namespace GarveVikTests
{
    /// <summary>stubs/Camera counting the passages of an events file written here.</summary>
    public class CCameraServer : CStandIn
    {
        public static readonly string[] Events = {
            "2026-01-05 07:10:00 in", "2026-01-05 07:40:00 in", "2026-01-05 08:05:00 out",
            "2026-01-05 23:59:59 in", "2026-01-06 00:00:00 out", "2026-01-07 12:00:00 in" };
        static readonly string EventsFile = Path.Combine(Path.GetTempPath(), "garvevik-events-" + Guid.NewGuid().ToString("N") + ".txt");

        public CCameraServer() : base("dotnet", "\"" + StubDll("Camera") + "\" --port {0} --events " + Write()) { }

        static string Write()
        {
            File.WriteAllLines(EventsFile, Events);
            return EventsFile;
        }

        /// <summary>The passages in the events file on a day, in an hour (-1: all day).</summary>
        public static int Count(string Day, int Hour, string Direction)
        {
            return Events.Count(Event => Event.StartsWith(Day) && Event.EndsWith(" " + Direction) && (Hour < 0 || int.Parse(Event.Substring(11, 2)) == Hour));
        }

        public override void Dispose()
        {
            base.Dispose();
            File.Delete(EventsFile);
        }
    }

    public class CameraTests : IClassFixture<CCameraServer>
    {
        private readonly COperator Operator = new COperator { DisplayErrorMessage = false };

        public CameraTests(CCameraServer Camera)
        {
            Operator.Camera.Url = "http://127.0.0.1:" + Camera.Port;
        }

        /// <summary>The counting camera: a day in hourly slots, walked with the cursor, counts as in the events file.</summary>
        [Fact]
        public void GetVisitsAtDateCountsEachHour()
        {
            IResult Result = Operator.Camera.GetVisitsAtDate("2026-01-05", "1h");

            Assert.True(Result != null, Operator.ErrorMessage);
            Assert.Equal(24, Result.Count);
            for (int Hour = 0; Result.MoveToNext(); Hour++) {
                Assert.Equal(CCameraServer.Count("2026-01-05", Hour, "in"), Result.InCount);
                Assert.Equal(CCameraServer.Count("2026-01-05", Hour, "out"), Result.OutCount);
                Assert.Equal(new DateTime(2026, 1, 5).AddHours(Hour).ToString("yyyy-MM-dd HH:mm"), Result.FromDate);
                Assert.Equal(new DateTime(2026, 1, 5).AddHours(Hour + 1).ToString("yyyy-MM-dd HH:mm"), Result.ToDate);
            }
        }

        /// <summary>
        /// Several days (dates that don't parse are dropped) and an interval, a whole day a slot: the
        /// slot ending at midnight ends on the next day; Restart walks the cursor again.
        /// </summary>
        [Fact]
        public void GetVisitsAtDatesAndInterval()
        {
            IResult Dates = Operator.Camera.GetVisitsAtDates("2026-01-05,inget datum,2026-01-07", "");
            IResult Interval = Operator.Camera.GetVisitsAtDateInterval("2026-01-05", "2026-01-07", "1d");

            Assert.Equal(2, Dates.Count);
            Assert.Equal(3, Interval.Count);
            foreach (string Day in new[] { "2026-01-05", "2026-01-06", "2026-01-07" }) {
                Assert.True(Interval.MoveToNext());
                Assert.Equal(Day + " 00:00", Interval.FromDate);
                Assert.Equal(DateTime.Parse(Day).AddDays(1).ToString("yyyy-MM-dd 00:00"), Interval.ToDate);
                Assert.Equal(CCameraServer.Count(Day, -1, "in"), Interval.InCount);
                Assert.Equal(CCameraServer.Count(Day, -1, "out"), Interval.OutCount);
            }
            Assert.False(Interval.MoveToNext());
            Assert.Equal(0, Interval.InCount);
            Interval.Restart();
            Assert.Equal("", Interval.FromDate);
            Assert.True(Interval.MoveToNext());
            Assert.Equal("2026-01-05 00:00", Interval.FromDate);
        }

        /// <summary>A refused request (no valid date) and an unreachable camera give null and the reason.</summary>
        [Fact]
        public void FailedRequestsGiveNullAndTheError()
        {
            Assert.Null(Operator.Camera.GetVisitsAtDate("inget datum", "1h"));
            Assert.Contains("400", Operator.ErrorMessage);

            Operator.Camera.Url = "http://127.0.0.1:1";
            Assert.Null(Operator.Camera.GetVisitsAtDates("2026-01-05", "1h"));
            Assert.NotEqual("", Operator.ErrorMessage);
        }
    }
}
