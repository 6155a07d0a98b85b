// Stands in for SQL Server's T-SQL dialect: splits a T-SQL (or Access SQL) batch into statements
// and rewrites each into SQLite's SQL (TOP to LIMIT, @@IDENTITY, CONVERT, DATEPART, N'..',
// #date#, dbo., sys.* catalog names, type names such as NVARCHAR(MAX), INT IDENTITY, YESNO).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    #region CToken

    /// <summary>One SQL token: Kind is w (word), q (quoted name), s (string), n (number), p (@param), o (operator).</summary>
    sealed class CToken
    {
        public char Kind;
        public string Text;

        public CToken(char Kind, string Text) { this.Kind = Kind; this.Text = Text; }

        /// <summary>The name of a word or quoted name, without brackets.</summary>
        public string Name => Kind == 'q' ? Text.Substring(1, Text.Length - 2).Replace("]]", "]") : Text;

        public bool Is(string Word) => Kind == 'w' && string.Equals(Text, Word, StringComparison.OrdinalIgnoreCase);

        public override string ToString() => Text;
    }

    #endregion

    #region CSqlTranslator

    static class CSqlTranslator
    {
        #region Tokenizer

        public static List<CToken> Tokenize(string Sql)
        {
            List<CToken> Tokens = new List<CToken>();
            int I = 0;
            while (I < Sql.Length) {
                char C = Sql[I];
                if (char.IsWhiteSpace(C)) { I++; continue; }
                if (C == '-' && I + 1 < Sql.Length && Sql[I + 1] == '-') { while (I < Sql.Length && Sql[I] != '\n') I++; continue; }
                if (C == '/' && I + 1 < Sql.Length && Sql[I + 1] == '*') { int End = Sql.IndexOf("*/", I + 2); I = End < 0 ? Sql.Length : End + 2; continue; }
                int Start = I;
                if ((C == 'N' || C == 'n') && I + 1 < Sql.Length && Sql[I + 1] == '\'') { I++; C = '\''; Start = I; }
                if (C == '\'') {
                    I++;
                    while (I < Sql.Length) { if (Sql[I] == '\'') { if (I + 1 < Sql.Length && Sql[I + 1] == '\'') I += 2; else break; } else I++; }
                    I++;
                    string Literal = Sql.Substring(Start, Math.Min(I, Sql.Length) - Start);
                    // ISO date text is stored in the one form that datetime parameters take, so both compare equal.
                    if (Regex.IsMatch(Literal, @"^'\d{4}-\d\d-\d\d([ T]\d\d:\d\d(:\d\d(\.\d+)?)?)?'$"))
                        Literal = "'" + CValues.FormatDate(CValues.ParseDate(Literal.Trim('\'')).Value) + "'";
                    Tokens.Add(new CToken('s', Literal));
                }
                else if (C == '[' || C == '"' || C == '`') {
                    char Close = C == '[' ? ']' : C;
                    I++;
                    while (I < Sql.Length) { if (Sql[I] == Close) { if (I + 1 < Sql.Length && Sql[I + 1] == Close) I += 2; else break; } else I++; }
                    I++;
                    string Name = Sql.Substring(Start + 1, Math.Min(I, Sql.Length) - Start - 2).Replace(Close.ToString() + Close, Close.ToString());
                    Tokens.Add(new CToken('q', "[" + Name.Replace("]", "]]") + "]"));
                }
                else if (C == '#' && I + 1 < Sql.Length && char.IsDigit(Sql[I + 1]) && Sql.IndexOf('#', I + 1) > 0) {
                    // Access date literal #m/d/yyyy hh:mm:ss# or #yyyy-mm-dd#.
                    int End = Sql.IndexOf('#', I + 1);
                    string Text = Sql.Substring(I + 1, End - I - 1);
                    I = End + 1;
                    DateTime Date = DateTime.Parse(Text, CultureInfo.InvariantCulture);
                    Tokens.Add(new CToken('s', "'" + CValues.FormatDate(Date) + "'"));
                }
                else if (char.IsDigit(C) || (C == '.' && I + 1 < Sql.Length && char.IsDigit(Sql[I + 1]))) {
                    while (I < Sql.Length && (char.IsLetterOrDigit(Sql[I]) || Sql[I] == '.' || ((Sql[I] == '+' || Sql[I] == '-') && (Sql[I - 1] == 'e' || Sql[I - 1] == 'E')))) I++;
                    Tokens.Add(new CToken('n', Sql.Substring(Start, I - Start)));
                }
                else if (C == '@' || C == ':' && I + 1 < Sql.Length && char.IsLetter(Sql[I + 1])) {
                    I++;
                    while (I < Sql.Length && (char.IsLetterOrDigit(Sql[I]) || Sql[I] == '_' || Sql[I] == '@' || Sql[I] == '$' || Sql[I] == '#')) I++;
                    Tokens.Add(new CToken('p', Sql.Substring(Start, I - Start)));
                }
                else if (char.IsLetter(C) || C == '_' || C == '#') {
                    while (I < Sql.Length && (char.IsLetterOrDigit(Sql[I]) || Sql[I] == '_' || Sql[I] == '$' || Sql[I] == '#')) I++;
                    Tokens.Add(new CToken('w', Sql.Substring(Start, I - Start)));
                }
                else {
                    string Two = I + 1 < Sql.Length ? Sql.Substring(I, 2) : "";
                    if (Two == ">=" || Two == "<=" || Two == "<>" || Two == "!=" || Two == "||" || Two == "!<" || Two == "!>") { Tokens.Add(new CToken('o', Two)); I += 2; }
                    else { Tokens.Add(new CToken('o', C.ToString())); I++; }
                }
            }
            return Tokens;
        }

        public static string Join(IEnumerable<CToken> Tokens)
        {
            StringBuilder Text = new StringBuilder();
            foreach (CToken Token in Tokens) {
                if (Text.Length > 0) Text.Append(' ');
                Text.Append(Token.Text);
            }
            return Text.ToString();
        }

        #endregion

        #region Splitting

        private static readonly HashSet<string> StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "SET", "DECLARE", "BEGIN", "COMMIT", "ROLLBACK", "USE", "PRINT", "EXEC", "EXECUTE" };

        /// <summary>
        /// Splits a batch into statements at top-level semicolons, GO lines and the first keyword of
        /// a next statement (T-SQL needs no separator, e.g. LINQ to SQL's INSERT then SELECT).
        /// </summary>
        public static List<List<CToken>> Split(string Sql)
        {
            List<List<CToken>> Statements = new List<List<CToken>>();
            List<CToken> Current = new List<CToken>();
            int Depth = 0;
            foreach (CToken Token in Tokenize(Sql)) {
                if (Token.Text == "(") Depth++;
                if (Token.Text == ")") Depth--;
                // A GO at parenthesis depth 0 ends the statement here wherever it stands. SQL
                // Server itself rejects GO as a syntax error, because only client tools such as
                // sqlcmd and SSMS treat it as a batch separator.
                if (Depth == 0 && (Token.Text == ";" || Token.Is("GO"))) { Flush(Statements, ref Current); continue; }
                if (Depth == 0 && Current.Count > 0 && Token.Kind == 'w' && StatementWords.Contains(Token.Text) && StartsStatement(Current, Token))
                    Flush(Statements, ref Current);
                Current.Add(Token);
            }
            Flush(Statements, ref Current);
            return Statements;
        }

        private static void Flush(List<List<CToken>> Statements, ref List<CToken> Current)
        {
            if (Current.Count > 0) Statements.Add(Current);
            Current = new List<CToken>();
        }

        private static bool StartsStatement(List<CToken> Current, CToken Token)
        {
            CToken Previous = Current[Current.Count - 1];
            CToken First = Current[0];
            if (Previous.Is("ON") || Previous.Is("UNION") || Previous.Is("ALL") || Previous.Is("EXCEPT") || Previous.Is("INTERSECT") || Previous.Is("INSTEAD") || Previous.Is("FOR")) return false;
            if (First.Is("BEGIN") || First.Is("COMMIT") || First.Is("ROLLBACK")) return !Previous.Is("BEGIN") && !Token.Is("SET");
            if (First.Is("CREATE") && Current.Exists(T => T.Is("TRIGGER"))) return false;
            switch (Token.Text.ToUpperInvariant()) {
                case "SELECT":
                    // INSERT INTO t (a) SELECT ... and INSERT INTO t SELECT ... keep the SELECT.
                    return !(First.Is("INSERT") && !Current.Exists(T => T.Is("VALUES") || T.Is("SELECT"))) && !First.Is("DECLARE") && !Previous.Is("AS");
                case "SET": return !First.Is("UPDATE") || Current.Exists(T => T.Is("SET"));
                case "ALTER": case "DROP": return !First.Is("ALTER");
                case "BEGIN": case "COMMIT": case "ROLLBACK": return true;
                default: return true;
            }
        }

        #endregion

        #region Rewriting

        /// <summary>
        /// Rewrites one T-SQL statement into SQLite's SQL. Hints gets the SQL Server type of each
        /// top-level CONVERT/CAST column of a SELECT (null where there is none).
        /// </summary>
        public static string Rewrite(List<CToken> Source, out string[] Hints)
        {
            List<CToken> T = new List<CToken>(Source);
            for (int I = 0; I < T.Count; I++) {
                // dbo.X and [dbo].[X] lose the schema; sys.X and INFORMATION_SCHEMA.X become the views sys_X.
                if (I + 2 < T.Count && T[I + 1].Text == "." && (T[I].Kind == 'w' || T[I].Kind == 'q')) {
                    string Schema = T[I].Name;
                    if (Schema.Equals("dbo", StringComparison.OrdinalIgnoreCase)) { T.RemoveRange(I, 2); I--; continue; }
                    if (Schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || Schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) {
                        T[I] = new CToken('w', Schema.ToLowerInvariant() + "_" + T[I + 2].Name.ToLowerInvariant());
                        T.RemoveRange(I + 1, 2);
                        continue;
                    }
                }
                if (T[I].Kind == 'p' && T[I].Text.StartsWith("@@")) {
                    string Name = T[I].Text.ToUpperInvariant();
                    if (Name == "@@IDENTITY") T[I] = new CToken('w', "nullif(last_insert_rowid(), 0)");
                    continue;
                }
                if (T[I].Kind == 's' && T[I].Text.StartsWith("N'")) T[I] = new CToken('s', T[I].Text.Substring(1));
                if (T[I].Kind == 'w' && I + 1 < T.Count && T[I + 1].Text == "(") RewriteFunction(T, I);
                if (T[I].Kind == 'w' && I + 3 < T.Count && T[I + 1].Text == "(" && T[I + 2].Is("MAX") && T[I + 3].Text == ")") T[I + 2] = new CToken('n', "-1");
            }
            RewriteTop(T);
            RewriteTypes(T);
            Hints = SelectHints(T);
            return Join(T);
        }

        /// <summary>Finds the closing parenthesis of the one at Open; returns the index of it.</summary>
        private static int Close(List<CToken> T, int Open)
        {
            int Depth = 0;
            for (int I = Open; I < T.Count; I++) {
                if (T[I].Text == "(") Depth++;
                else if (T[I].Text == ")" && --Depth == 0) return I;
            }
            throw new CSqlError(102, "Incorrect syntax: missing ')'.");
        }

        /// <summary>Splits the tokens between Open and its closing parenthesis at top-level commas.</summary>
        private static List<List<CToken>> Arguments(List<CToken> T, int Open, int End)
        {
            List<List<CToken>> Args = new List<List<CToken>> { new List<CToken>() };
            int Depth = 0;
            for (int I = Open + 1; I < End; I++) {
                if (T[I].Text == "(") Depth++;
                if (T[I].Text == ")") Depth--;
                if (Depth == 0 && T[I].Text == ",") Args.Add(new List<CToken>());
                else Args[Args.Count - 1].Add(T[I]);
            }
            return Args;
        }

        private static void Replace(List<CToken> T, int Start, int End, string Text)
        {
            T.RemoveRange(Start, End - Start + 1);
            T.InsertRange(Start, Tokenize(Text));
        }

        private static void RewriteFunction(List<CToken> T, int I)
        {
            string Name = T[I].Text.ToUpperInvariant();
            switch (Name) {
                // Only the two-argument form is renamed. SQL Server gives ISNULL the type of its
                // first argument, so a longer replacement is truncated to that length. SQLite's
                // ifnull returns the replacement value as it is.
                case "ISNULL": if (Arguments(T, I + 1, Close(T, I + 1)).Count == 2) T[I] = new CToken('w', "ifnull"); break;
                case "LEN": T[I] = new CToken('w', "len"); break;
                case "SCOPE_IDENTITY": Replace(T, I, Close(T, I + 1), "nullif(last_insert_rowid(), 0)"); break;
                // SQLite's datetime('now','localtime') gives text to whole seconds. GETDATE keeps
                // milliseconds (to about 3 ms) and SYSDATETIME keeps 100-nanosecond steps, so
                // sub-second parts are lost here.
                case "GETDATE": case "NOW": case "SYSDATETIME": case "CURRENT_TIMESTAMP": Replace(T, I, Close(T, I + 1), "datetime('now','localtime')"); break;
                case "DATEPART": case "DATEADD": case "DATEDIFF": case "DATENAME":
                    if (T[I + 2].Kind == 'w' || T[I + 2].Kind == 'q') T[I + 2] = new CToken('s', "'" + T[I + 2].Name + "'");
                    break;
                case "OBJECT_ID":
                    int End = Close(T, I + 1);
                    string Arg = Join(T.GetRange(I + 2, End - I - 2));
                    Replace(T, I, End, "(SELECT name FROM sqlite_master WHERE type = 'table' AND name = objname(" + Arg + "))");
                    break;
                case "CONVERT": {
                    int Last = Close(T, I + 1);
                    List<List<CToken>> Args = Arguments(T, I + 1, Last);
                    string Type = Join(Args[0]).ToUpperInvariant().Replace(" ", "");
                    string Value = Join(Args[1]);
                    string Text;
                    if (Type.StartsWith("DATE") || Type.StartsWith("SMALLDATETIME")) Text = "dt(" + Value + ")";
                    else if (Type.Contains("CHAR") || Type.Contains("TEXT")) Text = Args.Count > 2 ? "dtstyle(" + Value + ", " + Join(Args[2]) + ")" : "CAST(" + Value + " AS " + Type.Replace("(MAX)", "") + ")";
                    else Text = "CAST(" + Value + " AS " + Type + ")";
                    Replace(T, I, Last, Text);
                    RewriteFunction(T, I);
                    break;
                }
            }
        }

        /// <summary>SELECT [DISTINCT] TOP n / TOP (n) becomes LIMIT n at the end of that SELECT.</summary>
        private static void RewriteTop(List<CToken> T)
        {
            for (int I = 0; I < T.Count; I++) {
                if (!T[I].Is("SELECT")) continue;
                int At = I + 1;
                if (At < T.Count && (T[At].Is("DISTINCT") || T[At].Is("ALL"))) At++;
                if (At >= T.Count || !T[At].Is("TOP")) continue;
                int NEnd = T[At + 1].Text == "(" ? Close(T, At + 1) : At + 1;
                List<CToken> Count = T.GetRange(At + 1, NEnd - At);
                T.RemoveRange(At, NEnd - At + 1);
                // PERCENT is dropped, so TOP 10 PERCENT becomes LIMIT 10 and returns ten rows. SQL
                // Server returns ten percent of the result instead.
                if (At < T.Count && T[At].Is("PERCENT")) T.RemoveAt(At);
                // WITH TIES is dropped, so the LIMIT cuts off exactly at the count. SQL Server
                // also returns the further rows that tie with the last one on the ORDER BY values.
                if (At < T.Count && T[At].Is("WITH") && T[At + 1].Is("TIES")) T.RemoveRange(At, 2);
                int Depth = 0, End = At;
                for (; End < T.Count; End++) {
                    if (T[End].Text == "(") Depth++;
                    if (T[End].Text == ")" && --Depth < 0) break;
                }
                T.Insert(End, new CToken('w', "LIMIT"));
                T.InsertRange(End + 1, Count);
            }
        }

        /// <summary>
        /// Type names and column definitions of CREATE/ALTER TABLE: an IDENTITY, AUTOINCREMENT or
        /// COUNTER column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT (its own PRIMARY KEY
        /// clause then dropped), YESNO becomes BIT, CURRENCY MONEY, SQL Server storage options go.
        /// </summary>
        private static void RewriteTypes(List<CToken> T)
        {
            if (T.Count < 2 || !(T[0].Is("CREATE") || T[0].Is("ALTER"))) return;
            string Identity = null;
            for (int I = 0; I < T.Count; I++) {
                CToken Token = T[I];
                if (Token.Is("CLUSTERED") || Token.Is("NONCLUSTERED")) { T.RemoveAt(I--); continue; }
                if (Token.Is("ON") && I + 1 < T.Count && T[I + 1].Kind == 'q' && T[I + 1].Name.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)) { T.RemoveRange(I--, 2); continue; }
                if (Token.Is("TEXTIMAGE_ON")) { T.RemoveRange(I--, 2); continue; }
                if (Token.Is("YESNO")) T[I] = new CToken('w', "BIT");
                else if (Token.Is("CURRENCY")) T[I] = new CToken('w', "MONEY");
                else if (Token.Is("MEMO") || Token.Is("LONGTEXT")) T[I] = new CToken('w', "NTEXT");
                else if (Token.Is("OLEOBJECT") || Token.Is("LONGBINARY")) T[I] = new CToken('w', "IMAGE");
                else if (Token.Is("SINGLE")) T[I] = new CToken('w', "REAL");
                else if (Token.Is("DOUBLE")) T[I] = new CToken('w', "FLOAT");
                else if (Token.Is("IDENTITY") || ((Token.Is("AUTOINCREMENT") || Token.Is("COUNTER")) && I > 0 && T[I - 1].Text != "PRIMARY" && !T[I - 1].Is("KEY"))) {
                    // The whole column definition after its name becomes the rowid column (its own PRIMARY KEY goes with it).
                    int Start = I, Depth = 0;
                    for (; Start > 0; Start--) {
                        CToken Before = T[Start - 1];
                        if (Before.Text == ")") Depth++;
                        if (Depth == 0 && (Before.Text == "," || Before.Text == "(" || Before.Is("ADD") || Before.Is("COLUMN"))) break;
                        if (Before.Text == "(") Depth--;
                    }
                    int End = I;
                    for (Depth = 0; End < T.Count; End++) {
                        if (T[End].Text == "(") Depth++;
                        if (Depth == 0 && (T[End].Text == "," || T[End].Text == ")")) break;
                        if (T[End].Text == ")") Depth--;
                    }
                    Identity = T[Start].Name;
                    T.RemoveRange(Start + 1, End - Start - 1);
                    // IDENTITY(seed, increment) is removed along with the rest of the definition.
                    // New values therefore start at 1 and step by 1 whatever the seed and
                    // increment say, unlike SQL Server, which uses both.
                    T.InsertRange(Start + 1, Tokenize("INTEGER PRIMARY KEY AUTOINCREMENT"));
                    I = Start + 4;
                }
            }
            if (Identity == null) return;
            // A table-level PRIMARY KEY (Identity) clause goes too.
            for (int I = 0; I + 4 < T.Count; I++) {
                if (!(T[I].Is("PRIMARY") && T[I + 1].Is("KEY") && T[I + 2].Text == "(")) continue;
                int End = Close(T, I + 2);
                if (End != I + 4 || !T[I + 3].Name.Equals(Identity, StringComparison.OrdinalIgnoreCase)) continue;
                int From = I >= 2 && T[I - 2].Is("CONSTRAINT") ? I - 2 : I;
                if (From > 0 && T[From - 1].Text == ",") From--;
                T.RemoveRange(From, End - From + 1);
                break;
            }
        }

        /// <summary>The SQL Server type of each top-level CAST(.. AS type) or dt(..) column of a SELECT.</summary>
        private static string[] SelectHints(List<CToken> T)
        {
            if (T.Count == 0 || !T[0].Is("SELECT")) return null;
            List<string> Hints = new List<string>();
            int Depth = 0, ItemStart = 1;
            for (int I = 1; I <= T.Count; I++) {
                bool End = I == T.Count;
                if (!End) {
                    if (T[I].Text == "(") Depth++;
                    if (T[I].Text == ")") Depth--;
                    if (Depth != 0) continue;
                    End = T[I].Is("FROM") || T[I].Is("WHERE") || T[I].Is("ORDER") || T[I].Is("LIMIT") || T[I].Is("UNION") || T[I].Is("GROUP");
                    if (!End && T[I].Text != ",") continue;
                }
                string Hint = null;
                if (ItemStart + 1 < I && T[ItemStart + 1].Text == "(") {
                    int Last = Close(T, ItemStart + 1);
                    if (Last + 1 == I || (Last + 2 <= I && (T[Last + 1].Is("AS") || Last + 2 == I))) {
                        if (T[ItemStart].Is("dt")) Hint = "DATETIME";
                        else if (T[ItemStart].Is("CAST") && T[Last - 1].Kind == 'w') {
                            int As = Last - 1;
                            while (!T[As].Is("AS")) As--;
                            Hint = T[As + 1].Text;
                        }
                    }
                }
                Hints.Add(Hint);
                ItemStart = I + 1;
                if (End) break;
            }
            return Hints.ToArray();
        }

        #endregion
    }

    #endregion

    #region CSqlError

    /// <summary>An error to answer with an ERROR token (number and message as SQL Server would give).</summary>
    sealed class CSqlError : Exception
    {
        public int Number;

        public CSqlError(int Number, string Message) : base(Message) { this.Number = Number; }
    }

    #endregion
}
