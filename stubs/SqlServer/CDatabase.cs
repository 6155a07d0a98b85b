// Stands in for SQL Server's storage engine: runs the rewritten statements on a SQLite file, with
// T-SQL's date and string functions, the sys.* / INFORMATION_SCHEMA catalog as views over
// SQLite's own catalog, transactions, and column types taken from the declared types.
using System.Globalization;
using System.Text.Json;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServer
{
    #region CResult

    /// <summary>One statement's answer: columns and rows for a query, else the affected row count.</summary>
    sealed class CResult
    {
        public string[] Names;
        public string[] Types;
        public List<object[]> Rows = new List<object[]>();
        public long Count;
        public ushort Command;
        public bool HasCount;
    }

    #endregion

    #region CValues

    static class CValues
    {
        /// <summary>Datetimes are kept as ISO text, the milliseconds only when there are some.</summary>
        public static string FormatDate(DateTime Date)
            => Date.ToString(Date.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        public static DateTime? ParseDate(object Value)
        {
            if (Value == null || Value is DBNull) return null;
            if (Value is DateTime Date) return Date;
            if (Value is double || Value is long) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(Value));
            string Text = Value.ToString();
            string[] Formats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-dd HH:mm", "yyyyMMdd HH:mm:ss" };
            if (DateTime.TryParseExact(Text, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out Date)) return Date;
            if (DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out Date)) return Date;
            return null;
        }
    }

    #endregion

    #region CDatabase

    sealed class CDatabase : IDisposable
    {
        #region Private Members

        private readonly SqliteConnection Connection;
        private sqlite3 Db => Connection.Handle;
        private int TranCount;
        private static long NextTransaction;

        #endregion

        #region Properties

        public long Transaction { get; private set; }

        #endregion

        #region Constructors

        public CDatabase(string File)
        {
            Connection = new SqliteConnection("Data Source=" + File + ";Pooling=False;Default Timeout=30");
            Connection.Open();
            AddFunctions();
            Exec("PRAGMA busy_timeout = 30000");
            Exec("CREATE TABLE IF NOT EXISTS __constraints (name TEXT PRIMARY KEY, tbl TEXT, type TEXT, reftbl TEXT, cols TEXT, refcols TEXT)");
            // In these views object_id, parent_object_id and referenced_object_id hold names as
            // text, while SQL Server's catalog gives int ids.
            Exec(@"
CREATE TEMP VIEW sys_tables AS SELECT name, name AS object_id, 1 AS schema_id, 'U' AS type, 'USER_TABLE' AS type_desc FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name <> '__constraints';
CREATE TEMP VIEW sys_objects AS SELECT name, object_id, type, NULL AS parent_object_id FROM sys_tables UNION ALL SELECT name, name, type, tbl FROM __constraints;
CREATE TEMP VIEW sys_columns AS SELECT t.name AS object_id, c.name AS name, c.cid + 1 AS column_id, 1 - c.""notnull"" AS is_nullable, c.type AS type_name FROM sys_tables t JOIN pragma_table_info(t.name) c;
CREATE TEMP VIEW sys_indexes AS SELECT t.name AS object_id, i.name AS name, i.""unique"" AS is_unique, CASE WHEN i.origin = 'pk' OR k.type = 'PK' THEN 1 ELSE 0 END AS is_primary_key FROM sys_tables t JOIN pragma_index_list(t.name) i LEFT JOIN __constraints k ON k.name = i.name;
CREATE TEMP VIEW sys_key_constraints AS SELECT name, name AS object_id, tbl AS parent_object_id, type FROM __constraints WHERE type IN ('PK', 'UQ');
CREATE TEMP VIEW sys_foreign_keys AS SELECT name, name AS object_id, tbl AS parent_object_id, reftbl AS referenced_object_id FROM __constraints WHERE type = 'F';
CREATE TEMP VIEW sys_foreign_key_columns AS SELECT k.name AS constraint_object_id, c.key + 1 AS constraint_column_id, k.tbl AS parent_object_id, p.cid + 1 AS parent_column_id, k.reftbl AS referenced_object_id, r.cid + 1 AS referenced_column_id FROM __constraints k JOIN json_each(k.cols) c JOIN json_each(k.refcols) d ON d.key = c.key JOIN pragma_table_info(k.tbl) p ON p.name = c.value COLLATE NOCASE JOIN pragma_table_info(k.reftbl) r ON r.name = d.value COLLATE NOCASE WHERE k.type = 'F';
CREATE TEMP VIEW information_schema_tables AS SELECT 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name <> '__constraints';
CREATE TEMP VIEW information_schema_columns AS SELECT 'dbo' AS TABLE_SCHEMA, object_id AS TABLE_NAME, name AS COLUMN_NAME, column_id AS ORDINAL_POSITION, CASE is_nullable WHEN 1 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, typepart(type_name, 0) AS DATA_TYPE,
    typepart(type_name, 1) AS CHARACTER_MAXIMUM_LENGTH, typepart(type_name, 2) AS NUMERIC_PRECISION, typepart(type_name, 3) AS NUMERIC_SCALE FROM sys_columns;");
        }

        #endregion

        #region Functions

        private void AddFunctions()
        {
            Connection.CreateFunction<object, long?>("year", V => Part("year", V));
            Connection.CreateFunction<object, long?>("month", V => Part("month", V));
            Connection.CreateFunction<object, long?>("day", V => Part("day", V));
            Connection.CreateFunction<string, object, long?>("datepart", Part);
            Connection.CreateFunction<string, double, object, string>("dateadd", (P, N, V) => CValues.ParseDate(V) is DateTime D ? CValues.FormatDate(Add(P, N, D)) : null);
            Connection.CreateFunction<string, object, object, long?>("datediff", (P, A, B) => CValues.ParseDate(A) is DateTime X && CValues.ParseDate(B) is DateTime Y ? Diff(P, X, Y) : null);
            Connection.CreateFunction<object, string>("dt", V => CValues.ParseDate(V) is DateTime D ? CValues.FormatDate(D) : null);
            Connection.CreateFunction<object, long, string>("dtstyle", DateStyle);
            // len trims every trailing white-space character, tabs and line breaks too, while SQL
            // Server's LEN drops only trailing spaces.
            Connection.CreateFunction<string, long?>("len", S => S?.TrimEnd().Length);
            Connection.CreateFunction<string, string, long?>("charindex", (F, S) => S == null || F == null ? null : S.IndexOf(F, StringComparison.OrdinalIgnoreCase) + 1);
            Connection.CreateFunction<string, long, string>("left", (S, N) => S?.Substring(0, (int)Math.Min(N, S.Length)));
            Connection.CreateFunction<string, long, string>("right", (S, N) => S?.Substring(S.Length - (int)Math.Min(N, S.Length)));
            Connection.CreateFunction<string, long, object>("typepart", TypePart);
            Connection.CreateFunction<string, string>("objname", S => S?.Replace("[", "").Replace("]", "").Split('.').Last());
            Connection.CreateCollation("NOCASE_SV", (A, B) => string.Compare(A, B, StringComparison.OrdinalIgnoreCase));
        }

        private static long? Part(string Name, object Value)
        {
            // Text that cannot be read as a date gives null here, while SQL Server raises a
            // conversion error.
            if (!(CValues.ParseDate(Value) is DateTime D)) return null;
            switch (Name.ToLowerInvariant()) {
                case "year": case "yy": case "yyyy": return D.Year;
                case "quarter": case "qq": case "q": return (D.Month + 2) / 3;
                case "month": case "mm": case "m": return D.Month;
                case "dayofyear": case "dy": case "y": return D.DayOfYear;
                case "day": case "dd": case "d": return D.Day;
                // Week and weekday always count from Sunday, as SQL Server does under DATEFIRST 7;
                // SET DATEFIRST has no effect here.
                case "week": case "wk": case "ww": return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(D, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                case "iso_week": case "isowk": case "isoww": return ISOWeek.GetWeekOfYear(D);
                case "weekday": case "dw": return (int)D.DayOfWeek + 1;
                case "hour": case "hh": return D.Hour;
                case "minute": case "mi": case "n": return D.Minute;
                case "second": case "ss": case "s": return D.Second;
                case "millisecond": case "ms": return D.Millisecond;
                default: throw new CSqlError(155, "'" + Name + "' is not a recognized datepart option.");
            }
        }

        /// <summary>
        /// The number is truncated to a whole one only for year, quarter and month, while SQL
        /// Server truncates it for every part, so dateadd(hour, 1.5, d) adds one hour there and 90
        /// minutes here. Names that SQL Server rejects with error 155 add days here.
        /// </summary>
        private static DateTime Add(string Name, double N, DateTime D)
        {
            switch (Name.ToLowerInvariant()) {
                case "year": case "yy": case "yyyy": return D.AddYears((int)N);
                case "quarter": case "qq": case "q": return D.AddMonths(3 * (int)N);
                case "month": case "mm": case "m": return D.AddMonths((int)N);
                case "week": case "wk": case "ww": return D.AddDays(7 * N);
                case "hour": case "hh": return D.AddHours(N);
                case "minute": case "mi": case "n": return D.AddMinutes(N);
                case "second": case "ss": case "s": return D.AddSeconds(N);
                case "millisecond": case "ms": return D.AddMilliseconds(N);
                default: return D.AddDays(N);
            }
        }

        /// <summary>
        /// Hours, minutes, seconds and weeks count whole elapsed spans here, while SQL Server
        /// counts boundaries crossed: 10:59 to 11:01 gives 0 hours here and 1 there. Names that SQL
        /// Server rejects fall to the day count.
        /// </summary>
        private static long Diff(string Name, DateTime A, DateTime B)
        {
            switch (Name.ToLowerInvariant()) {
                case "year": case "yy": case "yyyy": return B.Year - A.Year;
                case "quarter": case "qq": case "q": return (B.Year * 12 + B.Month - 1) / 3 - (A.Year * 12 + A.Month - 1) / 3;
                case "month": case "mm": case "m": return B.Year * 12 + B.Month - A.Year * 12 - A.Month;
                case "week": case "wk": case "ww": return (long)Math.Floor((B.Date - A.Date).TotalDays / 7);
                case "hour": case "hh": return (long)(B - A).TotalHours;
                case "minute": case "mi": case "n": return (long)(B - A).TotalMinutes;
                case "second": case "ss": case "s": return (long)(B - A).TotalSeconds;
                default: return (long)(B.Date - A.Date).TotalDays;
            }
        }

        /// <summary>CONVERT(NVARCHAR, date, style) for the common styles.</summary>
        private static string DateStyle(object Value, long Style)
        {
            if (!(Value is string) || !(CValues.ParseDate(Value) is DateTime D)) return Value?.ToString();
            string Format;
            // Only text that reads as a date is restyled. Styles 0, 100 and any style not listed
            // give the ISO form here instead of SQL Server's 'mon dd yyyy hh:miAM'. Style 126 puts
            // a space where SQL Server puts T.
            switch (Style % 100) {
                case 1: Format = "MM/dd/yy"; break;
                case 3: Format = "dd/MM/yy"; break;
                case 4: Format = "dd.MM.yy"; break;
                case 8: case 24: Format = "HH:mm:ss"; break;
                case 12: Format = "yyMMdd"; break;
                case 20: Format = "yyyy-MM-dd HH:mm:ss"; break;
                case 21: case 26: Format = "yyyy-MM-dd HH:mm:ss.fff"; break;
                case 23: Format = "yyyy-MM-dd"; break;
                default: return CValues.FormatDate(D);
            }
            if (Style >= 100 && Style < 120) Format = Format.Replace("yy", "yyyy");
            return D.ToString(Format, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Execution

        private void Exec(string Sql)
        {
            using (SqliteCommand Command = Connection.CreateCommand()) {
                Command.CommandText = Sql;
                Command.ExecuteNonQuery();
            }
        }

        private object Scalar(string Sql, params object[] Args)
        {
            using (SqliteCommand Command = Connection.CreateCommand()) {
                Command.CommandText = Sql;
                for (int I = 0; I < Args.Length; I++) Command.Parameters.AddWithValue("$" + I, Args[I] ?? DBNull.Value);
                return Command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs a T-SQL batch statement by statement, handing each answer to Output. Transaction
        /// changes go to Transaction(type, descriptor) (8 begin, 9 commit, 10 rollback).
        /// </summary>
        public void Execute(string Sql, IDictionary<string, object> Parameters, Action<CResult> Output, Action<byte, long> TransactionChange)
        {
            foreach (List<CToken> Statement in CSqlTranslator.Split(Sql)) {
                CResult Result = Run(Statement, Parameters, TransactionChange);
                if (Result != null) Output(Result);
            }
        }

        private CResult Run(List<CToken> T, IDictionary<string, object> Parameters, Action<byte, long> TransactionChange)
        {
            string First = T[0].Text.ToUpperInvariant();
            string Second = T.Count > 1 ? T[1].Text.ToUpperInvariant() : "";
            switch (First) {
                // SET statements are dropped, so options such as DATEFIRST, DATEFORMAT or NOCOUNT
                // change nothing, unlike on SQL Server. USE does not switch databases, and PRINT
                // sends no message.
                case "SET": case "USE": case "PRINT": return null;
                case "BEGIN":
                    if (Second.StartsWith("TRAN")) { Begin(TransactionChange); return new CResult(); }
                    break;
                case "COMMIT": Commit(TransactionChange); return new CResult();
                case "ROLLBACK": Rollback(TransactionChange); return new CResult();
                // IF EXISTS makes dropping a missing index succeed, while SQL Server raises error
                // 3701.
                case "DROP":
                    // DROP INDEX name ON table and DROP INDEX table.name.
                    if (Second == "INDEX" && T.Count > 2) { Exec("DROP INDEX IF EXISTS [" + (T.Count > 4 && T[3].Text == "." ? T[4] : T[2]).Name + "]"); return new CResult(); }
                    break;
                case "ALTER":
                    if (Second == "TABLE" && T.Count > 4 && AlterTable(T)) return new CResult();
                    break;
                case "DECLARE": case "EXEC": case "EXECUTE": case "IF": case "WHILE":
                    if (Second == "SP_RENAME") { Rename(T, Parameters); return new CResult(); }
                    throw new CSqlError(2812, "The SQL Server stand-in does not run " + First + ".");
            }
            string Text = CSqlTranslator.Rewrite(T, out string[] Hints);
            return Step(Text, Hints, Parameters, First);
        }

        public void Begin(Action<byte, long> TransactionChange)
        {
            if (TranCount++ > 0) return;
            Exec("BEGIN");
            Transaction = Interlocked.Increment(ref NextTransaction);
            TransactionChange(8, Transaction);
        }

        public void Commit(Action<byte, long> TransactionChange)
        {
            if (TranCount == 0) throw new CSqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--TranCount > 0) return;
            Exec("COMMIT");
            TransactionChange(9, Transaction);
            Transaction = 0;
        }

        public void Rollback(Action<byte, long> TransactionChange)
        {
            if (TranCount == 0) throw new CSqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount = 0;
            Exec("ROLLBACK");
            TransactionChange(10, Transaction);
            Transaction = 0;
        }

        /// <summary>
        /// ALTER TABLE forms SQLite lacks: ADD CONSTRAINT .. PRIMARY KEY/UNIQUE (a unique index),
        /// ADD [CONSTRAINT ..] FOREIGN KEY (recorded for sys.foreign_keys and
        /// sys.foreign_key_columns, not enforced), DROP CONSTRAINT, and ALTER COLUMN (the declared
        /// type changed in place). RENAME and DROP FOREIGN KEY, which T-SQL lacks, are refused.
        /// </summary>
        private bool AlterTable(List<CToken> T)
        {
            string Table = T[2].Name;
            string Verb = T[3].Text.ToUpperInvariant();
            int At = 4;
            string Name = null;
            if (Verb == "RENAME" || (Verb == "DROP" && T[4].Is("FOREIGN")))
                throw new CSqlError(102, "Incorrect syntax near '" + T[Verb == "RENAME" ? 3 : 4].Text + "'.");
            if (Verb == "ADD" && T[At].Is("CONSTRAINT")) { Name = T[At + 1].Name; At += 2; }
            if (Verb == "ADD" && (T[At].Is("PRIMARY") || T[At].Is("UNIQUE") || T[At].Is("FOREIGN"))) {
                string Kind = T[At].Is("PRIMARY") ? "PK" : T[At].Is("UNIQUE") ? "UQ" : "F";
                int Open = T.FindIndex(At, X => X.Text == "(");
                int Close = T.FindIndex(Open, X => X.Text == ")");
                string Columns = CSqlTranslator.Join(T.GetRange(Open, Close - Open + 1).Where(X => !X.Is("ASC") && !X.Is("DESC") && !X.Is("CLUSTERED") && !X.Is("NONCLUSTERED")));
                Name = Name ?? (Kind + "_" + Table + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
                if (Scalar("SELECT COUNT(*) FROM __constraints WHERE name = $0", Name) is long N && N > 0)
                    throw new CSqlError(2714, "There is already an object named '" + Name + "' in the database.");
                // The key is only a unique index: SQLite lets it hold several NULLs and leaves the
                // columns nullable. SQL Server's primary key needs NOT NULL columns, and its
                // UNIQUE constraint allows a single NULL.
                if (Kind != "F") Exec("CREATE UNIQUE INDEX [" + Name + "] ON [" + Table + "] " + Columns);
                int R = T.FindIndex(X => X.Is("REFERENCES"));
                string Referenced = Kind == "F" && R > 0 ? T[R + 1].Name : null;
                Scalar("INSERT INTO __constraints (name, tbl, type, reftbl, cols, refcols) VALUES ($0, $1, $2, $3, $4, $5)", Name, Table, Kind, Referenced,
                    Names(T, Open), Referenced == null ? null : Names(T, R + 2));
                return true;
            }
            int Key = Verb == "ADD" ? T.FindIndex(At, X => X.Is("PRIMARY")) : -1;
            if (Key > 0) {
                // A column added with PRIMARY KEY, which SQLite refuses: the column (NOT NULL), then its key as ADD PRIMARY KEY records it.
                T.RemoveRange(Key, 2);
                if (!T.Any(X => X.Is("NOT"))) T.InsertRange(Key, CSqlTranslator.Tokenize("NOT NULL"));
                Exec(CSqlTranslator.Rewrite(T, out _));
                return AlterTable(CSqlTranslator.Tokenize("ALTER TABLE [" + Table + "] ADD PRIMARY KEY ([" + T[At].Name + "])"));
            }
            if (Verb == "DROP" && T[4].Is("CONSTRAINT")) {
                Name = T[5].Name;
                if (Scalar("SELECT COUNT(*) FROM __constraints WHERE name = $0", Name) is long N && N == 0)
                    throw new CSqlError(3728, "'" + Name + "' is not a constraint.");
                Exec("DROP INDEX IF EXISTS [" + Name + "]");
                Scalar("DELETE FROM __constraints WHERE name = $0", Name);
                return true;
            }
            if (Verb == "ALTER" && T[4].Is("COLUMN")) {
                if (T.Skip(6).FirstOrDefault(X => X.Is("PRIMARY") || X.Is("UNIQUE") || X.Is("REFERENCES")) is CToken Keyword)
                    throw new CSqlError(156, "Incorrect syntax near the keyword '" + Keyword.Text.ToUpperInvariant() + "'.");
                if (Scalar("SELECT name FROM __constraints, json_each(cols) WHERE tbl = $0 COLLATE NOCASE AND value = $1 COLLATE NOCASE"
                    + " UNION ALL SELECT 'PK_' || $0 FROM pragma_table_info($0) WHERE name = $1 COLLATE NOCASE AND pk > 0", Table, T[5].Name) is string Used)
                    throw new CSqlError(5074, "The object '" + Used + "' is dependent on column '" + T[5].Name + "'.");
                AlterColumn(Table, T[5].Name, CSqlTranslator.Join(T.Skip(6)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// INFORMATION_SCHEMA.COLUMNS's reading of a declared type, as SQL Server gives it: 0 the
        /// type's name, 1 its length in characters or bytes (-1 for MAX), 2 its precision, 3 its scale.
        /// </summary>
        private static object TypePart(string Declared, long Part)
        {
            string[] P = (Declared ?? "").Split('(', ',', ')');
            string Type = P[0].Trim().ToLowerInvariant() switch { "integer" => "int", var Name => Name };
            long? First = P.Length > 2 ? long.Parse(P[1]) : null;
            bool Exact = Type == "decimal" || Type == "numeric";
            (long? Precision, long? Scale) Number = Exact ? (First ?? 18, P.Length > 3 ? long.Parse(P[2]) : 0) : Type switch {
                "tinyint" => (3, 0), "smallint" => (5, 0), "int" => (10, 0), "bigint" => (19, 0), "smallmoney" => (10, 4), "money" => (19, 4), "real" => (24, null), "float" => (53, null), _ => (null, null) };
            return Part switch {
                0 => Type,
                1 => Type.EndsWith("char") || Type.EndsWith("binary") ? First ?? 1 : null,
                2 => Number.Precision,
                _ => Number.Scale };
        }

        /// <summary>The names in the parentheses at Open, as a JSON array.</summary>
        private static string Names(List<CToken> T, int Open)
            => JsonSerializer.Serialize(T.Skip(Open + 1).TakeWhile(X => X.Text != ")").Where(X => X.Text != ",").Select(X => X.Name));

        /// <summary>
        /// EXEC sp_rename 'table', 'new name' and sp_rename 'table.column', 'new name', 'COLUMN'
        /// (literals or parameters); the recorded constraints follow the new names.
        /// </summary>
        private void Rename(List<CToken> T, IDictionary<string, object> Parameters)
        {
            string[] Args = T.Skip(2).Where(X => X.Text != ",").Select(X => X.Kind != 'p' ? X.Text.Substring(1, X.Text.Length - 2).Replace("''", "'")
                : Parameters.TryGetValue(X.Text, out object Value) ? Convert.ToString(Value) : throw new CSqlError(137, "Must declare the scalar variable \"" + X.Text + "\".")).ToArray();
            bool Column = Args.Length > 2 && Args[2].Equals("COLUMN", StringComparison.OrdinalIgnoreCase);
            List<string> Parts = CSqlTranslator.Tokenize(Args[0]).Where(X => X.Text != ".").Select(X => X.Name).ToList();
            string Table = Parts[Parts.Count - (Column ? 2 : 1)], Old = Parts[Parts.Count - 1];
            if (Column) {
                Exec("ALTER TABLE [" + Table + "] RENAME COLUMN [" + Old + "] TO [" + Args[1] + "]");
                Scalar("UPDATE __constraints SET cols = CASE WHEN tbl = $0 COLLATE NOCASE THEN replace(cols, json_quote($1), json_quote($2)) ELSE cols END, "
                    + "refcols = CASE WHEN reftbl = $0 COLLATE NOCASE THEN replace(refcols, json_quote($1), json_quote($2)) ELSE refcols END", Table, Old, Args[1]);
            }
            else {
                Exec("ALTER TABLE [" + Table + "] RENAME TO [" + Args[1] + "]");
                Scalar("UPDATE __constraints SET tbl = CASE WHEN tbl = $0 COLLATE NOCASE THEN $1 ELSE tbl END, reftbl = CASE WHEN reftbl = $0 COLLATE NOCASE THEN $1 ELSE reftbl END", Table, Args[1]);
            }
        }

        private void AlterColumn(string Table, string Column, string Definition)
        {
            string Sql = Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = $0", Table) as string
                ?? throw new CSqlError(4902, "Cannot find the object \"" + Table + "\" because it does not exist or you do not have permissions.");
            List<CToken> T = CSqlTranslator.Tokenize(Sql);
            string Type = CSqlTranslator.Rewrite(CSqlTranslator.Tokenize("ALTER TABLE x ADD y " + Definition), out _).Substring("ALTER TABLE x ADD y ".Length);
            int Depth = 0;
            for (int I = 0; I + 1 < T.Count; I++) {
                if (T[I].Text == "(") Depth++;
                else if (T[I].Text == ")") Depth--;
                if (Depth != 1 || (T[I].Text != "(" && T[I].Text != ",") || !T[I + 1].Name.Equals(Column, StringComparison.OrdinalIgnoreCase)) continue;
                int End = I + 2;
                for (int Inner = 0; End < T.Count; End++) {
                    if (T[End].Text == "(") Inner++;
                    if (Inner == 0 && (T[End].Text == "," || T[End].Text == ")")) break;
                    if (T[End].Text == ")") Inner--;
                }
                T.RemoveRange(I + 2, End - I - 2);
                T.InsertRange(I + 2, CSqlTranslator.Tokenize(Type));
                // Only the declared type in the schema text changes; stored values are neither
                // converted nor checked, while SQL Server converts each one and fails if one does
                // not fit.
                Exec("PRAGMA writable_schema = ON");
                long Version = (long)Scalar("PRAGMA schema_version");
                try { Scalar("UPDATE sqlite_master SET sql = $0 WHERE type = 'table' AND name = $1", CSqlTranslator.Join(T), Table); }
                finally { Exec("PRAGMA schema_version = " + (Version + 1)); Exec("PRAGMA writable_schema = RESET"); }
                return;
            }
            throw new CSqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '" + Column + "' does not exist in table '" + Table + "'.");
        }

        private CResult Step(string Sql, string[] Hints, IDictionary<string, object> Parameters, string First)
        {
            // Any statement SQLite cannot compile, an unknown table included, reports error 102
            // here; SQL Server gives other numbers, such as 208 for an invalid object name.
            if (raw.sqlite3_prepare_v2(Db, Sql, out sqlite3_stmt Statement, out string Tail) != raw.SQLITE_OK)
                throw new CSqlError(102, raw.sqlite3_errmsg(Db).utf8_to_string() + " (" + Sql + ")");
            try {
                if (Statement == null || Statement.IsInvalid) return null;
                for (int I = 1; I <= raw.sqlite3_bind_parameter_count(Statement); I++) {
                    string Name = raw.sqlite3_bind_parameter_name(Statement, I).utf8_to_string();
                    if (Name == null || !Parameters.TryGetValue(Name, out object Value))
                        throw new CSqlError(137, "Must declare the scalar variable \"" + Name + "\".");
                    Bind(Statement, I, Value);
                }
                CResult Result = new CResult();
                int Columns = raw.sqlite3_column_count(Statement);
                if (Columns > 0) {
                    Result.Names = new string[Columns];
                    Result.Types = new string[Columns];
                    for (int I = 0; I < Columns; I++) {
                        // An expression without an alias has no name, as on SQL Server.
                        string Name = raw.sqlite3_column_name(Statement, I).utf8_to_string();
                        Result.Names[I] = raw.sqlite3_column_origin_name(Statement, I).utf8_to_string() == null && (Name.Contains(' ') || Name.Contains('(') || Name.StartsWith("'") || char.IsDigit(Name[0])) ? "" : Name;
                        Result.Types[I] = Hints != null && I < Hints.Length && Hints[I] != null ? Hints[I] : raw.sqlite3_column_decltype(Statement, I).utf8_to_string();
                    }
                }
                int Code;
                while ((Code = raw.sqlite3_step(Statement)) == raw.SQLITE_ROW) {
                    object[] Row = new object[Columns];
                    for (int I = 0; I < Columns; I++) {
                        switch (raw.sqlite3_column_type(Statement, I)) {
                            case raw.SQLITE_INTEGER: Row[I] = raw.sqlite3_column_int64(Statement, I); break;
                            case raw.SQLITE_FLOAT: Row[I] = raw.sqlite3_column_double(Statement, I); break;
                            case raw.SQLITE_TEXT: Row[I] = raw.sqlite3_column_text(Statement, I).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: Row[I] = raw.sqlite3_column_blob(Statement, I).ToArray(); break;
                            default: Row[I] = null; break;
                        }
                    }
                    Result.Rows.Add(Row);
                }
                // Every constraint failure, NOT NULL and CHECK included, maps to 2627 here, while
                // SQL Server reports 515 and 547 for those.
                if (Code != raw.SQLITE_DONE) throw new CSqlError(Code == raw.SQLITE_CONSTRAINT ? 2627 : 50000, raw.sqlite3_errmsg(Db).utf8_to_string());
                if (Columns > 0) {
                    Result.Command = 0xC1;
                    Result.Count = Result.Rows.Count;
                    Result.HasCount = true;
                    for (int I = 0; I < Columns; I++) Result.Types[I] = CTypes.Resolve(Result.Types[I], Result.Rows, I);
                }
                else if (First == "INSERT" || First == "UPDATE" || First == "DELETE") {
                    Result.Command = (ushort)(First == "INSERT" ? 0xC3 : First == "DELETE" ? 0xC4 : 0xC5);
                    Result.Count = raw.sqlite3_changes(Db);
                    Result.HasCount = true;
                }
                return Result;
            }
            finally { Statement?.Dispose(); }
        }

        private static void Bind(sqlite3_stmt Statement, int Index, object Value)
        {
            switch (Value) {
                case null: case DBNull _: raw.sqlite3_bind_null(Statement, Index); break;
                case bool B: raw.sqlite3_bind_int64(Statement, Index, B ? 1 : 0); break;
                case byte _: case short _: case int _: case long _: raw.sqlite3_bind_int64(Statement, Index, Convert.ToInt64(Value)); break;
                // Decimals go in as doubles here and lose digits beyond a double's precision,
                // while SQL Server stores decimal values exactly.
                case float _: case double _: case decimal _: raw.sqlite3_bind_double(Statement, Index, Convert.ToDouble(Value)); break;
                case DateTime D: raw.sqlite3_bind_text(Statement, Index, CValues.FormatDate(D)); break;
                case byte[] Bytes: raw.sqlite3_bind_blob(Statement, Index, Bytes); break;
                default: raw.sqlite3_bind_text(Statement, Index, Convert.ToString(Value, CultureInfo.InvariantCulture)); break;
            }
        }

        public void Dispose()
        {
            if (TranCount > 0) { TranCount = 0; try { Exec("ROLLBACK"); } catch (SqliteException) { } }
            Connection.Dispose();
        }

        #endregion
    }

    #endregion
}
