/*
 * Each public Object method hands its value to ObjectTo together with the matching String parser,
 * so database text and user text are read by the same rules. The String methods parse with the
 * invariant culture and return null when parsing fails. Each overload that takes a Default applies
 * ?? to the nullable form. All callers share the one instance reached through Instance.
 */
using System;
using System.Globalization;

namespace BELRATIA.Common
{
    /// <summary>
    /// Safe conversions of database values and user text. Null, DBNull and anything that does not
    /// convert give null or the given default, never an exception. Number text may use "," or "."
    /// as decimal separator.
    /// </summary>
    public sealed class CConverter
    {
        #region Constructors

        /// <summary>
        /// Private, so the only instance is the one CSingleton creates.
        /// </summary>
        private CConverter()
        {

        }

        #endregion

        #region Methods (Public, Object)

        public int ObjectToInt(object Object, int Default)
        {
            // Example: a boxed long 42 gives 42. A long 5000000000 overflows int, so ObjectTo
            // gives null and Default is returned.
            return ObjectTo<int>(Object, StringToInt) ?? Default;
        }

        public double ObjectToDouble(object Object, double Default)
        {
            return ObjectTo<double>(Object, StringToDouble) ?? Default;
        }

        public decimal? ObjectToDecimal(object Object)
        {
            // Text "3,5" is read by StringToDecimal and gives 3.5; a boxed double 3.5 goes through
            // Convert instead.
            return ObjectTo<decimal>(Object, StringToDecimal);
        }

        public decimal ObjectToDecimal(object Object, decimal Default)
        {
            return ObjectToDecimal(Object) ?? Default;
        }

        public DateTime ObjectToDateTime(object Object, DateTime Default)
        {
            return ObjectTo<DateTime>(Object, StringToDateTime) ?? Default;
        }

        /// <summary>
        /// Null and DBNull give null; numbers are written with the invariant format.
        /// </summary>
        public string ObjectToString(object Object)
        {
            if (Object == null || Object is DBNull)
                return null;
            // Dates are also written in the invariant culture's format, which StringToDateTime's
            // general parse reads back.
            return Convert.ToString(Object, CultureInfo.InvariantCulture);
        }

        public string ObjectToString(object Object, string Default)
        {
            return ObjectToString(Object) ?? Default;
        }

        #endregion

        #region Methods (Public, String)

        public int? StringToInt(string String)
        {
            int Value;
            // NumberStyles.Integer allows a sign and surrounding white space but no separators, so
            // "12.0" and "1,000" both give null.
            if (String != null && int.TryParse(String, NumberStyles.Integer, CultureInfo.InvariantCulture, out Value))
                return Value;
            return null;
        }

        public int StringToInt(string String, int Default)
        {
            return StringToInt(String) ?? Default;
        }

        public long? StringToLong(string String)
        {
            long Value;
            if (String != null && long.TryParse(String, NumberStyles.Integer, CultureInfo.InvariantCulture, out Value))
                return Value;
            return null;
        }

        public long StringToLong(string String, long Default)
        {
            return StringToLong(String) ?? Default;
        }

        public decimal? StringToDecimal(string String)
        {
            decimal Value;
            // Every "," becomes "." before parsing, so "3,5" and "3.5" both give 3.5.
            // NumberStyles.Float allows an exponent such as "1e3" but no thousands separators.
            if (String != null && decimal.TryParse(String.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out Value))
                return Value;
            return null;
        }

        public decimal StringToDecimal(string String, decimal Default)
        {
            return StringToDecimal(String) ?? Default;
        }

        public double? StringToDouble(string String)
        {
            double Value;
            // Uses the same "," to "." replacement and NumberStyles.Float as StringToDecimal.
            if (String != null && double.TryParse(String.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out Value))
                return Value;
            return null;
        }

        /// <summary>
        /// Takes ISO text such as "2026-01-05 10:00" (any invariant-culture form) and the compact
        /// forms "20260105" and "20260105 10:00".
        /// </summary>
        public DateTime? StringToDateTime(string String)
        {
            DateTime Value;
            if (String == null)
                return null;
            // The exact compact formats are tried first, on the trimmed text, and their hours are
            // 24-hour HH. Any other text falls through to the general parse.
            if (DateTime.TryParseExact(String.Trim(), CompactDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out Value))
                return Value;
            // The general parse gets the untrimmed text; AllowWhiteSpaces covers the spaces that
            // Trim removed above.
            if (DateTime.TryParse(String, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out Value))
                return Value;
            return null;
        }

        public DateTime StringToDateTime(string String, DateTime Default)
        {
            return StringToDateTime(String) ?? Default;
        }

        /// <summary>
        /// Takes "hh:mm", "hh:mm:ss" and "d.hh:mm:ss".
        /// </summary>
        public TimeSpan? StringToTimeSpan(string String)
        {
            TimeSpan Value;
            // TimeSpan.TryParse reads a plain number as days, so "2" gives two days, not two
            // hours.
            if (String != null && TimeSpan.TryParse(String.Trim(), CultureInfo.InvariantCulture, out Value))
                return Value;
            return null;
        }

        public TimeSpan StringToTimeSpan(string String, TimeSpan Default)
        {
            return StringToTimeSpan(String) ?? Default;
        }

        #endregion

        #region Methods (Private)

        /// <summary>
        /// Text goes through the matching string parser; other values (Int16/32/64, decimal,
        /// double, ...) through Convert, where an overflow or a type that does not convert gives
        /// null.
        /// </summary>
        private T? ObjectTo<T>(object Object, Func<string, T?> Parse) where T : struct
        {
            // ADO.NET reports a NULL column as DBNull.Value, so it maps to null just like a real
            // null.
            if (Object == null || Object is DBNull)
                return null;
            // Strings skip Convert, so text such as "3,5" gets the parser's comma handling.
            if (Object is string)
                return Parse((string)Object);
            try
            {
                // Convert rounds fractions to the nearest integer, with halves going to the even
                // one: for int, a double 12.7 gives 13 and 2.5 gives 2.
                return (T)Convert.ChangeType(Object, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Overflow, invalid casts and format failures are all caught, so the caller only
                // ever sees null.
                return null;
            }
        }

        /// <summary>
        /// StringToDateTime's exact parse uses these formats, matched in the invariant culture.
        /// </summary>
        private static readonly string[] CompactDateFormats = { "yyyyMMdd", "yyyyMMdd HH:mm", "yyyyMMdd HH:mm:ss" };

        #endregion

        #region Attributes (Public)

        public static CConverter Instance
        {
            get
            {
                // The nested class's static constructor runs on first access, so the instance is
                // created lazily, and the runtime creates it once even across threads.
                return CSingleton.Instance;
            }
        }

        #endregion

        #region Classes (Private)

        private static class CSingleton
        {
            public static readonly CConverter Instance;

            static CSingleton()
            {
                Instance = new CConverter();
            }
        }

        #endregion
    }
}
