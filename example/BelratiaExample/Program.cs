/*
 * Builds an SQL SELECT from nested conditions and prints its text. It then saves settings to a
 * temporary file and loads them back, compares a version given on the command line with 1.4.2, and
 * shows CConverter on sample strings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BELRATIA.Common;
using BELRATIA.Data.Condition;
using BELRATIA.Data.Query;
using BELRATIA.Misc;
using BELRATIA.Settings;

namespace BelratiaExample
{
    /// <summary>
    /// Settings kept as "name=value" lines in a text file.
    /// </summary>
    class CFileSettings : CSettings
    {
        private readonly string FileName;
        /// <summary>
        /// Holds the name/value pairs between the hooks. PreLoad or PreSave must fill it before
        /// LoadSetting or SaveSetting runs. After Cleanup it is null.
        /// </summary>
        private Dictionary<string, string> Values;

        public CFileSettings(string FileName) { this.FileName = FileName; }

        [CSetting] public string Company = "Föreningen";
        [CSetting] public int CompanyId = 1;
        [CSetting("Moms")] public decimal VatRate = 0.25m;
        [CSetting] public DateTime LastImport = new DateTime(2026, 1, 5, 10, 0, 0);

        protected override void PreLoad()
        {
            // Each line splits only at its first '=', so a value may hold '='. A line without '='
            // fails on Parts[1], and a repeated name makes ToDictionary throw.
            Values = File.Exists(FileName)
                ? File.ReadAllLines(FileName).Select(Line => Line.Split(new[] { '=' }, 2)).ToDictionary(Parts => Parts[0], Parts => Parts[1])
                : new Dictionary<string, string>();
        }

        protected override void PreSave() { Values = new Dictionary<string, string>(); }
        /// <summary>
        /// Writes one "name=value" line per pair, in the dictionary's order.
        /// </summary>
        protected override void PostSave() { File.WriteAllLines(FileName, Values.Select(Pair => Pair.Key + "=" + Pair.Value)); }
        protected override void PostLoad() { }
        protected override void Cleanup() { Values = null; }

        protected override string LoadSetting(string Name, string DefaultValue)
        {
            string Value;
            // A name missing from the file keeps the default it was given.
            return Values.TryGetValue(Name, out Value) ? Value : DefaultValue;
        }

        protected override void SaveSetting(string Name, string Value) { Values[Name] = Value; }
    }

    static class Program
    {
        static void Main(string[] Arguments)
        {
            // Conditions and a SELECT built as text (the query runs only when executed).
            var Customers = new CConditionOr();
            Customers.AddCondition("tfKundNr = 1001");
            Customers.AddCondition("tfKundNr = 1002");
            var Where = new CConditionAnd();
            Where.AddCondition(Customers);
            Where.AddCondition("tfSlutbetald = 0");

            // The connection has no connection string; the command is only prepared and its text
            // printed, never executed.
            var Query = new CQuerySelect(new SqlConnection())
                .AddTable("Faktura")
                .AddColumn("tfFakturaNr")
                .AddColumn("tfSummaInkl")
                .AddCondition(Where)
                .AddOrder("tfFakturaNr");
            Query.Limit = 10;
            Query.PrepareQuery();
            Console.WriteLine("Query:    " + Query.Command.CommandText);

            // Settings round trip through a file.
            string FileName = Path.Combine(Path.GetTempPath(), "BelratiaExample.settings");
            // The initializer runs after the field initializers, so Company and LastImport keep
            // their initial values.
            var Settings = new CFileSettings(FileName) { CompanyId = 7, VatRate = 0.12m };
            Settings.Save();
            Console.WriteLine("Settings: " + string.Join(" | ", File.ReadAllLines(FileName)));
            // A fresh object starts from the field initializers; Load is expected to replace them
            // with what the file holds.
            var Loaded = new CFileSettings(FileName);
            Loaded.Load();
            Console.WriteLine("Loaded:   CompanyId={0} Moms={1} LastImport={2:yyyy-MM-dd HH:mm}", Loaded.CompanyId, Loaded.VatRate, Loaded.LastImport);

            // Version comparison: the installed version against the one asked for.
            var Installed = new CVersion(1, 4, 2);
            var Required = ParseVersion(Arguments.Length > 0 ? Arguments[0] : "1.10.0");
            Console.WriteLine("Version:  {0} < {1}: {2}, {0} != {1}: {3}", Installed, Required, Installed < Required, Installed != Required);

            // Text from a user or a file, with "," or "." as decimal separator.
            Console.WriteLine("Convert:  \"1234,50\" -> {0}, \"20260105\" -> {1:yyyy-MM-dd}, \"x\" -> {2}",
                CConverter.Instance.StringToDecimal("1234,50"), CConverter.Instance.StringToDateTime("20260105"),
                CConverter.Instance.StringToInt("x", -1));
        }

        static CVersion ParseVersion(string Text)
        {
            // Padding with zeros fills up missing parts: "1.10" becomes 1, 10, 0, 0, 0 and yields
            // 1.10.0, and "2" yields 2.0.0. Parts after the third are dropped.
            int[] Parts = Text.Split('.').Select(Part => CConverter.Instance.StringToInt(Part, 0)).Concat(new[] { 0, 0, 0 }).ToArray();
            return new CVersion(Parts[0], Parts[1], Parts[2]);
        }
    }
}
