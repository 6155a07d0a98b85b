/*
 * Builds SQL Server statement text by string formatting and runs it through ADO.NET commands to
 * inspect and change a database schema and its rows. Naming, value, type and condition helpers
 * render identifiers, literals, column types and predicates as text. The schema and row methods
 * splice that text into ALTER, CREATE, DROP, INSERT, UPDATE and catalog-lookup statements. Each
 * public schema and row operation has three overloads: one taking a connection, one taking a
 * transaction whose connection is used, and a full one that both delegate to. The Assert methods
 * pair a lookup in the sys catalog views with a create or remove call, and keep no state between
 * calls.
 */
namespace Alvimex.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Alvimex.ExtensionMethods;

    /// <summary>
    /// Everything this class emits is plain SQL text. Condition lists, field values, default values
    /// and column types passed in by callers go into statements unchanged, so callers must render
    /// literals with SafeValue and identifiers with SafeName before passing them. The class has no
    /// fields, so one instance can serve any number of connections.
    /// </summary>
    public class CQueryHelper
    {
        #region Naming
        /// <summary>
        /// Removes every square bracket so a name can be compared with the name columns of the sys
        /// catalog views, which hold names without brackets. For example, "[Orders]" becomes
        /// "Orders". A null name throws, because Replace is called on it.
        /// </summary>
        public string Name(string Name)
        {
            return Name.Replace("[", "").Replace("]", "");
        }

        /// <summary>
        /// Only the first character is tested. "Orders" becomes "[Orders]", while "[Orders]" is
        /// returned as is. Characters inside the name, including a closing bracket, are not
        /// escaped. Every table, column, index and constraint name in the statements below passes
        /// through here.
        /// </summary>
        public string SafeName(string Name)
        {
            return string.Format(Name.StartsWith("[") ? "{0}" : "[{0}]", Name);
        }

        /// <summary>
        /// The alias is appended as given, without brackets. For example, SafeName("Total", "T")
        /// yields "[Total] AS T".
        /// </summary>
        public string SafeName(string Name, string Alias)
        {
            return string.Format("{0} AS {1}", SafeName(Name), Alias);
        }
        #endregion

        #region Values
        /// <summary>
        /// BIT columns take 1 and 0, so true renders as 1 and false as 0, with no quotes.
        /// </summary>
        public string SafeValue(bool Value)
        {
            return Value ? "1" : "0";
        }

        /// <summary>
        /// Every nullable overload in this region follows the same rule. A value is handed to the
        /// matching non-nullable overload, and a missing value renders as the unquoted NULL keyword
        /// from the Null property.
        /// </summary>
        public string SafeValue(bool? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        /// <summary>
        /// Integer overloads emit the number without quotes. They use the default ToString, because
        /// integers carry no decimal separator.
        /// </summary>
        public string SafeValue(Int16 Value)
        {
            return Value.ToString();
        }

        public string SafeValue(Int16? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        public string SafeValue(Int32 Value)
        {
            return Value.ToString();
        }

        public string SafeValue(Int32? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        public string SafeValue(Int64 Value)
        {
            return Value.ToString();
        }

        public string SafeValue(Int64? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        /// <summary>
        /// The invariant format info keeps the decimal separator as a dot in every culture. For
        /// example, 1.5f renders as "1.5", even where the current culture would write "1,5". No
        /// quotes are added, so the text can be used directly as a numeric literal.
        /// </summary>
        public string SafeValue(float Value)
        {
            return Value.ToString(NumberFormatInfo.InvariantInfo);
        }

        public string SafeValue(float? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        /// <summary>
        /// The caller's format string is applied with invariant separators. For example,
        /// SafeValue(2.5f, "0.00") yields "2.50". A format that adds group separators would put
        /// commas into the SQL text.
        /// </summary>
        public string SafeValue(float Value, string Format)
        {
            return Value.ToString(Format, NumberFormatInfo.InvariantInfo);
        }

        public string SafeValue(float? Value, string Format)
        {
            return Value.HasValue ? SafeValue(Value.Value, Format) : Null;
        }

        /// <summary>
        /// Doubles follow the float rules. The invariant info gives a dot separator, and no quotes
        /// are added.
        /// </summary>
        public string SafeValue(double Value)
        {
            return Value.ToString(NumberFormatInfo.InvariantInfo);
        }

        public string SafeValue(double? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        public string SafeValue(double Value, string Format)
        {
            return Value.ToString(Format, NumberFormatInfo.InvariantInfo);
        }

        public string SafeValue(double? Value, string Format)
        {
            return Value.HasValue ? SafeValue(Value.Value, Format) : Null;
        }

        /// <summary>
        /// Decimals render exactly, with a dot and no grouping. For example, 1234.5m becomes
        /// "1234.5".
        /// </summary>
        public string SafeValue(decimal Value)
        {
            return Value.ToString(NumberFormatInfo.InvariantInfo);
        }

        public string SafeValue(decimal? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        public string SafeValue(decimal Value, string Format)
        {
            return Value.ToString(Format, NumberFormatInfo.InvariantInfo);
        }

        public string SafeValue(decimal? Value, string Format)
        {
            return Value.HasValue ? SafeValue(Value.Value, Format) : Null;
        }

        /// <summary>
        /// The fixed pattern with the invariant culture gives year-month-day and 24-hour time in
        /// single quotes. Fractions of a second are dropped, so two values that differ only below
        /// one second produce the same literal.
        /// </summary>
        public string SafeValue(DateTime Value)
        {
            return string.Format("'{0}'", Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        public string SafeValue(DateTime? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        /// <summary>
        /// The caller's pattern is applied with the current culture, because no format provider is
        /// passed, and the result is wrapped in single quotes. Any quote that the pattern produces
        /// is not doubled.
        /// </summary>
        public string SafeValue(DateTime Value, string Format)
        {
            return string.Format("'{0}'", Value.ToString(Format));
        }

        public string SafeValue(DateTime? Value, string Format)
        {
            return Value.HasValue ? SafeValue(Value.Value, Format) : Null;
        }

        /// <summary>
        /// The "B" format writes the 32 hex digits in hyphenated groups inside braces. The whole
        /// text is then wrapped in single quotes to form a string literal for UNIQUEIDENTIFIER
        /// columns.
        /// </summary>
        public string SafeValue(Guid Value)
        {
            return string.Format("'{0}'", Value.ToString("B"));
        }

        public string SafeValue(Guid? Value)
        {
            return Value.HasValue ? SafeValue(Value.Value) : Null;
        }

        /// <summary>
        /// Each embedded single quote is doubled before the text is wrapped in quotes. For example,
        /// it's becomes 'it''s'. A null string becomes the unquoted NULL keyword, not an empty
        /// literal.
        /// </summary>
        public string SafeValue(string Value)
        {
            return Value != null ? string.Format("'{0}'", Value.Replace("'", "''")) : Null;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Conditions are joined with AND. The result is wrapped in parentheses only when there are
        /// two or more, so it can be nested safely inside Or. For example, And("[A] = 1", "[B] =
        /// 2") gives "([A] = 1 AND [B] = 2)". A single condition is returned unchanged, and a null
        /// array throws on Length.
        /// </summary>
        public string And(params string[] Conditions)
        {
            return string.Format(Conditions.Length > 1 ? "({0})" : "{0}", string.Join(" AND ", Conditions));
        }

        /// <summary>
        /// Works like And but joins with OR. The parentheses matter most here: without them,
        /// nesting Or inside And would let AND bind tighter and change the meaning.
        /// </summary>
        public string Or(params string[] Conditions)
        {
            return string.Format(Conditions.Length > 1 ? "({0})" : "{0}", string.Join(" OR ", Conditions));
        }

        /// <summary>
        /// The values must already be rendered literals, which are joined with commas only. For
        /// example, In("[Id]", "1", "2") gives "[Id] IN (1,2)". An empty list yields "1 = 0", a
        /// predicate that is never true, because an empty IN list is not valid SQL and matching
        /// nothing is the logical result.
        /// </summary>
        public string In(string Value, params string[] Values)
        {
            return Values.Length > 0 ? string.Format("{0} IN ({1})", Value, string.Join(",", Values)) : "1 = 0";
        }

        /// <summary>
        /// The mirror of In. An empty list yields "1 = 1", which is always true, because excluding
        /// nothing keeps every row.
        /// </summary>
        public string NotIn(string Value, params string[] Values)
        {
            return Values.Length > 0 ? string.Format("{0} NOT IN ({1})", Value, string.Join(",", Values)) : "1 = 1";
        }

        /// <summary>
        /// Builds a searched CASE with one branch. For example, IIF("[Qty] &gt; 0", "1", "0") gives
        /// "(CASE WHEN [Qty] &gt; 0 THEN 1 ELSE 0 END)". The outer parentheses let it sit inside
        /// larger expressions.
        /// </summary>
        public string IIF(string Condition, string TrueValue, string FalseValue)
        {
            return string.Format("(CASE WHEN {0} THEN {1} ELSE {2} END)", Condition, TrueValue, FalseValue);
        }

        /// <summary>
        /// ConditionsAndValues is a flat list of alternating WHEN and THEN items, with an optional
        /// final ELSE item. For example, Switch("[Kind]", "1", "'a'", "2", "'b'", "'c'") gives
        /// "CASE [Kind] WHEN 1 THEN 'a' WHEN 2 THEN 'b' ELSE 'c' END".
        /// </summary>
        public string Switch(string Expression, params string[] ConditionsAndValues)
        {
            // Integer division counts the complete pairs. Five items make two pairs, and the fifth
            // item is left for the ELSE check below.
            int lPairCount = (ConditionsAndValues.Length / 2);
            StringBuilder lBuilder = new StringBuilder();
            // A null or empty Expression gives a searched CASE, where each WHEN item must be a
            // full condition. Otherwise a simple CASE compares Expression with each WHEN item.
            lBuilder.Append(string.Format(!string.IsNullOrEmpty(Expression) ? "CASE {0}" : "CASE", Expression));
            for (int i = 0; i < lPairCount; i++)
            {
                string lCondition = ConditionsAndValues[(i * 2) + 0];
                string lValue = ConditionsAndValues[(i * 2) + 1];
                lBuilder.Append(string.Format(" WHEN {0} THEN {1}", lCondition, lValue));
            }
            // An odd item count means the last item has no partner. It becomes the ELSE branch.
            // With no ELSE, unmatched rows yield NULL in SQL.
            if (ConditionsAndValues.Length % 2 != 0)
            {
                string lValue = ConditionsAndValues[ConditionsAndValues.Length - 1];
                lBuilder.Append(string.Format(" ELSE {0}", lValue));
            }
            lBuilder.Append(" END");
            return lBuilder.ToString();
        }
        #endregion

        #region Types
        /// <summary>
        /// Used by every nullable SafeValue overload and by SafeValue(string) for missing values.
        /// It is emitted without quotes, so the database sees NULL and not the text NULL.
        /// </summary>
        public string Null
        {
            get
            {
                return "NULL";
            }
        }

        /// <summary>
        /// Inside this class, Int32 in an expression resolves to the property below, not to
        /// System.Int32, so this yields "INT IDENTITY". AutoIncrement64 likewise yields "BIGINT
        /// IDENTITY" through the Int64 property.
        /// </summary>
        public string AutoIncrement32
        {
            get
            {
                return string.Format("{0} IDENTITY", Int32);
            }
        }

        public string AutoIncrement64
        {
            get
            {
                return string.Format("{0} IDENTITY", Int64);
            }
        }

        public string Bool
        {
            get
            {
                return "BIT";
            }
        }

        public string Int8
        {
            get
            {
                return "TINYINT";
            }
        }

        public string Int16
        {
            get
            {
                return "SMALLINT";
            }
        }

        public string Int32
        {
            get
            {
                return "INT";
            }
        }

        public string Int64
        {
            get
            {
                return "BIGINT";
            }
        }

        /// <summary>
        /// Single maps to REAL, a 4-byte float, and Double maps to FLOAT, which is 8 bytes by
        /// default. This matches the CLR float and double sizes.
        /// </summary>
        public string Single
        {
            get
            {
                return "REAL";
            }
        }

        public string Double
        {
            get
            {
                return "FLOAT";
            }
        }

        public string Money
        {
            get
            {
                return "MONEY";
            }
        }

        /// <summary>
        /// This property shares its name with System.DateTime. Type positions such as the SafeValue
        /// parameters still resolve to the system type, because name lookup there only looks for
        /// types.
        /// </summary>
        public string DateTime
        {
            get
            {
                return "DATETIME";
            }
        }

        public string Guid
        {
            get
            {
                return "UNIQUEIDENTIFIER";
            }
        }

        /// <summary>
        /// With no size, the variable-length binary type with the MAX length is used.
        /// </summary>
        public string Binary()
        {
            return "VARBINARY(MAX)";
        }

        /// <summary>
        /// A positive size is written literally, and zero or a negative value falls back to MAX.
        /// For example, Binary(256) gives "VARBINARY(256)" and Binary(0) gives "VARBINARY(MAX)".
        /// </summary>
        public string Binary(int Size)
        {
            return string.Format("VARBINARY({0})", Size > 0 ? Size.ToString() : "MAX");
        }

        /// <summary>
        /// FixedSize selects BINARY instead of VARBINARY. For example, Binary(16, true) gives
        /// "BINARY(16)". The MAX fallback for a size of zero or less applies to both types.
        /// </summary>
        public string Binary(int Size, bool FixedSize)
        {
            return string.Format("{0}({1})", FixedSize ? "BINARY" : "VARBINARY", Size > 0 ? Size.ToString() : "MAX");
        }

        /// <summary>
        /// Strings map to the Unicode NVARCHAR and NCHAR types, so their lengths count characters.
        /// </summary>
        public string String()
        {
            return "NVARCHAR(MAX)";
        }

        /// <summary>
        /// A positive size is written literally, and zero or a negative value falls back to MAX.
        /// For example, String(50) gives "NVARCHAR(50)".
        /// </summary>
        public string String(int Size)
        {
            return string.Format("NVARCHAR({0})", Size > 0 ? Size.ToString() : "MAX");
        }

        /// <summary>
        /// FixedSize selects NCHAR. For example, String(10, true) gives "NCHAR(10)", and String(10,
        /// false) gives "NVARCHAR(10)".
        /// </summary>
        public string String(int Size, bool FixedSize)
        {
            return string.Format("{0}({1})", FixedSize ? "NCHAR" : "NVARCHAR", Size > 0 ? Size.ToString() : "MAX");
        }
        #endregion

        #region Constraints
        /// <summary>
        /// The leading space lets this be appended straight after a type. For example, Int32 +
        /// PrimaryKey gives "INT PRIMARY KEY".
        /// </summary>
        public string PrimaryKey
        {
            get
            {
                return " PRIMARY KEY";
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Connection-only overloads throughout the class pass a null transaction, so the command
        /// runs with no transaction attached.
        /// </summary>
        public bool AssertField(IDbConnection Connection, string TableName, CField Field)
        {
            return AssertField(Connection, null, TableName, Field);
        }

        /// <summary>
        /// Transaction overloads throughout the class take the connection from the transaction
        /// itself. The transaction must therefore be non-null and still bound to an open
        /// connection.
        /// </summary>
        public bool AssertField(IDbTransaction Transaction, string TableName, CField Field)
        {
            return AssertField(Transaction.Connection, Transaction, TableName, Field);
        }

        /// <summary>
        /// Returns true when the column was missing and a create was issued, and false when a
        /// column of that name already exists. An existing column is not compared for type,
        /// nullability or default. CreateField's own result is discarded, so true means the
        /// statement ran without throwing.
        /// </summary>
        public bool AssertField(IDbConnection Connection, IDbTransaction Transaction, string TableName, CField Field)
        {
            bool lResult = false;
            if (!FieldExists(Connection, Transaction, TableName, Field.Name))
            {
                CreateField(Connection, Transaction, TableName, Field);
                lResult = true;
            }
            return lResult;
        }

        public bool AssertNoField(IDbConnection Connection, string TableName, string FieldName)
        {
            return AssertNoField(Connection, null, TableName, FieldName);
        }

        public bool AssertNoField(IDbTransaction Transaction, string TableName, string FieldName)
        {
            return AssertNoField(Transaction.Connection, Transaction, TableName, FieldName);
        }

        /// <summary>
        /// Returns true only when the column existed and a drop was issued. A missing column is not
        /// an error and returns false.
        /// </summary>
        public bool AssertNoField(IDbConnection Connection, IDbTransaction Transaction, string TableName, string FieldName)
        {
            bool lResult = false;
            if (FieldExists(Connection, Transaction, TableName, FieldName))
            {
                RemoveField(Connection, Transaction, TableName, FieldName);
                lResult = true;
            }
            return lResult;
        }

        public bool CreateField(IDbConnection Connection, string TableName, CField Field)
        {
            return CreateField(Connection, null, TableName, Field);
        }

        public bool CreateField(IDbTransaction Transaction, string TableName, CField Field)
        {
            return CreateField(Transaction.Connection, Transaction, TableName, Field);
        }

        /// <summary>
        /// Builds one ALTER TABLE ADD statement from the field's parts. For example, a non-nullable
        /// "Price" field of type MONEY with default "0" on table "Items" gives "ALTER TABLE [Items]
        /// ADD [Price] MONEY NOT NULL DEFAULT 0".
        /// </summary>
        public bool CreateField(IDbConnection Connection, IDbTransaction Transaction, string TableName, CField Field)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                // A command must carry the pending transaction of its connection. SqlClient, for
                // example, rejects executing on a connection in a local transaction when the
                // command's Transaction is unset. Each method in this class repeats this step.
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                // Field.Type and Field.DefaultValue are inserted verbatim. The type should come
                // from the Types helpers, such as String(50), and a text default should already be
                // quoted with SafeValue.
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} ADD {1} {2}{3}{4}{5}",
                    SafeName(TableName),
                    SafeName(Field.Name),
                    Field.Type,
                    BuildNullable(Field.Nullable),
                    BuildDefault(Field.DefaultValue),
                    BuildConstraint(Field.Constraint)
                );
                // The affected-row count is converted by ToSafeInt32. The method returns true only
                // when that count is above zero. Every non-query method below judges its result
                // the same way.
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool UpdateField(IDbConnection Connection, string TableName, CField Field)
        {
            return UpdateField(Connection, null, TableName, Field);
        }

        public bool UpdateField(IDbTransaction Transaction, string TableName, CField Field)
        {
            return UpdateField(Transaction.Connection, Transaction, TableName, Field);
        }

        /// <summary>
        /// Uses the same fragments as CreateField, but with ALTER COLUMN, so type, nullability,
        /// default and constraint text are all rendered again for the existing column.
        /// </summary>
        public bool UpdateField(IDbConnection Connection, IDbTransaction Transaction, string TableName, CField Field)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} ALTER COLUMN {1} {2}{3}{4}{5}",
                    SafeName(TableName),
                    SafeName(Field.Name),
                    Field.Type,
                    BuildNullable(Field.Nullable),
                    BuildDefault(Field.DefaultValue),
                    BuildConstraint(Field.Constraint)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool RemoveField(IDbConnection Connection, string TableName, string FieldName)
        {
            return RemoveField(Connection, null, TableName, FieldName);
        }

        public bool RemoveField(IDbTransaction Transaction, string TableName, string FieldName)
        {
            return RemoveField(Transaction.Connection, Transaction, TableName, FieldName);
        }

        /// <summary>
        /// Issues ALTER TABLE DROP COLUMN for the bracketed column name. The column must not be
        /// referenced by constraints or indexes that the server would refuse to orphan.
        /// </summary>
        public bool RemoveField(IDbConnection Connection, IDbTransaction Transaction, string TableName, string FieldName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} DROP COLUMN {1}",
                    SafeName(TableName),
                    SafeName(FieldName)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool FieldExists(IDbConnection Connection, string TableName, string FieldName)
        {
            return FieldExists(Connection, null, TableName, FieldName);
        }

        public bool FieldExists(IDbTransaction Transaction, string TableName, string FieldName)
        {
            return FieldExists(Transaction.Connection, Transaction, TableName, FieldName);
        }

        /// <summary>
        /// The names are stripped of brackets by Name and then quoted by SafeValue, so "[Price]"
        /// becomes 'Price' for comparison with sys.columns. The table is matched by name alone,
        /// with no schema filter, so a same-named table in any schema counts.
        /// </summary>
        public bool FieldExists(IDbConnection Connection, IDbTransaction Transaction, string TableName, string FieldName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT (CASE WHEN EXISTS(SELECT * FROM sys.columns AS C INNER JOIN sys.tables AS T ON C.object_id = T.object_id WHERE T.name = {0} AND C.name = {1}) THEN 1 ELSE 0 END)",
                    SafeValue(Name(TableName)),
                    SafeValue(Name(FieldName))
                );
                // The CASE in the query yields exactly 1 or 0, which ExecuteScalar returns. After
                // ToSafeInt32 converts it, a value above zero means the column was found.
                int? lResult = lCommand.ExecuteScalar().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        /// <summary>
        /// Every Build helper returns either nothing or a fragment with a leading space, so the
        /// fragments can be concatenated after the type without separators. Here a nullable field
        /// adds nothing, and a non-nullable one adds " NOT NULL".
        /// </summary>
        private string BuildNullable(bool Nullable)
        {
            return Nullable ? "" : " NOT NULL";
        }

        /// <summary>
        /// A null or empty default adds nothing. Any other text follows " DEFAULT " verbatim, so a
        /// string default must arrive already quoted, for example 'n/a'.
        /// </summary>
        private string BuildDefault(string DefaultValue)
        {
            return string.IsNullOrEmpty(DefaultValue) ? "" : string.Format(" DEFAULT {0}", DefaultValue);
        }

        /// <summary>
        /// Maps the field constraint to an inline column clause. Any value other than PrimaryKey or
        /// UniqueKey adds nothing.
        /// </summary>
        private string BuildConstraint(EFieldConstraint Constraint)
        {
            switch (Constraint)
            {
                case EFieldConstraint.PrimaryKey:
                    return " PRIMARY KEY";
                case EFieldConstraint.UniqueKey:
                    return " UNIQUE";
                default:
                    return "";
            }
        }
        #endregion

        #region Indexes
        public bool AssertIndex(IDbConnection Connection, string TableName, CIndex Index)
        {
            return AssertIndex(Connection, null, TableName, Index);
        }

        public bool AssertIndex(IDbTransaction Transaction, string TableName, CIndex Index)
        {
            return AssertIndex(Transaction.Connection, Transaction, TableName, Index);
        }

        /// <summary>
        /// Checks only that an index with this name exists on the table. Its columns, order and
        /// uniqueness are not compared. Returns true when a create was issued.
        /// </summary>
        public bool AssertIndex(IDbConnection Connection, IDbTransaction Transaction, string TableName, CIndex Index)
        {
            bool lResult = false;
            if (!IndexExists(Connection, Transaction, TableName, Index.Name))
            {
                CreateIndex(Connection, Transaction, TableName, Index);
                lResult = true;
            }
            return lResult;
        }

        public bool AssertNoIndex(IDbConnection Connection, string TableName, string IndexName)
        {
            return AssertNoIndex(Connection, null, TableName, IndexName);
        }

        public bool AssertNoIndex(IDbTransaction Transaction, string TableName, string IndexName)
        {
            return AssertNoIndex(Transaction.Connection, Transaction, TableName, IndexName);
        }

        public bool AssertNoIndex(IDbConnection Connection, IDbTransaction Transaction, string TableName, string IndexName)
        {
            bool lResult = false;
            if (IndexExists(Connection, Transaction, TableName, IndexName))
            {
                RemoveIndex(Connection, Transaction, TableName, IndexName);
                lResult = true;
            }
            return lResult;
        }

        public bool CreateIndex(IDbConnection Connection, string TableName, CIndex Index)
        {
            return CreateIndex(Connection, null, TableName, Index);
        }

        public bool CreateIndex(IDbTransaction Transaction, string TableName, CIndex Index)
        {
            return CreateIndex(Transaction.Connection, Transaction, TableName, Index);
        }

        /// <summary>
        /// The format placeholders are used out of order: {2} is the optional UNIQUE keyword and
        /// {3} is the column list. For example, a unique index "IX_A" on table "T" over A ascending
        /// and B descending gives "CREATE UNIQUE INDEX [IX_A] ON [T] (A ASC, B DESC)". The field
        /// names are not bracketed here.
        /// </summary>
        public bool CreateIndex(IDbConnection Connection, IDbTransaction Transaction, string TableName, CIndex Index)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "CREATE{2} INDEX {1} ON {0} ({3})",
                    SafeName(TableName),
                    SafeName(Index.Name),
                    Index.Unique ? " UNIQUE" : "",
                    string.Join(", ", Index.Fields.Select(Field => Field.FieldName + BuildDirection(Field.Direction)))
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool RemoveIndex(IDbConnection Connection, string TableName, string IndexName)
        {
            return RemoveIndex(Connection, null, TableName, IndexName);
        }

        public bool RemoveIndex(IDbTransaction Transaction, string TableName, string IndexName)
        {
            return RemoveIndex(Transaction.Connection, Transaction, TableName, IndexName);
        }

        public bool RemoveIndex(IDbConnection Connection, IDbTransaction Transaction, string TableName, string IndexName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "DROP INDEX {1} ON {0}",
                    SafeName(TableName),
                    SafeName(IndexName)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool IndexExists(IDbConnection Connection, string TableName, string IndexName)
        {
            return IndexExists(Connection, null, TableName, IndexName);
        }

        public bool IndexExists(IDbTransaction Transaction, string TableName, string IndexName)
        {
            return IndexExists(Transaction.Connection, Transaction, TableName, IndexName);
        }

        /// <summary>
        /// The lookup joins sys.indexes to sys.tables, so an index counts only when it belongs to a
        /// table with this unbracketed name. As with columns, schema is not considered.
        /// </summary>
        public bool IndexExists(IDbConnection Connection, IDbTransaction Transaction, string TableName, string IndexName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT (CASE WHEN EXISTS(SELECT * FROM sys.indexes AS I INNER JOIN sys.tables AS T ON I.object_id = T.object_id WHERE T.name = {0} AND I.name = {1}) THEN 1 ELSE 0 END)",
                    SafeValue(Name(TableName)),
                    SafeValue(Name(IndexName))
                );
                int? lResult = lCommand.ExecuteScalar().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        /// <summary>
        /// Appends the sort keyword for one index column. An unlisted direction adds nothing, which
        /// leaves the server's default ascending order.
        /// </summary>
        private string BuildDirection(EDirection Direction)
        {
            switch (Direction)
            {
                case EDirection.Ascending:
                    return " ASC";
                case EDirection.Descending:
                    return " DESC";
                default:
                    return "";
            }
        }
        #endregion

        #region Foreign Keys
        public bool AssertForeignKey(IDbConnection Connection, string TableName, CForeignKey ForeignKey)
        {
            return AssertForeignKey(Connection, null, TableName, ForeignKey);
        }

        public bool AssertForeignKey(IDbTransaction Transaction, string TableName, CForeignKey ForeignKey)
        {
            return AssertForeignKey(Transaction.Connection, Transaction, TableName, ForeignKey);
        }

        /// <summary>
        /// Existence is decided by constraint name, through ForeignKeyExists, which ignores the
        /// table. A same-named foreign key on another table therefore also counts as present.
        /// </summary>
        public bool AssertForeignKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, CForeignKey ForeignKey)
        {
            bool lResult = false;
            if (!ForeignKeyExists(Connection, Transaction, TableName, ForeignKey.Name))
            {
                CreateForeignKey(Connection, Transaction, TableName, ForeignKey);
                lResult = true;
            }
            return lResult;
        }

        public bool AssertNoForeignKey(IDbConnection Connection, string TableName, string ForeignKeyName)
        {
            return AssertNoForeignKey(Connection, null, TableName, ForeignKeyName);
        }

        public bool AssertNoForeignKey(IDbTransaction Transaction, string TableName, string ForeignKeyName)
        {
            return AssertNoForeignKey(Transaction.Connection, Transaction, TableName, ForeignKeyName);
        }

        public bool AssertNoForeignKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, string ForeignKeyName)
        {
            bool lResult = false;
            if (ForeignKeyExists(Connection, Transaction, TableName, ForeignKeyName))
            {
                RemoveForeignKey(Connection, Transaction, TableName, ForeignKeyName);
                lResult = true;
            }
            return lResult;
        }

        public bool CreateForeignKey(IDbConnection Connection, string TableName, CForeignKey ForeignKey)
        {
            return CreateForeignKey(Connection, null, TableName, ForeignKey);
        }

        public bool CreateForeignKey(IDbTransaction Transaction, string TableName, CForeignKey ForeignKey)
        {
            return CreateForeignKey(Transaction.Connection, Transaction, TableName, ForeignKey);
        }

        /// <summary>
        /// The columns on both sides are taken from Fields in the same order and paired by
        /// position. For example, fields (CustId to Id) give "ALTER TABLE [Orders] ADD CONSTRAINT
        /// [FK_O_C] FOREIGN KEY (CustId) REFERENCES [Customers] (Id) ON DELETE CASCADE", when the
        /// update rule renders nothing and the delete rule is Cascade.
        /// </summary>
        public bool CreateForeignKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, CForeignKey ForeignKey)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({3}) REFERENCES {2} ({4}){5}{6}",
                    SafeName(TableName),
                    SafeName(ForeignKey.Name),
                    SafeName(ForeignKey.ToTableName),
                    string.Join(", ", ForeignKey.Fields.Select(Field => Field.FieldName)),
                    string.Join(", ", ForeignKey.Fields.Select(Field => Field.ToFieldName)),
                    BuildUpdateRule(ForeignKey.UpdateRule),
                    BuildDeleteRule(ForeignKey.DeleteRule)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool RemoveForeignKey(IDbConnection Connection, string TableName, string ForeignKeyName)
        {
            return RemoveForeignKey(Connection, null, TableName, ForeignKeyName);
        }

        public bool RemoveForeignKey(IDbTransaction Transaction, string TableName, string ForeignKeyName)
        {
            return RemoveForeignKey(Transaction.Connection, Transaction, TableName, ForeignKeyName);
        }

        /// <summary>
        /// Foreign, primary and unique keys are all dropped with the same DROP CONSTRAINT form,
        /// naming the owning table.
        /// </summary>
        public bool RemoveForeignKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, string ForeignKeyName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} DROP CONSTRAINT {1}",
                    SafeName(TableName),
                    SafeName(ForeignKeyName)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool ForeignKeyExists(IDbConnection Connection, string TableName, string ForeignKeyName)
        {
            return ForeignKeyExists(Connection, null, TableName, ForeignKeyName);
        }

        public bool ForeignKeyExists(IDbTransaction Transaction, string TableName, string ForeignKeyName)
        {
            return ForeignKeyExists(Transaction.Connection, Transaction, TableName, ForeignKeyName);
        }

        /// <summary>
        /// Only the constraint name is searched in sys.foreign_keys. TableName is accepted for
        /// symmetry with the other lookups but does not enter the query.
        /// </summary>
        public bool ForeignKeyExists(IDbConnection Connection, IDbTransaction Transaction, string TableName, string ForeignKeyName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT (CASE WHEN EXISTS(SELECT * FROM sys.foreign_keys AS F WHERE F.name = {0}) THEN 1 ELSE 0 END)",
                    SafeValue(Name(ForeignKeyName))
                );
                int? lResult = lCommand.ExecuteScalar().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        /// <summary>
        /// Prefix is the clause head. For example, BuildRule(ERule.Cascade, "ON DELETE") gives " ON
        /// DELETE CASCADE". An unlisted rule adds nothing, so the clause is omitted and the
        /// server's default referential action applies.
        /// </summary>
        private string BuildRule(ERule Rule, string Prefix)
        {
            switch (Rule)
            {
                case ERule.NoAction:
                    return string.Format(" {0} NO ACTION", Prefix);
                case ERule.Cascade:
                    return string.Format(" {0} CASCADE", Prefix);
                case ERule.SetNull:
                    return string.Format(" {0} SET NULL", Prefix);
                case ERule.SetDefault:
                    return string.Format(" {0} SET DEFAULT", Prefix);
                default:
                    return "";
            }
        }

        private string BuildUpdateRule(ERule Rule)
        {
            return BuildRule(Rule, "ON UPDATE");
        }

        private string BuildDeleteRule(ERule Rule)
        {
            return BuildRule(Rule, "ON DELETE");
        }
        #endregion

        #region Primary Keys
        public bool AssertPrimaryKey(IDbConnection Connection, string TableName, CPrimaryKey PrimaryKey)
        {
            return AssertPrimaryKey(Connection, null, TableName, PrimaryKey);
        }

        public bool AssertPrimaryKey(IDbTransaction Transaction, string TableName, CPrimaryKey PrimaryKey)
        {
            return AssertPrimaryKey(Transaction.Connection, Transaction, TableName, PrimaryKey);
        }

        /// <summary>
        /// Existence is checked by constraint name only. A table holds at most one primary key, so
        /// the table must not already have one under a different name, or the server rejects the
        /// ADD CONSTRAINT issued here.
        /// </summary>
        public bool AssertPrimaryKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, CPrimaryKey PrimaryKey)
        {
            bool lResult = false;
            if (!PrimaryKeyExists(Connection, Transaction, TableName, PrimaryKey.Name))
            {
                CreatePrimaryKey(Connection, Transaction, TableName, PrimaryKey);
                lResult = true;
            }
            return lResult;
        }

        public bool AssertNoPrimaryKey(IDbConnection Connection, string TableName, string PrimaryKeyName)
        {
            return AssertNoPrimaryKey(Connection, null, TableName, PrimaryKeyName);
        }

        public bool AssertNoPrimaryKey(IDbTransaction Transaction, string TableName, string PrimaryKeyName)
        {
            return AssertNoPrimaryKey(Transaction.Connection, Transaction, TableName, PrimaryKeyName);
        }

        public bool AssertNoPrimaryKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, string PrimaryKeyName)
        {
            bool lResult = false;
            if (PrimaryKeyExists(Connection, Transaction, TableName, PrimaryKeyName))
            {
                RemovePrimaryKey(Connection, Transaction, TableName, PrimaryKeyName);
                lResult = true;
            }
            return lResult;
        }

        public bool CreatePrimaryKey(IDbConnection Connection, string TableName, CPrimaryKey PrimaryKey)
        {
            return CreatePrimaryKey(Connection, null, TableName, PrimaryKey);
        }

        public bool CreatePrimaryKey(IDbTransaction Transaction, string TableName, CPrimaryKey PrimaryKey)
        {
            return CreatePrimaryKey(Transaction.Connection, Transaction, TableName, PrimaryKey);
        }

        /// <summary>
        /// Builds ADD CONSTRAINT PRIMARY KEY with the field names joined in order. For example,
        /// fields A and B give "ALTER TABLE [T] ADD CONSTRAINT [PK_T] PRIMARY KEY (A, B)". The
        /// field names are inserted without brackets.
        /// </summary>
        public bool CreatePrimaryKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, CPrimaryKey PrimaryKey)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2})",
                    SafeName(TableName),
                    SafeName(PrimaryKey.Name),
                    string.Join(", ", PrimaryKey.Fields.Select(Field => Field.FieldName))
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool RemovePrimaryKey(IDbConnection Connection, string TableName, string PrimaryKeyName)
        {
            return RemovePrimaryKey(Connection, null, TableName, PrimaryKeyName);
        }

        public bool RemovePrimaryKey(IDbTransaction Transaction, string TableName, string PrimaryKeyName)
        {
            return RemovePrimaryKey(Transaction.Connection, Transaction, TableName, PrimaryKeyName);
        }

        public bool RemovePrimaryKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, string PrimaryKeyName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} DROP CONSTRAINT {1}",
                    SafeName(TableName),
                    SafeName(PrimaryKeyName)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool PrimaryKeyExists(IDbConnection Connection, string TableName, string PrimaryKeyName)
        {
            return PrimaryKeyExists(Connection, null, TableName, PrimaryKeyName);
        }

        public bool PrimaryKeyExists(IDbTransaction Transaction, string TableName, string PrimaryKeyName)
        {
            return PrimaryKeyExists(Transaction.Connection, Transaction, TableName, PrimaryKeyName);
        }

        /// <summary>
        /// The filter P.type = 'PK' restricts sys.key_constraints to primary keys, so a unique
        /// constraint with the same name is not mistaken for one. The table is not part of the
        /// lookup.
        /// </summary>
        public bool PrimaryKeyExists(IDbConnection Connection, IDbTransaction Transaction, string TableName, string PrimaryKeyName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT (CASE WHEN EXISTS(SELECT * FROM sys.key_constraints AS P WHERE P.type = 'PK' AND P.name = {0}) THEN 1 ELSE 0 END)",
                    SafeValue(Name(PrimaryKeyName))
                );
                int? lResult = lCommand.ExecuteScalar().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }
        #endregion

        #region Rows
        public long? AssertRow(IDbConnection Connection, string TableName, string IdName, IEnumerable<string> Conditions, IEnumerable<string> FieldsAndValues, IEnumerable<string> InsertFieldsAndValues, IEnumerable<string> UpdateFieldsAndValues)
        {
            return AssertRow(Connection, null, TableName, IdName, Conditions, FieldsAndValues, InsertFieldsAndValues, UpdateFieldsAndValues);
        }

        public long? AssertRow(IDbTransaction Transaction, string TableName, string IdName, IEnumerable<string> Conditions, IEnumerable<string> FieldsAndValues, IEnumerable<string> InsertFieldsAndValues, IEnumerable<string> UpdateFieldsAndValues)
        {
            return AssertRow(Transaction.Connection, Transaction, TableName, IdName, Conditions, FieldsAndValues, InsertFieldsAndValues, UpdateFieldsAndValues);
        }

        /// <summary>
        /// Runs an insert-or-update keyed by Conditions. When the lookup finds an id, the row is
        /// updated with FieldsAndValues followed by UpdateFieldsAndValues. Otherwise a row is
        /// inserted with FieldsAndValues followed by InsertFieldsAndValues. Each list is a flat
        /// sequence of name then rendered value. The id is returned in both cases. It is null when
        /// nothing was found and there was nothing to insert, or when the insert failed.
        /// </summary>
        public long? AssertRow(IDbConnection Connection, IDbTransaction Transaction, string TableName, string IdName, IEnumerable<string> Conditions, IEnumerable<string> FieldsAndValues, IEnumerable<string> InsertFieldsAndValues, IEnumerable<string> UpdateFieldsAndValues)
        {
            // Null or empty conditions skip the lookup entirely, so every call without conditions
            // takes the insert path and adds a new row.
            long? lResult = (Conditions != null && Conditions.Any()) ? GetRowId(Connection, Transaction, TableName, IdName, Conditions) : null;
            if (lResult != null)
            {
                // The shared pairs come first and the update-only pairs follow. For example,
                // shared ("Name", "'x'") plus update-only ("Modified", "1") gives Name then
                // Modified. A found row with no pairs at all is left untouched, but its id is
                // still returned.
                List<string> lUpdateFieldsAndValues = FieldsAndValues.EmptyIfNull().Concat(UpdateFieldsAndValues.EmptyIfNull()).ToList();
                if (lUpdateFieldsAndValues.Any())
                {
                    UpdateRow
                    (
                        Connection, Transaction,
                        TableName,
                        new string[] { string.Format("{0} = {1}", SafeName(IdName ?? "Id"), SafeValue(lResult.Value)) },
                        lUpdateFieldsAndValues
                    );
                }
            }
            else
            {
                // Shared pairs are followed by insert-only pairs. When the combined list is empty,
                // no insert happens and the null from the skipped or failed lookup is returned.
                List<string> lInsertFieldsAndValues = FieldsAndValues.EmptyIfNull().Concat(InsertFieldsAndValues.EmptyIfNull()).ToList();
                if (lInsertFieldsAndValues.Any())
                {
                    lResult = InsertRow
                    (
                        Connection, Transaction,
                        TableName,
                        lInsertFieldsAndValues
                    );
                }
            }
            return lResult;
        }

        public long? InsertRow(IDbConnection Connection, string TableName, IEnumerable<string> FieldsAndValues)
        {
            return InsertRow(Connection, null, TableName, FieldsAndValues);
        }

        public long? InsertRow(IDbTransaction Transaction, string TableName, IEnumerable<string> FieldsAndValues)
        {
            return InsertRow(Transaction.Connection, Transaction, TableName, FieldsAndValues);
        }

        /// <summary>
        /// FieldsAndValues alternates names and already rendered values. For example, ("Name",
        /// "'x'", "Qty", "3") on table "T" gives "INSERT INTO [T] ([Name], [Qty]) VALUES ('x', 3)".
        /// The names are bracketed here, and the values go in verbatim.
        /// </summary>
        public long? InsertRow(IDbConnection Connection, IDbTransaction Transaction, string TableName, IEnumerable<string> FieldsAndValues)
        {
            List<string> lFieldNames = new List<string>();
            List<string> lFieldValues = new List<string>();
            // Arrays and lists implement IList<string> and are indexed directly. Only other
            // sequences are copied into a new list.
            IList<string> lFieldsAndValues = FieldsAndValues as IList<string> ?? FieldsAndValues.ToList();
            // Integer division drops an unpaired trailing item. Five items insert two columns, and
            // the fifth item is ignored.
            int lFieldCount = lFieldsAndValues.Count / 2;
            for (int i = 0; i < lFieldCount; i++)
            {
                string lFieldName = lFieldsAndValues[(i * 2) + 0];
                string lFieldValue = lFieldsAndValues[(i * 2) + 1];
                lFieldNames.Add(SafeName(lFieldName));
                lFieldValues.Add(lFieldValue);
            }
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "INSERT INTO {0} ({1}) VALUES ({2})",
                    SafeName(TableName),
                    string.Join(", ", lFieldNames),
                    string.Join(", ", lFieldValues)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                // When the insert reports no affected row, null is returned and no id is read.
                if (!(lResult > 0 && lResult != null))
                {
                    return null;
                }
            }
            // The new identity value is read through the transaction whenever one was supplied,
            // and through the bare connection otherwise, so the read runs in the same context as
            // the insert.
            return Transaction == null ? Connection.GetLastAutoIncrement64() : Transaction.GetLastAutoIncrement64();
        }

        public bool UpdateRow(IDbConnection Connection, string TableName, IEnumerable<string> Conditions, IEnumerable<string> FieldsAndValues)
        {
            return UpdateRow(Connection, null, TableName, Conditions, FieldsAndValues);
        }

        public bool UpdateRow(IDbTransaction Transaction, string TableName, IEnumerable<string> Conditions, IEnumerable<string> FieldsAndValues)
        {
            return UpdateRow(Transaction.Connection, Transaction, TableName, Conditions, FieldsAndValues);
        }

        /// <summary>
        /// The pairs are built as in InsertRow, but rendered as "[Name] = value" assignments. An
        /// odd trailing item is dropped in the same way.
        /// </summary>
        public bool UpdateRow(IDbConnection Connection, IDbTransaction Transaction, string TableName, IEnumerable<string> Conditions, IEnumerable<string> FieldsAndValues)
        {
            List<string> lFields = new List<string>();
            IList<string> lFieldsAndValues = FieldsAndValues as IList<string> ?? FieldsAndValues.ToList();
            int lFieldCount = lFieldsAndValues.Count / 2;
            for (int i = 0; i < lFieldCount; i++)
            {
                string lFieldName = lFieldsAndValues[(i * 2) + 0];
                string lFieldValue = lFieldsAndValues[(i * 2) + 1];
                lFields.Add(string.Format("{0} = {1}", SafeName(lFieldName), lFieldValue));
            }
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                // The placeholders are used out of order. {2} is the SET list and {1} is the WHERE
                // clause, built by the Format extension from Conditions joined with AND. For
                // example, conditions ("[Id] = 5") give "UPDATE [T] SET [Qty] = 3 WHERE [Id] = 5".
                lCommand.CommandText = string.Format
                (
                    "UPDATE {0} SET {2}{1}",
                    SafeName(TableName),
                    Conditions.Format(" WHERE {0}", " AND "),
                    string.Join(", ", lFields)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool RowExists(IDbConnection Connection, string TableName, IEnumerable<string> Conditions)
        {
            return RowExists(Connection, null, TableName, Conditions);
        }

        public bool RowExists(IDbTransaction Transaction, string TableName, IEnumerable<string> Conditions)
        {
            return RowExists(Transaction.Connection, Transaction, TableName, Conditions);
        }

        /// <summary>
        /// Conditions are raw predicates combined with AND, as in UpdateRow. The CASE wraps EXISTS
        /// so that the scalar is a 1 or a 0.
        /// </summary>
        public bool RowExists(IDbConnection Connection, IDbTransaction Transaction, string TableName, IEnumerable<string> Conditions)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT (CASE WHEN EXISTS(SELECT * FROM {0}{1}) THEN 1 ELSE 0 END)",
                    SafeName(TableName),
                    Conditions.Format(" WHERE {0}", " AND ")
                );
                int? lResult = lCommand.ExecuteScalar().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public long? GetRowId(IDbConnection Connection, string TableName, string IdName, IEnumerable<string> Conditions)
        {
            return GetRowId(Connection, null, TableName, IdName, Conditions);
        }

        public long? GetRowId(IDbTransaction Transaction, string TableName, string IdName, IEnumerable<string> Conditions)
        {
            return GetRowId(Transaction.Connection, Transaction, TableName, IdName, Conditions);
        }

        /// <summary>
        /// Selects the id column, "Id" when IdName is null, from the first matching row. Without an
        /// ORDER BY, the row chosen among several matches is not fixed. The scalar is converted by
        /// ToSafeInt64, and AssertRow treats a null result as no match.
        /// </summary>
        public long? GetRowId(IDbConnection Connection, IDbTransaction Transaction, string TableName, string IdName, IEnumerable<string> Conditions)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT TOP 1 {1} FROM {0}{2}",
                    SafeName(TableName),
                    SafeName(IdName ?? "Id"),
                    Conditions.Format(" WHERE {0}", " AND ")
                );
                return lCommand.ExecuteScalar().ToSafeInt64();
            }
        }
        #endregion

        #region Tables
        public bool AssertTable(IDbConnection Connection, string TableName, IEnumerable<CField> Fields, IEnumerable<IConstraint> Constraints = null)
        {
            return AssertTable(Connection, null, TableName, Fields, Constraints);
        }

        public bool AssertTable(IDbTransaction Transaction, string TableName, IEnumerable<CField> Fields, IEnumerable<IConstraint> Constraints = null)
        {
            return AssertTable(Transaction.Connection, Transaction, TableName, Fields, Constraints);
        }

        /// <summary>
        /// Returns true only when the table itself was created. Added columns and asserted
        /// constraints do not change the result.
        /// </summary>
        public bool AssertTable(IDbConnection Connection, IDbTransaction Transaction, string TableName, IEnumerable<CField> Fields, IEnumerable<IConstraint> Constraints = null)
        {
            bool lResult = false;
            if (!TableExists(Connection, Transaction, TableName))
            {
                // A missing table is created in one statement with every field, including inline
                // constraints from each field.
                CreateTable(Connection, Transaction, TableName, Fields);
                lResult = true;
            }
            else
            {
                // For an existing table, each missing column is added. Columns that already exist
                // are not altered, and columns absent from Fields are not removed.
                foreach (CField lField in Fields)
                {
                    if (!FieldExists(Connection, Transaction, TableName, lField.Name))
                    {
                        CreateField(Connection, Transaction, TableName, lField);
                    }
                }
            }
            // Constraints are asserted after either branch, so a freshly created table gets them
            // as well. Each one is created only when no object of its name exists yet.
            if (Constraints != null)
            {
                foreach (IConstraint lConstraint in Constraints)
                {
                    // Each constraint is dispatched by its runtime type, checked in the order
                    // primary key, foreign key, unique key, index. A constraint of any other type
                    // is skipped silently.
                    CPrimaryKey lPrimaryKey = lConstraint as CPrimaryKey;
                    if (lPrimaryKey != null)
                    {
                        AssertPrimaryKey(Connection, Transaction, TableName, lPrimaryKey);
                        continue;
                    }
                    CForeignKey lForeignKey = lConstraint as CForeignKey;
                    if (lForeignKey != null)
                    {
                        AssertForeignKey(Connection, Transaction, TableName, lForeignKey);
                        continue;
                    }
                    CUniqueKey lUniqueKey = lConstraint as CUniqueKey;
                    if (lUniqueKey != null)
                    {
                        AssertUniqueKey(Connection, Transaction, TableName, lUniqueKey);
                        continue;
                    }
                    CIndex lIndex = lConstraint as CIndex;
                    if (lIndex != null)
                    {
                        AssertIndex(Connection, Transaction, TableName, lIndex);
                        continue;
                    }
                }
            }
            return lResult;
        }

        public bool AssertNoTable(IDbConnection Connection, string TableName)
        {
            return AssertNoTable(Connection, null, TableName);
        }

        public bool AssertNoTable(IDbTransaction Transaction, string TableName)
        {
            return AssertNoTable(Transaction.Connection, Transaction, TableName);
        }

        /// <summary>
        /// Returns true only when the table existed and a drop was issued. A missing table returns
        /// false and is not treated as an error.
        /// </summary>
        public bool AssertNoTable(IDbConnection Connection, IDbTransaction Transaction, string TableName)
        {
            bool lResult = false;
            if (TableExists(Connection, Transaction, TableName))
            {
                RemoveTable(Connection, Transaction, TableName);
                lResult = true;
            }
            return lResult;
        }

        public bool CreateTable(IDbConnection Connection, string TableName, IEnumerable<CField> Fields)
        {
            return CreateTable(Connection, null, TableName, Fields);
        }

        public bool CreateTable(IDbTransaction Transaction, string TableName, IEnumerable<CField> Fields)
        {
            return CreateTable(Transaction.Connection, Transaction, TableName, Fields);
        }

        /// <summary>
        /// Each field renders as name, type, nullability, default and inline constraint. For
        /// example, an "Id" field of type INT IDENTITY, non-nullable, with the PrimaryKey
        /// constraint gives "CREATE TABLE [T] ([Id] INT IDENTITY NOT NULL PRIMARY KEY)".
        /// </summary>
        public bool CreateTable(IDbConnection Connection, IDbTransaction Transaction, string TableName, IEnumerable<CField> Fields)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "CREATE TABLE {0} ({1})",
                    SafeName(TableName),
                    string.Join(", ", Fields.Select(Field => string.Format("{0} {1}{2}{3}{4}", SafeName(Field.Name), Field.Type, BuildNullable(Field.Nullable), BuildDefault(Field.DefaultValue), BuildConstraint(Field.Constraint))))
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool RemoveTable(IDbConnection Connection, string TableName)
        {
            return RemoveTable(Connection, null, TableName);
        }

        public bool RemoveTable(IDbTransaction Transaction, string TableName)
        {
            return RemoveTable(Transaction.Connection, Transaction, TableName);
        }

        /// <summary>
        /// Issues DROP TABLE for the bracketed name. The server refuses when a foreign key in
        /// another table still references this table.
        /// </summary>
        public bool RemoveTable(IDbConnection Connection, IDbTransaction Transaction, string TableName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "DROP TABLE {0}",
                    SafeName(TableName)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool TableExists(IDbConnection Connection, string TableName)
        {
            return TableExists(Connection, null, TableName);
        }

        public bool TableExists(IDbTransaction Transaction, string TableName)
        {
            return TableExists(Transaction.Connection, Transaction, TableName);
        }

        /// <summary>
        /// The name is stripped of brackets and quoted for comparison with sys.tables. There is no
        /// schema filter, so a same-named table in any schema counts.
        /// </summary>
        public bool TableExists(IDbConnection Connection, IDbTransaction Transaction, string TableName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT (CASE WHEN EXISTS(SELECT * FROM sys.tables AS T WHERE T.name = {0}) THEN 1 ELSE 0 END)",
                    SafeValue(Name(TableName))
                );
                int? lResult = lCommand.ExecuteScalar().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }
        #endregion

        #region Unique Keys
        public bool AssertUniqueKey(IDbConnection Connection, string TableName, CUniqueKey UniqueKey)
        {
            return AssertUniqueKey(Connection, null, TableName, UniqueKey);
        }

        public bool AssertUniqueKey(IDbTransaction Transaction, string TableName, CUniqueKey UniqueKey)
        {
            return AssertUniqueKey(Transaction.Connection, Transaction, TableName, UniqueKey);
        }

        /// <summary>
        /// Existence is decided by constraint name only. The columns of an existing unique key are
        /// not compared.
        /// </summary>
        public bool AssertUniqueKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, CUniqueKey UniqueKey)
        {
            bool lResult = false;
            if (!UniqueKeyExists(Connection, Transaction, TableName, UniqueKey.Name))
            {
                CreateUniqueKey(Connection, Transaction, TableName, UniqueKey);
                lResult = true;
            }
            return lResult;
        }

        public bool AssertNoUniqueKey(IDbConnection Connection, string TableName, string UniqueKeyName)
        {
            return AssertNoUniqueKey(Connection, null, TableName, UniqueKeyName);
        }

        public bool AssertNoUniqueKey(IDbTransaction Transaction, string TableName, string UniqueKeyName)
        {
            return AssertNoUniqueKey(Transaction.Connection, Transaction, TableName, UniqueKeyName);
        }

        public bool AssertNoUniqueKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, string UniqueKeyName)
        {
            bool lResult = false;
            if (UniqueKeyExists(Connection, Transaction, TableName, UniqueKeyName))
            {
                RemoveUniqueKey(Connection, Transaction, TableName, UniqueKeyName);
                lResult = true;
            }
            return lResult;
        }

        public bool CreateUniqueKey(IDbConnection Connection, string TableName, CUniqueKey UniqueKey)
        {
            return CreateUniqueKey(Connection, null, TableName, UniqueKey);
        }

        public bool CreateUniqueKey(IDbTransaction Transaction, string TableName, CUniqueKey UniqueKey)
        {
            return CreateUniqueKey(Transaction.Connection, Transaction, TableName, UniqueKey);
        }

        /// <summary>
        /// Builds ADD CONSTRAINT UNIQUE with the field names joined in order. For example, fields A
        /// and B give "ALTER TABLE [T] ADD CONSTRAINT [UQ_T] UNIQUE (A, B)". The field names are
        /// not bracketed.
        /// </summary>
        public bool CreateUniqueKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, CUniqueKey UniqueKey)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} ADD CONSTRAINT {1} UNIQUE ({2})",
                    SafeName(TableName),
                    SafeName(UniqueKey.Name),
                    string.Join(", ", UniqueKey.Fields.Select(Field => Field.FieldName))
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool RemoveUniqueKey(IDbConnection Connection, string TableName, string UniqueKeyName)
        {
            return RemoveUniqueKey(Connection, null, TableName, UniqueKeyName);
        }

        public bool RemoveUniqueKey(IDbTransaction Transaction, string TableName, string UniqueKeyName)
        {
            return RemoveUniqueKey(Transaction.Connection, Transaction, TableName, UniqueKeyName);
        }

        public bool RemoveUniqueKey(IDbConnection Connection, IDbTransaction Transaction, string TableName, string UniqueKeyName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "ALTER TABLE {0} DROP CONSTRAINT {1}",
                    SafeName(TableName),
                    SafeName(UniqueKeyName)
                );
                int? lResult = lCommand.ExecuteNonQuery().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }

        public bool UniqueKeyExists(IDbConnection Connection, string TableName, string UniqueKeyName)
        {
            return UniqueKeyExists(Connection, null, TableName, UniqueKeyName);
        }

        public bool UniqueKeyExists(IDbTransaction Transaction, string TableName, string UniqueKeyName)
        {
            return UniqueKeyExists(Transaction.Connection, Transaction, TableName, UniqueKeyName);
        }

        /// <summary>
        /// The filter U.type = 'UQ' restricts sys.key_constraints to unique constraints, keeping
        /// them apart from primary keys. The table plays no part in the lookup.
        /// </summary>
        public bool UniqueKeyExists(IDbConnection Connection, IDbTransaction Transaction, string TableName, string UniqueKeyName)
        {
            using (IDbCommand lCommand = Connection.CreateCommand())
            {
                if (Transaction != null)
                {
                    lCommand.Transaction = Transaction;
                }
                lCommand.CommandText = string.Format
                (
                    "SELECT (CASE WHEN EXISTS(SELECT * FROM sys.key_constraints AS U WHERE U.type = 'UQ' AND U.name = {0}) THEN 1 ELSE 0 END)",
                    SafeValue(Name(UniqueKeyName))
                );
                int? lResult = lCommand.ExecuteScalar().ToSafeInt32();
                return lResult > 0 && lResult != null;
            }
        }
        #endregion
    }
}
