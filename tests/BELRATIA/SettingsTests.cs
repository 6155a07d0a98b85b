/*
 * Exercises CSettings' reflection over CSetting fields and properties, using an in-memory
 * dictionary as the store. Save turns each value into invariant text and passes it to SaveSetting.
 * Load reads each value back through LoadSetting, where a missing name returns the default passed
 * in. Values that fail to convert leave their fields unchanged, and Cleanup runs even when a load
 * hook throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BELRATIA.Settings;
using Xunit;

namespace BelratiaTests
{
    public class SettingsTests
    {
        class CTestSettings : CSettings
        {
            /// <summary>
            /// Save and Load reach storage only through this dictionary, so a test can seed or
            /// inspect the raw text; assigning another instance's Store makes the two share it.
            /// </summary>
            public Dictionary<string, string> Store = new Dictionary<string, string>();
            public bool FailPreLoad;
            /// <summary>
            /// Counts Cleanup calls, so the tests can show that Load runs it once, also when
            /// loading fails.
            /// </summary>
            public int CleanupCount;

            [CSetting] public int Count = 7;
            [CSetting("Ratio")] public double RatioField = 0.5;
            [CSetting] public bool Enabled;
            [CSetting] public int? Optional = 3;
            /// <summary>
            /// The milliseconds are dropped on save, as the first test shows.
            /// </summary>
            [CSetting] public DateTime When = new DateTime(2024, 2, 29, 13, 45, 10, 999);
            [CSetting] public Color Colour = Color.Red;
            [CSetting] public decimal Money = 1.25m;
            /// <summary>
            /// A property rather than a field, showing that properties carry the attribute too.
            /// </summary>
            [CSetting] public string Name { get; set; } = "x";
            public int NotASetting = 1;

            protected override void Cleanup() { CleanupCount++; }
            protected override void PreLoad() { if (FailPreLoad) throw new InvalidOperationException("PreLoad"); }
            protected override void PostLoad() { }
            protected override void PreSave() { }
            protected override void PostSave() { }

            protected override string LoadSetting(string Name, string DefaultValue)
            {
                string Value;
                // A missing name returns the default the base class passes, which is how absent
                // settings keep their values.
                return Store.TryGetValue(Name, out Value) ? Value : DefaultValue;
            }

            protected override void SaveSetting(string Name, string Value) { Store[Name] = Value; }
        }

        class CDaySettings : CTestSettings
        {
            /// <summary>
            /// An enum type for which Save has no converter.
            /// </summary>
            [CSetting] public DayOfWeek Day = DayOfWeek.Friday;
        }

        [Fact]
        public void SaveWritesInvariantTextAndLoadReadsItBack()
        {
            var Settings = new CTestSettings { Enabled = true, Optional = null, Name = "Åsa" };
            Settings.Save();

            Assert.Equal("7", Settings.Store["Count"]);
            Assert.Equal("0.5", Settings.Store["Ratio"]);
            Assert.Equal("true", Settings.Store["Enabled"]);
            // A null nullable is saved as the empty string and loads back as null.
            Assert.Equal("", Settings.Store["Optional"]);
            // Seconds precision only: the 10.999 seconds of the default are written as 10.
            Assert.Equal("2024-02-29 13:45:10", Settings.Store["When"]);
            Assert.Equal("Red", Settings.Store["Colour"]);
            // Only members with the attribute are written.
            Assert.False(Settings.Store.ContainsKey("NotASetting"));

            var Loaded = new CTestSettings { Store = Settings.Store };
            Loaded.Load();
            Assert.True(Loaded.Enabled);
            Assert.Null(Loaded.Optional);
            Assert.Equal("Åsa", Loaded.Name);
            // So the loaded time lacks the 999 ms that the default had.
            Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 10), Loaded.When);
            // One Load ran Cleanup once.
            Assert.Equal(1, Loaded.CleanupCount);
        }

        [Fact]
        public void LoadTakesCommaDecimalsAndKeepsMissingAndCorruptValues()
        {
            var Settings = new CTestSettings();
            // Load accepts comma decimals as well as the invariant dot.
            Settings.Store["Ratio"] = "1,5";
            Settings.Store["Money"] = "2,75";
            Settings.Store["Count"] = "abc";
            Settings.Store["Enabled"] = "TRUE";
            Settings.Load();

            Assert.Equal(1.5, Settings.RatioField);
            Assert.Equal(2.75m, Settings.Money);
            // abc does not parse, so the default 7 stays.
            Assert.Equal(7, Settings.Count);
            // TRUE parses regardless of case.
            Assert.True(Settings.Enabled);
            // Optional has no stored value, so it keeps 3.
            Assert.Equal(3, Settings.Optional);
            // Compared by ARGB, because Color equality also compares how the colour was created,
            // not only its value.
            Assert.Equal(Color.Red.ToArgb(), Settings.Colour.ToArgb());
        }

        [Fact]
        public void SaveFailsForATypeWithoutConverterAndKeepsTheStoredValue()
        {
            var Settings = new CDaySettings();
            Settings.Store["Day"] = "Monday";

            // Exactly Exception, raised by the Day field's missing converter.
            Assert.Throws<Exception>(() => Settings.Save());
            // The store still holds Monday, so Save did not overwrite Day.
            Assert.Equal("Monday", Settings.Store["Day"]);
        }

        [Fact]
        public void CleanupRunsWhenPreLoadThrows()
        {
            var Settings = new CTestSettings { FailPreLoad = true };
            Settings.Store["Count"] = "9";

            Assert.Throws<InvalidOperationException>(() => Settings.Load());
            Assert.Equal(1, Settings.CleanupCount);
            // The stored 9 was never applied after PreLoad threw.
            Assert.Equal(7, Settings.Count);
        }
    }
}
