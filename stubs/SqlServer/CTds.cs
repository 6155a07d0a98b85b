// Stands in for SQL Server's network side: the TDS 7.4 protocol as System.Data.SqlClient speaks
// it (PRELOGIN without encryption, LOGIN7, SQL batches, RPC sp_executesql, transaction manager
// requests), answering with COLMETADATA/ROW/DONE/ENVCHANGE/ERROR tokens.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    #region CTypes

    /// <summary>The SQL Server type of a result column: from its declared type, else from its values.</summary>
    static class CTypes
    {
        /// <summary>
        /// Column types here come only from the declared type text or from the values read, not
        /// from a real schema as in SQL Server: VARCHAR reports nvarchar, DATE, TIME and DATETIME2
        /// all report datetime, SMALLMONEY reports 8-byte money, and an undeclared column holding
        /// both text and numbers reports nvarchar.
        /// </summary>
        public static string Resolve(string Declared, List<object[]> Rows, int Column)
        {
            string Name = (Declared ?? "").ToUpperInvariant().Trim();
            int Paren = Name.IndexOf('(');
            string Size = Paren >= 0 ? Name.Substring(Paren) : "";
            if (Paren >= 0) Name = Name.Substring(0, Paren).Trim();
            switch (Name) {
                case "INT": case "INTEGER": case "LONG": case "MEDIUMINT": return "int";
                case "BIGINT": case "INT8": return "bigint";
                case "SMALLINT": case "SHORT": return "smallint";
                case "TINYINT": case "BYTE": return "tinyint";
                case "BIT": case "BOOLEAN": case "YESNO": case "LOGICAL": return "bit";
                case "FLOAT": case "DOUBLE": return "float";
                case "REAL": case "SINGLE": return "real";
                case "MONEY": case "SMALLMONEY": case "CURRENCY": return "money";
                case "DECIMAL": case "NUMERIC":
                    string[] Parts = Size.Trim('(', ')').Split(',');
                    return "decimal:" + (Parts.Length == 2 ? Parts[1].Trim() : "0");
                case "DATETIME": case "DATE": case "SMALLDATETIME": case "DATETIME2": case "TIME": return "datetime";
                case "UNIQUEIDENTIFIER": case "GUID": return "uniqueidentifier";
                case "VARBINARY": case "BINARY": case "IMAGE": case "BLOB": case "TIMESTAMP": case "ROWVERSION": return "varbinary";
                case "": break;
                default: if (Name.Contains("CHAR") || Name.Contains("TEXT") || Name == "XML" || Name == "MEMO" || Name == "SYSNAME") return "nvarchar"; break;
            }
            string Type = null;
            foreach (object[] Row in Rows) {
                object Value = Row[Column];
                string Next = Value is long L ? (L >= int.MinValue && L <= int.MaxValue ? "int" : "bigint") : Value is double ? "float" : Value is byte[] ? "varbinary" : Value is string ? "nvarchar" : null;
                if (Next == null || Next == Type) continue;
                if (Type == null) Type = Next;
                else if (Type.EndsWith("int") && Next.EndsWith("int")) Type = "bigint";
                else Type = (Type == "float" || Type.EndsWith("int")) && (Next == "float" || Next.EndsWith("int")) ? "float" : "nvarchar";
            }
            return Type ?? "nvarchar";
        }
    }

    #endregion

    #region CTdsSession

    sealed class CTdsSession
    {
        #region Private Members

        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        /// <summary>
        /// The size a client asks for in LOGIN7 is never read, and 4096 is always confirmed; SQL
        /// Server adopts the requested packet size within its limits.
        /// </summary>
        private const int PacketSize = 4096;
        private readonly NetworkStream Stream;
        private readonly string File;
        private CDatabase Database;
        private MemoryStream Output = new MemoryStream();

        #endregion

        #region Constructors

        public CTdsSession(TcpClient Client, string File)
        {
            Stream = Client.GetStream();
            this.File = File;
        }

        #endregion

        #region Packets

        /// <summary>Serves requests until the client goes away.</summary>
        public void Run()
        {
            try {
                while (ReadMessage(out byte Type, out byte[] Data)) {
                    try {
                        switch (Type) {
                            case 18: PreLogin(); break;
                            case 16: Login(Data); break;
                            case 1: Batch(Data); break;
                            case 3: Rpc(Data); break;
                            case 14: TransactionRequest(Data); break;
                            case 6: Done(0x0020, 0, 0, 0xFD); break;
                            default: throw new CSqlError(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect (packet type " + Type + ").");
                        }
                    }
                    catch (Exception Error) when (Error is CSqlError || Error is Microsoft.Data.Sqlite.SqliteException) {
                        this.Error(Error, 0xFD);
                    }
                    Send();
                }
            }
            catch (IOException) { }
            finally { Database?.Dispose(); Stream.Dispose(); }
        }

        private bool ReadMessage(out byte Type, out byte[] Data)
        {
            MemoryStream Message = new MemoryStream();
            byte[] Header = new byte[8];
            Type = 0;
            while (true) {
                if (!ReadFully(Header, 8)) { Data = null; return false; }
                Type = Header[0];
                int Length = (Header[2] << 8) | Header[3];
                byte[] Body = new byte[Length - 8];
                if (!ReadFully(Body, Body.Length)) { Data = null; return false; }
                Message.Write(Body, 0, Body.Length);
                if ((Header[1] & 1) != 0) break;
            }
            Data = Message.ToArray();
            return true;
        }

        private bool ReadFully(byte[] Buffer, int Count)
        {
            int Read = 0;
            while (Read < Count) {
                int N = Stream.Read(Buffer, Read, Count - Read);
                if (N <= 0) return false;
                Read += N;
            }
            return true;
        }

        /// <summary>Sends the collected tokens as a tabular result (type 4) in packets of PacketSize.</summary>
        private void Send()
        {
            byte[] Data = Output.ToArray();
            Output = new MemoryStream();
            int Offset = 0;
            byte Id = 1;
            do {
                int Length = Math.Min(PacketSize - 8, Data.Length - Offset);
                bool Last = Offset + Length >= Data.Length;
                byte[] Packet = new byte[Length + 8];
                Packet[0] = 4;
                Packet[1] = (byte)(Last ? 1 : 0);
                Packet[2] = (byte)((Length + 8) >> 8);
                Packet[3] = (byte)(Length + 8);
                Packet[6] = Id++;
                Array.Copy(Data, Offset, Packet, 8, Length);
                Stream.Write(Packet, 0, Packet.Length);
                Offset += Length;
            } while (Offset < Data.Length);
            Stream.Flush();
        }

        #endregion

        #region Writing

        private void Byte(int Value) => Output.WriteByte((byte)Value);
        private void Bytes(byte[] Value) => Output.Write(Value, 0, Value.Length);
        private void UShort(int Value) => Bytes(BitConverter.GetBytes((ushort)Value));
        private void Int(int Value) => Bytes(BitConverter.GetBytes(Value));
        private void Long(long Value) => Bytes(BitConverter.GetBytes(Value));
        private void BVarChar(string Value) { Byte(Value.Length); Bytes(Encoding.Unicode.GetBytes(Value)); }
        private void UsVarChar(string Value) { UShort(Value.Length); Bytes(Encoding.Unicode.GetBytes(Value)); }

        /// <summary>A token with a 2-byte length before its body.</summary>
        private void Token(int Type, Action Body)
        {
            MemoryStream Outer = Output;
            Output = new MemoryStream();
            Body();
            byte[] Data = Output.ToArray();
            Output = Outer;
            Byte(Type);
            UShort(Data.Length);
            Bytes(Data);
        }

        private void EnvChange(int Type, byte[] New, byte[] Old) => Token(0xE3, () => { Byte(Type); Byte(New.Length); Bytes(New); Byte(Old.Length); Bytes(Old); });

        private void EnvChange(int Type, string New, string Old) => Token(0xE3, () => { Byte(Type); BVarChar(New); BVarChar(Old); });

        private void Done(int Status, int Command, long Count, int Token = 0xFD)
        {
            Byte(Token);
            UShort(Status);
            UShort(Command);
            Long(Count);
        }

        private void Error(Exception Error, int DoneToken)
        {
            int Number = Error is CSqlError Sql ? Sql.Number : 50000;
            Token(0xAA, () => { Int(Number); Byte(1); Byte(16); UsVarChar(Error.Message); BVarChar("SQLSTANDIN"); BVarChar(""); Int(1); });
            Done(0x0002, 0, 0, DoneToken);
        }

        private void TransactionChange(byte Type, long Descriptor)
        {
            byte[] Value = BitConverter.GetBytes(Descriptor);
            if (Type == 8) EnvChange(8, Value, new byte[0]);
            else EnvChange(Type, new byte[0], Value);
        }

        #endregion

        #region Requests

        private void PreLogin()
        {
            // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS.
            byte[][] Options = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int Offset = Options.Length * 5 + 1;
            for (int I = 0; I < Options.Length; I++) {
                Byte(I);
                Byte(Offset >> 8); Byte(Offset);
                Byte(0); Byte(Options[I].Length);
                Offset += Options[I].Length;
            }
            Byte(0xFF);
            foreach (byte[] Option in Options) Bytes(Option);
        }

        private void Login(byte[] Data)
        {
            // User name and password are never read, so every login succeeds, and any database
            // name is accepted; SQL Server checks the credentials and refuses an unknown database
            // with error 4060.
            int Offset = BitConverter.ToUInt16(Data, 68), Length = BitConverter.ToUInt16(Data, 70);
            string Name = Length > 0 ? Encoding.Unicode.GetString(Data, Offset, Length * 2) : "master";
            Database = new CDatabase(File);
            EnvChange(1, Name, "master");
            EnvChange(7, Collation, new byte[0]);
            EnvChange(4, PacketSize.ToString(CultureInfo.InvariantCulture), PacketSize.ToString(CultureInfo.InvariantCulture));
            Token(0xAD, () => { Byte(1); Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVarChar("Microsoft SQL Server"); Bytes(new byte[] { 10, 0, 0, 0 }); });
            Done(0, 0, 0);
        }

        /// <summary>Skips ALL_HEADERS (TDS 7.2+) at the start of a request.</summary>
        private static int SkipHeaders(byte[] Data) => Data.Length >= 4 && BitConverter.ToInt32(Data, 0) is int Total && Total >= 4 && Total <= Data.Length ? Total : 0;

        private void Batch(byte[] Data)
        {
            int Start = SkipHeaders(Data);
            Execute(Encoding.Unicode.GetString(Data, Start, Data.Length - Start), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), false);
        }

        /// <summary>Runs a batch: each statement gives its result set (if any) and a DONE (DONEINPROC in a procedure).</summary>
        private void Execute(string Sql, IDictionary<string, object> Parameters, bool InProcedure)
        {
            List<CResult> Results = new List<CResult>();
            try {
                Database.Execute(Sql, Parameters, Result => { Results.Add(Result); WriteResult(Result, InProcedure ? 0xFF : 0xFD); }, TransactionChange);
            }
            catch (Exception Error) when (Error is CSqlError || Error is Microsoft.Data.Sqlite.SqliteException) {
                this.Error(Error, InProcedure ? 0xFF : 0xFD);
                if (InProcedure) { Byte(0x79); Int(0); Done(0x0002, 0, 0, 0xFE); }
                return;
            }
            if (InProcedure) { Byte(0x79); Int(0); Done(0, 0xE0, 0, 0xFE); }
            else if (Results.Count == 0) Done(0, 0, 0);
            else MarkLastDone();
        }

        /// <summary>Every DONE carries MORE (0x1) until the last of the batch.</summary>
        private void MarkLastDone()
        {
            byte[] Data = Output.ToArray();
            Data[Data.Length - 12] &= 0xFE;
            Output = new MemoryStream();
            Bytes(Data);
        }

        private void TransactionRequest(byte[] Data)
        {
            int At = SkipHeaders(Data);
            switch (BitConverter.ToUInt16(Data, At)) {
                case 5: Database.Begin(TransactionChange); break;
                case 7: Database.Commit(TransactionChange); if (BeginsAnew(Data, At)) Database.Begin(TransactionChange); break;
                case 8: Database.Rollback(TransactionChange); if (BeginsAnew(Data, At)) Database.Begin(TransactionChange); break;
                // A savepoint request does nothing, and rollback never reads a savepoint name, so
                // it undoes the whole transaction; SQL Server marks the savepoint and rolls back
                // only to it.
                case 9: break;
                default: throw new CSqlError(4002, "The transaction manager request " + BitConverter.ToUInt16(Data, At) + " is not supported.");
            }
            Done(0, 0, 0);
        }

        /// <summary>Commit and rollback requests may ask for a new transaction after the name (fBeginXact), as FreeTDS's ODBC driver does outside autocommit.</summary>
        private static bool BeginsAnew(byte[] Data, int At)
        {
            int Flag = At + 3 + Data[At + 2] * 2;
            return Flag < Data.Length && Data[Flag] == 1;
        }

        #endregion

        #region Results

        private void WriteResult(CResult Result, int DoneToken)
        {
            if (Result.Names != null) {
                Byte(0x81);
                UShort(Result.Names.Length);
                for (int I = 0; I < Result.Names.Length; I++) {
                    Int(0);
                    // Every column is flagged nullable and updatable whatever the table says,
                    // where SQL Server reports each column's real nullability.
                    UShort(0x0001 | 0x0008);
                    string Type = Result.Types[I];
                    switch (Type) {
                        case "int": Byte(0x26); Byte(4); break;
                        case "bigint": Byte(0x26); Byte(8); break;
                        case "smallint": Byte(0x26); Byte(2); break;
                        case "tinyint": Byte(0x26); Byte(1); break;
                        case "bit": Byte(0x68); Byte(1); break;
                        case "float": Byte(0x6D); Byte(8); break;
                        case "real": Byte(0x6D); Byte(4); break;
                        case "money": Byte(0x6E); Byte(8); break;
                        case "datetime": Byte(0x6F); Byte(8); break;
                        case "uniqueidentifier": Byte(0x24); Byte(16); break;
                        case "varbinary": Byte(0xA5); UShort(0xFFFF); break;
                        case "nvarchar": Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;
                        // Decimal columns always claim precision 38, with only the scale taken
                        // from the declared size (0 when none is given), where SQL Server reports
                        // the declared precision.
                        default: Byte(0x6A); Byte(17); Byte(38); Byte(int.Parse(Type.Substring(8))); break;
                    }
                    BVarChar(Result.Names[I] ?? "");
                }
                foreach (object[] Row in Result.Rows) {
                    Byte(0xD1);
                    for (int I = 0; I < Row.Length; I++) WriteValue(Result.Types[I], Row[I]);
                }
            }
            Done(0x0001 | (Result.HasCount ? 0x0010 : 0), Result.Command, Result.Count, DoneToken);
        }

        private void WriteValue(string Type, object Value)
        {
            bool Plp = Type == "nvarchar" || Type == "varbinary";
            if (Value == null) { if (Plp) Long(-1); else Byte(0); return; }
            try {
                switch (Type) {
                    case "int": Byte(4); Int(Convert.ToInt32(Value, CultureInfo.InvariantCulture)); return;
                    case "bigint": Byte(8); Long(Convert.ToInt64(Value, CultureInfo.InvariantCulture)); return;
                    case "smallint": Byte(2); UShort(Convert.ToInt16(Value, CultureInfo.InvariantCulture)); return;
                    case "tinyint": Byte(1); Byte(Convert.ToByte(Value, CultureInfo.InvariantCulture)); return;
                    case "bit": Byte(1); Byte(Value is string S ? (S == "1" || S.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToDouble(Value) != 0 ? 1 : 0); return;
                    case "float": Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(Value, CultureInfo.InvariantCulture))); return;
                    case "real": Byte(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(Value, CultureInfo.InvariantCulture))); return;
                    case "money":
                        long Money = (long)Math.Round(Convert.ToDecimal(Value, CultureInfo.InvariantCulture) * 10000m);
                        Byte(8); Int((int)(Money >> 32)); Int((int)Money);
                        return;
                    case "datetime":
                        DateTime Date = CValues.ParseDate(Value) ?? throw new FormatException();
                        TimeSpan Span = Date - new DateTime(1900, 1, 1);
                        Byte(8); Int((int)Math.Floor(Span.TotalDays)); Int((int)Math.Round((Span - TimeSpan.FromDays(Math.Floor(Span.TotalDays))).TotalMilliseconds * 0.3));
                        return;
                    case "uniqueidentifier": Byte(16); Bytes(Guid.Parse(Value.ToString()).ToByteArray()); return;
                    case "nvarchar": case "varbinary":
                        byte[] Data = Type == "varbinary" ? Value as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(Value, CultureInfo.InvariantCulture))
                            : Encoding.Unicode.GetBytes(Value is byte[] B ? Encoding.UTF8.GetString(B) : Value is double D ? D.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(Value, CultureInfo.InvariantCulture));
                        Long(Data.Length);
                        if (Data.Length > 0) { Int(Data.Length); Bytes(Data); }
                        Int(0);
                        return;
                    default:
                        int Scale = int.Parse(Type.Substring(8));
                        decimal Number = Math.Round(Convert.ToDecimal(Value, CultureInfo.InvariantCulture), Scale);
                        BigInteger Whole = new BigInteger(Math.Abs(Number) * (decimal)Math.Pow(10, Scale));
                        byte[] Mantissa = new byte[16];
                        Whole.ToByteArray(true).CopyTo(Mantissa, 0);
                        Byte(17); Byte(Number < 0 ? 0 : 1); Bytes(Mantissa);
                        return;
                }
            }
            catch (Exception Error) when (Error is FormatException || Error is InvalidCastException || Error is OverflowException) {
                throw new CSqlError(245, "Conversion failed when converting the value '" + Value + "' to data type " + Type + ".");
            }
        }

        #endregion

        #region RPC

        /// <summary>
        /// An RPC: sp_executesql (statement, parameter declarations, then the values) or
        /// sp_prepexec (handle, declarations, statement, values); the values bind by name.
        /// </summary>
        private void Rpc(byte[] Data)
        {
            CReader Reader = new CReader(Data, SkipHeaders(Data));
            int NameLength = Reader.UShort();
            string Procedure = NameLength == 0xFFFF ? (Reader.UShort() switch { 10 => "sp_executesql", 13 => "sp_prepexec", int Id => "#" + Id }) : Reader.String(NameLength);
            Reader.UShort();
            List<KeyValuePair<string, object>> Values = new List<KeyValuePair<string, object>>();
            while (Reader.Position < Data.Length && Data[Reader.Position] != 0x80 && Data[Reader.Position] != 0xFF) {
                string Name = Reader.String(Reader.Byte());
                Reader.Byte();
                Values.Add(new KeyValuePair<string, object>(Name, Reader.Value()));
            }
            Dictionary<string, object> Parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int Skip = Procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) ? 2 : Procedure.Equals("sp_prepexec", StringComparison.OrdinalIgnoreCase) ? 3 : -1;
            // Only sp_executesql and sp_prepexec run; any other procedure, including a user
            // procedure or sp_execute, fails with 2812, whereas SQL Server runs it.
            if (Skip < 0) throw new CSqlError(2812, "Could not find stored procedure '" + Procedure + "'.");
            // Values sent without a name (FreeTDS's ODBC driver) bind to the declared names in order.
            string[] Declared = System.Text.RegularExpressions.Regex.Matches(Values.Count > Skip ? Convert.ToString(Values[1].Value) : "", @"@\w+").Select(M => M.Value).ToArray();
            for (int I = Skip; I < Values.Count; I++) Parameters[Values[I].Key != "" ? Values[I].Key : Declared[I - Skip]] = Values[I].Value;
            // sp_prepexec gets no prepared handle back as an output parameter, and nothing is kept
            // for a later execute; SQL Server returns the handle and keeps the plan.
            Execute(Convert.ToString(Values[Skip - 2 + (Skip == 3 ? 1 : 0)].Value), Parameters, true);
        }

        private sealed class CReader
        {
            private readonly byte[] Data;
            public int Position;

            public CReader(byte[] Data, int Position) { this.Data = Data; this.Position = Position; }

            public int Byte() => Data[Position++];
            public int UShort() { Position += 2; return BitConverter.ToUInt16(Data, Position - 2); }
            public int Int() { Position += 4; return BitConverter.ToInt32(Data, Position - 4); }
            public byte[] Bytes(int Count) { byte[] Value = new byte[Count]; Array.Copy(Data, Position, Value, 0, Count); Position += Count; return Value; }
            public string String(int Chars) => Encoding.Unicode.GetString(Bytes(Chars * 2));

            /// <summary>Reads a TYPE_INFO and the value after it, as a .NET value (null for NULL).</summary>
            public object Value()
            {
                int Type = Byte();
                int Length = 0, Scale = 0;
                switch (Type) {
                    case 0x1F: return null;
                    case 0x30: return (long)Byte();
                    case 0x32: return Byte() != 0;
                    case 0x34: return (long)(short)UShort();
                    case 0x38: return (long)Int();
                    case 0x7F: return BitConverter.ToInt64(Bytes(8), 0);
                    case 0x3B: return (double)BitConverter.ToSingle(Bytes(4), 0);
                    case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
                    case 0x3D: return Fixed(0x6F, 8);
                    case 0x3C: return Fixed(0x6E, 8);
                    case 0x7A: return Fixed(0x6E, 4);
                    case 0x3A: return Fixed(0x6F, 4);
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                        Byte();
                        Length = Byte();
                        return Length == 0 ? null : Fixed(Type, Length);
                    case 0x6A: case 0x6C: {
                        Byte(); Byte(); Scale = Byte();
                        Length = Byte();
                        if (Length == 0) return null;
                        int Sign = Byte();
                        byte[] Mantissa = Bytes(Length - 1);
                        decimal Number = (decimal)new BigInteger(Mantissa, true) / (decimal)Math.Pow(10, Scale);
                        return Sign == 0 ? -Number : Number;
                    }
                    case 0x28: { Length = Byte(); if (Length == 0) return null; byte[] D = Bytes(3); return new DateTime(1, 1, 1).AddDays(D[0] | D[1] << 8 | D[2] << 16); }
                    case 0x29: case 0x2A: case 0x2B: {
                        Scale = Byte();
                        Length = Byte();
                        if (Length == 0) return null;
                        int TimeLength = Type == 0x29 ? Length : Type == 0x2A ? Length - 3 : Length - 5;
                        byte[] Time = Bytes(TimeLength);
                        long Ticks = 0;
                        for (int I = TimeLength - 1; I >= 0; I--) Ticks = Ticks * 256 + Time[I];
                        TimeSpan Clock = TimeSpan.FromTicks(Ticks * (long)Math.Pow(10, 7 - Scale));
                        if (Type == 0x29) return new DateTime(1900, 1, 1) + Clock;
                        byte[] D = Bytes(3);
                        DateTime Date = new DateTime(1, 1, 1).AddDays(D[0] | D[1] << 8 | D[2] << 16) + Clock;
                        if (Type == 0x2B) Date = Date.AddMinutes((short)UShort());
                        return Date;
                    }
                    case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: {
                        int Max = UShort();
                        if (Type == 0xE7 || Type == 0xEF || Type == 0xA7 || Type == 0xAF) Bytes(5);
                        byte[] Value = Max == 0xFFFF ? Plp() : (Length = UShort()) == 0xFFFF ? null : Bytes(Length);
                        return Value == null ? null : Type == 0xE7 || Type == 0xEF ? Encoding.Unicode.GetString(Value) : Type == 0xA7 || Type == 0xAF ? Encoding.Latin1.GetString(Value) : Value;
                    }
                    case 0x63: case 0x23: case 0x22: {
                        Int();
                        if (Type != 0x22) Bytes(5);
                        Length = Int();
                        if (Length == -1) return null;
                        byte[] Value = Bytes(Length);
                        return Type == 0x63 ? Encoding.Unicode.GetString(Value) : Type == 0x23 ? Encoding.Latin1.GetString(Value) : Value;
                    }
                    // Parameter types outside this switch, such as sql_variant, table-valued or
                    // user-defined types, are refused here, which SQL Server accepts.
                    default: throw new CSqlError(8016, "The incoming parameter type 0x" + Type.ToString("X2") + " is not supported by the SQL Server stand-in.");
                }
            }

            private byte[] Plp()
            {
                long Total = BitConverter.ToInt64(Bytes(8), 0);
                if (Total == -1) return null;
                MemoryStream Value = new MemoryStream();
                int Chunk;
                while ((Chunk = Int()) != 0) Value.Write(Bytes(Chunk), 0, Chunk);
                return Value.ToArray();
            }

            private object Fixed(int Type, int Length)
            {
                byte[] B = Bytes(Length);
                switch (Type) {
                    case 0x26: return Length == 1 ? B[0] : Length == 2 ? BitConverter.ToInt16(B, 0) : Length == 4 ? BitConverter.ToInt32(B, 0) : BitConverter.ToInt64(B, 0);
                    case 0x68: return B[0] != 0;
                    case 0x6D: return Length == 4 ? BitConverter.ToSingle(B, 0) : BitConverter.ToDouble(B, 0);
                    case 0x6E: return (Length == 4 ? BitConverter.ToInt32(B, 0) : ((long)BitConverter.ToInt32(B, 0) << 32) | BitConverter.ToUInt32(B, 4)) / 10000m;
                    case 0x6F:
                        if (Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(B, 0)).AddMinutes(BitConverter.ToUInt16(B, 2));
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(B, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(B, 4) / 0.3));
                    default: return new Guid(B);
                }
            }
        }

        #endregion
    }

    #endregion
}
