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
            Assert.Equal(Path.Combine(Path.GetDirectoryName(Library), "Data", "a.xml"), System.BuildLibraryReference("a.xml", "Data"));
            string Rooted = Path.Combine(Path.GetTempPath(), "b.txt");
            Assert.Equal(Rooted, System.BuildProgramReference(Rooted));
            Assert.True(File.Exists(System.GetProgramReference()));

            long Before = System.GetTime();
            global::System.Threading.Thread.Sleep(30);
            Assert.InRange(System.GetTime() - Before, 20, 5000);
        }

        [Fact]
        public void ConverterReadsDatabaseValues()
        {
            var Converter = CConverter.Instance;
            Assert.Equal(7, Converter.ObjectToInt(DBNull.Value, 7));
            Assert.Equal(12, Converter.ObjectToInt(12m, 0));
            Assert.Equal(5, Converter.ObjectToInt((short)5, 0));
            Assert.Equal(1, Converter.ObjectToInt(true, 0));
            Assert.Equal(-1, Converter.ObjectToInt(1e20, -1));
            Assert.Equal(3, Converter.ObjectToInt(" 3 ", 0));
            Assert.Equal(2.5, Converter.ObjectToDouble(2.5f, 0));
            Assert.Null(Converter.ObjectToDecimal(null));
            Assert.Equal(12.5m, Converter.ObjectToDecimal("12,5", 0));
            Assert.Null(Converter.ObjectToString(DBNull.Value));
            Assert.Equal("1.5", Converter.ObjectToString(1.5m, ""));
            Assert.Equal(new DateTime(2026, 1, 5), Converter.ObjectToDateTime("2026-01-05", DateTime.MinValue));
        }

        [Fact]
        public void ConverterParsesUserText()
        {
            var Converter = CConverter.Instance;
            Assert.Null(Converter.StringToInt(""));
            Assert.Equal(-1, Converter.StringToInt("12a", -1));
            Assert.Equal(120, Converter.StringToInt("00120", 0));
            Assert.Equal(123456789012L, Converter.StringToLong("123456789012"));
            Assert.Equal(-1234.5m, Converter.StringToDecimal("-1234,50"));
            Assert.Equal(1234.5m, Converter.StringToDecimal("1234.50", 0));
            Assert.Equal(0.75, Converter.StringToDouble("0,75"));
            Assert.Null(Converter.StringToDouble(null));
            Assert.Equal(new DateTime(2026, 1, 5, 10, 0, 0), Converter.StringToDateTime("2026-01-05 10:00"));
            Assert.Equal(new DateTime(2026, 1, 5), Converter.StringToDateTime("20260105"));
            Assert.Null(Converter.StringToDateTime("igår"));
            Assert.Equal(new TimeSpan(8, 30, 0), Converter.StringToTimeSpan("08:30", TimeSpan.Zero));
            Assert.Equal(TimeSpan.Zero, Converter.StringToTimeSpan("  :  ", TimeSpan.Zero));
        }
    }
}
