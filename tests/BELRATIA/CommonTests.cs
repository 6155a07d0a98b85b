/*
 * Checks BELRATIA's CSystem path and clock helpers and CConverter's reading of database values and
 * user text, including fallback values for input it cannot read.
 */
using System;
using System.IO;
using BELRATIA.Common;
using Xunit;

namespace BelratiaTests
{
    public class CommonTests
    {
        [Fact]
        public void SystemBuildsPathsBesideTheLibrary()
        {
            var System = CSystem.Instance;
            string Library = typeof(CSystem).Assembly.Location;
            Assert.Equal("BELRATIA", System.GetLibraryName());
            // Relative references are built in the folder of the BELRATIA assembly, below the
            // given subfolder.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(Library), "Data", "a.xml"), System.BuildLibraryReference("a.xml", "Data"));
            string Rooted = Path.Combine(Path.GetTempPath(), "b.txt");
            // A rooted path comes back unchanged.
            Assert.Equal(Rooted, System.BuildProgramReference(Rooted));
            Assert.True(File.Exists(System.GetProgramReference()));

            long Before = System.GetTime();
            global::System.Threading.Thread.Sleep(30);
            // The range around a 30 ms sleep shows GetTime counts milliseconds, with room left for
            // a coarse clock.
            Assert.InRange(System.GetTime() - Before, 20, 5000);
        }

        [Fact]
        public void ConverterReadsDatabaseValuesAndUserText()
        {
            var Converter = CConverter.Instance;
            Assert.Equal(7, Converter.ObjectToInt(DBNull.Value, 7));
            Assert.Equal(12, Converter.ObjectToInt(12m, 0));
            Assert.Null(Converter.ObjectToDecimal(null));
            // Text with trailing letters is rejected and gives the fallback.
            Assert.Equal(-1, Converter.StringToInt("12a", -1));
            // Both a comma and a dot work as the decimal separator.
            Assert.Equal(-1234.5m, Converter.StringToDecimal("-1234,50"));
            Assert.Equal(1234.5m, Converter.StringToDecimal("1234.50", 0));
            Assert.Equal(new DateTime(2026, 1, 5, 10, 0, 0), Converter.StringToDateTime("2026-01-05 10:00"));
            Assert.Equal(new TimeSpan(8, 30, 0), Converter.StringToTimeSpan("08:30", TimeSpan.Zero));
        }
    }
}
