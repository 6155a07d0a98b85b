// Stand-in for the OLE DB provider (System.Data.OleDb), which Mono does not implement: commands
// run as Mono's System.Data.SqlClient commands, the markers (? or @name) turned into the named
// parameters @p0, @p1, ... in order: bound by position only, as the provider does. Only the
// members the code calls are here.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection _Parameters = new OleDbParameterCollection();
        private OleDbConnection _Connection;
        private OleDbTransaction _Transaction;

        /// <summary>
        /// A null text reads back as null here, while the OLE DB command gives an empty string.
        /// </summary>
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        /// <summary>
        /// DesignTimeVisible starts false and UpdatedRowSource starts at None here; the OLE DB
        /// command starts them at true and Both.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get { return _Connection; } set { _Connection = (OleDbConnection)value; } }
        protected override DbTransaction DbTransaction { get { return _Transaction; } set { _Transaction = (OleDbTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return _Parameters; } }

        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        public override int ExecuteNonQuery() { using (SqlCommand Command = ToSqlCommand()) return Command.ExecuteNonQuery(); }
        public override object ExecuteScalar() { using (SqlCommand Command = ToSqlCommand()) return Command.ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior Behavior) { return ToSqlCommand().ExecuteReader(Behavior); }

        /// <summary>
        /// Prepare and Cancel do nothing here; the OLE DB command prepares the statement at the
        /// data source and tries to stop a running one.
        /// </summary>
        public override void Prepare() { }
        public override void Cancel() { }

        /// <summary>
        /// The markers of the text, ? or @name (not @@name), become @p0, @p1, ... (not inside '...',
        /// "..." or [...], nor after --) and the parameters take those names in order, never by
        /// their own names.
        /// </summary>
        private SqlCommand ToSqlCommand()
        {
            string Text = CommandText ?? "";
            StringBuilder Builder = new StringBuilder();
            int Markers = 0;
            char End = '\0';
            for (int i = 0; i < Text.Length; i++)
            {
                char C = Text[i];
                if (End != '\0') { if (C == End) End = '\0'; }
                else if (C == '\'' || C == '"') End = C;
                else if (C == '[') End = ']';
                else if (C == '-' && i + 1 < Text.Length && Text[i + 1] == '-') End = '\n';
                else if (C == '?' && CommandType == CommandType.Text) { Builder.Append("@p" + Markers++); continue; }
                else if (C == '@' && CommandType == CommandType.Text && i + 1 < Text.Length && (char.IsLetter(Text[i + 1]) || Text[i + 1] == '_') && (i == 0 || Text[i - 1] != '@'))
                {
                    while (i + 1 < Text.Length && (char.IsLetterOrDigit(Text[i + 1]) || Text[i + 1] == '_')) i++;
                    // An @name in the text becomes a positional marker here; the OLE DB provider
                    // treats only ? as a marker and sends @name to the server unchanged.
                    Builder.Append("@p" + Markers++);
                    continue;
                }
                Builder.Append(C);
            }

            SqlCommand Command = new SqlCommand(Builder.ToString(), _Connection == null ? null : _Connection.Inner, _Transaction == null ? null : _Transaction.Inner) { CommandType = CommandType, CommandTimeout = CommandTimeout };
            for (int i = 0; i < _Parameters.Count; i++)
            {
                SqlParameter Parameter = (SqlParameter)((ICloneable)_Parameters[i].Inner).Clone();
                Parameter.ParameterName = CommandType == CommandType.Text || string.IsNullOrEmpty(_Parameters[i].ParameterName) ? "@p" + i : _Parameters[i].ParameterName;
                Command.Parameters.Add(Parameter);
            }
            return Command;
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        // Holds type, value and the rest; the name SqlClient sees is given at execution.
        internal readonly SqlParameter Inner = new SqlParameter();

        public OleDbParameter() { }

        public OleDbParameter(string Name, object Value)
        {
            ParameterName = Name;
            this.Value = Value;
        }

        public override string ParameterName { get; set; }
        public override object Value { get { return Inner.Value; } set { Inner.Value = value; } }
        public override DbType DbType { get { return Inner.DbType; } set { Inner.DbType = value; } }
        public override ParameterDirection Direction { get { return Inner.Direction; } set { Inner.Direction = value; } }
        public override bool IsNullable { get { return Inner.IsNullable; } set { Inner.IsNullable = value; } }
        public override int Size { get { return Inner.Size; } set { Inner.Size = value; } }
        public override string SourceColumn { get { return Inner.SourceColumn; } set { Inner.SourceColumn = value; } }
        public override bool SourceColumnNullMapping { get { return Inner.SourceColumnNullMapping; } set { Inner.SourceColumnNullMapping = value; } }
        public override DataRowVersion SourceVersion { get { return Inner.SourceVersion; } set { Inner.SourceVersion = value; } }
        public override void ResetDbType() { Inner.ResetDbType(); }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public new OleDbParameter this[int Index] { get { return Items[Index]; } }

        public override int Count { get { return Items.Count; } }
        public override object SyncRoot { get { return ((ICollection)Items).SyncRoot; } }

        /// <summary>
        /// A null is stored here, while the OLE DB collection throws ArgumentNullException.
        /// </summary>
        public override int Add(object Value) { Items.Add((OleDbParameter)Value); return Items.Count - 1; }
        public override void AddRange(Array Values) { foreach (object Value in Values) Add(Value); }
        public override void Insert(int Index, object Value) { Items.Insert(Index, (OleDbParameter)Value); }
        public override void Clear() { Items.Clear(); }
        public override bool Contains(object Value) { return IndexOf(Value) >= 0; }
        public override bool Contains(string Name) { return IndexOf(Name) >= 0; }
        public override int IndexOf(object Value) { return Items.IndexOf(Value as OleDbParameter); }
        public override int IndexOf(string Name) { return Items.FindIndex(Item => string.Equals(Item.ParameterName, Name, StringComparison.OrdinalIgnoreCase)); }
        public override void Remove(object Value) { Items.Remove((OleDbParameter)Value); }
        public override void RemoveAt(int Index) { Items.RemoveAt(Index); }
        public override void RemoveAt(string Name) { RemoveAt(CheckedIndexOf(Name)); }
        public override void CopyTo(Array Target, int Index) { ((ICollection)Items).CopyTo(Target, Index); }
        public override IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        protected override DbParameter GetParameter(int Index) { return Items[Index]; }
        protected override DbParameter GetParameter(string Name) { return Items[CheckedIndexOf(Name)]; }
        protected override void SetParameter(int Index, DbParameter Value) { Items[Index] = (OleDbParameter)Value; }
        protected override void SetParameter(string Name, DbParameter Value) { Items[CheckedIndexOf(Name)] = (OleDbParameter)Value; }

        private int CheckedIndexOf(string Name)
        {
            int Index = IndexOf(Name);
            if (Index < 0)
                throw new IndexOutOfRangeException("Parametern " + Name + " finns inte i samlingen.");
            return Index;
        }
    }
}
