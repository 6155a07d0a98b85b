using System;
using BELRATIA.Data2;
using System.Data;
using BELRATIA.Data2.Syntaxes;
using BELRATIA.Data2.Connections;

namespace BELRATIA.Data2.Queries
{
    /// <summary>
    /// Represents a query that has values.
    /// </summary>
    public abstract class CValueQuery : CQuery
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CValueQuery class.
        /// </summary>
        protected CValueQuery()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the CValueQuery class.
        /// </summary>
        /// <param name="Database">The database to use.</param>
        protected CValueQuery(CDatabase Database)
            : base(Database)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CValueQuery class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        protected CValueQuery(CSyntax Syntax)
            : base(Syntax)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CValueQuery class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        protected CValueQuery(CSyntax Syntax, CConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CValueQuery class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        protected CValueQuery(CSyntax Syntax, IDbConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CValueQuery class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Transaction">The transaction to use.</param>
        protected CValueQuery(CSyntax Syntax, IDbTransaction Transaction)
            : base(Syntax, Transaction)
        {
            
        }

        #endregion
        #region Methods

        /// <summary>
        /// Adds a Field, RawValue pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="RawValue">The raw SQL value of the field.</param>
        public abstract void AddRawValue(string Field, string RawValue);

        /// <summary>
        /// Adds a Field, Value (Null) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        public void AddNullValue(string Field)
        {
            // Passes the bare keyword NULL, unquoted. Passing the text "NULL" to the string
            // overload instead would store the quoted literal 'NULL', which is a four-letter
            // string and not a null.
            this.AddRawValue(Field, "NULL");
        }

        /// <summary>
        /// Adds a Field, Value (String) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, string Value)
        {
            // Each single quote is doubled and the whole value wrapped in quotes, so O'Brien
            // becomes 'O''Brien'. A null string becomes unquoted NULL; an empty string stays as ''
            // here.
            this.AddRawValue(Field, Value != null ? "'" + Value.Replace("'", "''") + "'" : "NULL");
        }
        /// <summary>
        /// Adds a Field, Value (String, NullIfEmpty) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="NullIfEmpty">True, if Null should be set, in case the string is empty = "".</param>
        public void AddValue(string Field, string Value, bool NullIfEmpty)
        {
            // Only the exact empty string maps to NULL; whitespace such as " " is kept and quoted.
            // With NullIfEmpty false, "" is stored as ''.
            AddValue(Field, NullIfEmpty && Value == "" ? null : Value);
        }

        /// <summary>
        /// Adds a Field, Value (Bool) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, bool Value)
        {
            // Booleans are written as the numbers 1 and 0, not as TRUE or FALSE keywords.
            this.AddRawValue(Field, Value ? "1" : "0");
        }
        /// <summary>
        /// Adds a Field, Value (Bool?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, bool? Value)
        {
            // A missing value maps to NULL; true and false map to 1 and 0, as in the non-nullable
            // overload.
            this.AddRawValue(Field, Value.HasValue ? (Value.Value ? "1" : "0") : "NULL");
        }

        /// <summary>
        /// Adds a Field, Value (Int16) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, Int16 Value)
        {
            this.AddRawValue(Field, Value.ToString());
        }
        /// <summary>
        /// Adds a Field, Value (Int16, NullIfInvalid = -1) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="NullIfInvalid">True, if Null should be set, in case the Value is -1.</param>
        public void AddValue(string Field, Int16 Value, bool NullIfInvalid)
        {
            // -1 becomes NULL only when NullIfInvalid is true; (field, -1, false) stores -1, and
            // any other negative number is always kept. Routing through the nullable overload
            // keeps the NULL text in one place.
            AddValue(Field, NullIfInvalid && Value == -1 ? (Int16?)null : (Int16?)Value);
        }
        /// <summary>
        /// Adds a Field, Value (Int16?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, Int16? Value)
        {
            this.AddRawValue(Field, Value.HasValue ? Value.Value.ToString() : "NULL");
        }
        /// <summary>
        /// Adds a Field, Value (Int16?, NullIfInvalid = -1) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="NullIfInvalid">True, if Null should be set, in case the Value is -1.</param>
        public void AddValue(string Field, Int16? Value, bool NullIfInvalid)
        {
            // A missing value is NULL whatever the flag; a present -1 is NULL only when
            // NullIfInvalid is true.
            AddValue(Field, !Value.HasValue ? (Int16?)null : (NullIfInvalid && Value.Value == -1 ? (Int16?)null : Value));
        }

        /// <summary>
        /// Adds a Field, Value (Int32) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, Int32 Value)
        {
            this.AddRawValue(Field, Value.ToString());
        }
        /// <summary>
        /// Adds a Field, Value (Int32, NullIfInvalid = -1) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="NullIfInvalid">True, if Null should be set, in case the Value is -1.</param>
        public void AddValue(string Field, Int32 Value, bool NullIfInvalid)
        {
            // Same -1 rule as the Int16 overload: -1 turns into NULL only with NullIfInvalid set.
            AddValue(Field, NullIfInvalid && Value == -1 ? (Int32?)null : (Int32?)Value);
        }
        /// <summary>
        /// Adds a Field, Value (Int32?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, Int32? Value)
        {
            this.AddRawValue(Field, Value.HasValue ? Value.Value.ToString() : "NULL");
        }
        /// <summary>
        /// Adds a Field, Value (Int32?, NullIfInvalid = -1) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="NullIfInvalid">True, if Null should be set, in case the Value is -1.</param>
        public void AddValue(string Field, Int32? Value, bool NullIfInvalid)
        {
            // A missing value is NULL whatever the flag; a present -1 is NULL only with
            // NullIfInvalid set.
            AddValue(Field, !Value.HasValue ? (Int32?)null : (NullIfInvalid && Value.Value == -1 ? (Int32?)null : Value));
        }

        /// <summary>
        /// Adds a Field, Value (Int64) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, Int64 Value)
        {
            this.AddRawValue(Field, Value.ToString());
        }
        /// <summary>
        /// Adds a Field, Value (Int64, NullIfInvalid = -1) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="NullIfInvalid">True, if Null should be set, in case the Value is -1.</param>
        public void AddValue(string Field, Int64 Value, bool NullIfInvalid)
        {
            // Same -1 rule as the Int16 overload: -1 turns into NULL only with NullIfInvalid set.
            AddValue(Field, NullIfInvalid && Value == -1 ? (Int64?)null : (Int64?)Value);
        }
        /// <summary>
        /// Adds a Field, Value (Int64?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, Int64? Value)
        {
            this.AddRawValue(Field, Value.HasValue ? Value.Value.ToString() : "NULL");
        }
        /// <summary>
        /// Adds a Field, Value (Int64?, NullIfInvalid = -1) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="NullIfInvalid">True, if Null should be set, in case the Value is -1.</param>
        public void AddValue(string Field, Int64? Value, bool NullIfInvalid)
        {
            // A missing value is NULL whatever the flag; a present -1 is NULL only with
            // NullIfInvalid set.
            AddValue(Field, !Value.HasValue ? (Int64?)null : (NullIfInvalid && Value.Value == -1 ? (Int64?)null : Value));
        }

        /// <summary>
        /// Adds a Field, Value (Float) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, float Value)
        {
            // Floating-point and decimal values are formatted through CConstants.NumberFormat,
            // unlike the integer overloads, which use the parameterless ToString.
            this.AddRawValue(Field, Value.ToString(CConstants.NumberFormat));
        }
        /// <summary>
        /// Adds a Field, Value (Float?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, float? Value)
        {
            this.AddRawValue(Field, Value.HasValue ? Value.Value.ToString(CConstants.NumberFormat) : "NULL");
        }

        /// <summary>
        /// Adds a Field, Value (Double) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, double Value)
        {
            this.AddRawValue(Field, Value.ToString(CConstants.NumberFormat));
        }
        /// <summary>
        /// Adds a Field, Value (Double?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, double? Value)
        {
            this.AddRawValue(Field, Value.HasValue ? Value.Value.ToString(CConstants.NumberFormat) : "NULL");
        }

        /// <summary>
        /// Adds a Field, Value (Decimal) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, decimal Value)
        {
            this.AddRawValue(Field, Value.ToString(CConstants.NumberFormat));
        }
        /// <summary>
        /// Adds a Field, Value (Decimal?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, decimal? Value)
        {
            this.AddRawValue(Field, Value.HasValue ? Value.Value.ToString(CConstants.NumberFormat) : "NULL");
        }

        /// <summary>
        /// Adds a Field, Value (DateTime) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, DateTime Value)
        {
            // The formatted text goes through the string overload, so the value is quoted like any
            // text in the shape yyyy-MM-dd HH:mm:ss, on a 24-hour clock and with no fractional
            // seconds; milliseconds are dropped.
            this.AddValue(Field, Value.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// Adds a Field, Value (DateTime, Date, Time) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="Date">True, if the Date part should be added.</param>
        /// <param name="Time">True, if the Time part should be added.</param>
        public void AddValue(string Field, DateTime Value, bool Date, bool Time)
        {
            // Date and Time together give the full stamp, Date alone the day, Time alone the clock
            // time. When both are false no branch runs and the field is not added at all.
            if (Date && Time)
                this.AddValue(Field, Value.ToString("yyyy-MM-dd HH:mm:ss"));

            else if (Date)
                this.AddValue(Field, Value.ToString("yyyy-MM-dd"));

            else if (Time)
                this.AddValue(Field, Value.ToString("HH:mm:ss"));
        }
        /// <summary>
        /// Adds a Field, Value (DateTime?) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValue(string Field, DateTime? Value)
        {
            // A missing value reaches the string overload as null and becomes unquoted NULL.
            this.AddValue(Field, Value.HasValue ? Value.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
        }
        /// <summary>
        /// Adds a Field, Value (DateTime?, Date, Time) pair.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        /// <param name="Date">True, if the Date part should be added.</param>
        /// <param name="Time">True, if the Time part should be added.</param>
        public void AddValue(string Field, DateTime? Value, bool Date, bool Time)
        {
            // A missing value becomes NULL in each branch, but with Date and Time both false
            // nothing is added, not even NULL.
            if (Date && Time)
                this.AddValue(Field, Value.HasValue ? Value.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);

            else if (Date)
                this.AddValue(Field, Value.HasValue ? Value.Value.ToString("yyyy-MM-dd") : null);

            else if (Time)
                this.AddValue(Field, Value.HasValue ? Value.Value.ToString("HH:mm:ss") : null);
        }

        /// <summary>
        /// Adds a field and value as a parameter.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValueAsParameter(string Field, object Value)
        {
            // The statement text carries only '?', never the '@'+Field name, so each value has to
            // be matched to its placeholder by the order of AddParameter calls.
            AddRawValue(Field, "?");
            // This must stay paired with the AddRawValue call above; adding one without the other
            // leaves the placeholders and the parameters out of step.
            AddParameter("@" + Field, Value);
        }

        /// <summary>
        /// Add value, determine type.
        /// </summary>
        /// <param name="Field">The name of the field.</param>
        /// <param name="Value">The Value of the field.</param>
        public void AddValueAsObject(string Field, object Value)
        {
            // Both a null reference and DBNull.Value map to NULL. These checks come first so that
            // no type test is run on them.
            if (Value == null) { AddNullValue(Field); return; }
            if (Value is DBNull) { AddNullValue(Field); return; }

            // Each test matches the exact boxed type, with no widening, so byte, uint or char
            // values match none of them and fall through to a parameter.
            if (Value is string) { AddValue(Field, (string)Value); return; }
            if (Value is bool) { AddValue(Field, (bool)Value); return; }
            if (Value is Int16) { AddValue(Field, (Int16)Value); return; }
            if (Value is Int32) { AddValue(Field, (Int32)Value); return; }
            if (Value is Int64) { AddValue(Field, (Int64)Value); return; }
            if (Value is float) { AddValue(Field, (float)Value); return; }
            if (Value is double) { AddValue(Field, (double)Value); return; }
            if (Value is decimal) { AddValue(Field, (decimal)Value); return; }

            // Every other type, including DateTime and Guid, goes in as a bound parameter rather
            // than as literal text.
            AddValueAsParameter(Field, Value);
        }

        #endregion
        #region Events
        #endregion
        #region Properties
        #endregion
    }
}
