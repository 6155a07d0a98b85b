// Stand-in for the OLE DB provider (System.Data.OleDb), which Mono does not implement: the
// connection hands on to Mono's System.Data.SqlClient, the OLE DB keys of its connection string
// (Provider, OLE DB Services, ...) dropped. Only the members the code calls are here.
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        internal readonly SqlConnection Inner = new SqlConnection();
        private string _ConnectionString = "";

        public OleDbConnection() { }

        public OleDbConnection(string ConnectionString) { this.ConnectionString = ConnectionString; }

        /// <summary>
        /// Keeps the string as given; SqlClient gets its keys without those it does not know
        /// (Provider, OLE DB Services, Auto Translate, ...). A string without Provider is refused.
        /// </summary>
        public override string ConnectionString
        {
            // The string reads back unchanged here, even after Open; the OLE DB connection drops
            // the password once open unless Persist Security Info is true.
            get { return _ConnectionString; }
            set
            {
                // Whatever Provider names, the connection goes to SqlClient here, while the OLE DB
                // connection loads the provider it names.
                DbConnectionStringBuilder Source = new DbConnectionStringBuilder() { ConnectionString = value ?? "" };
                object Provider;
                if (Source.Count > 0 && !(Source.TryGetValue("Provider", out Provider) && Convert.ToString(Provider) != ""))
                    throw new ArgumentException("An OLE DB Provider was not specified in the ConnectionString.  An example would be, 'Provider=SQLOLEDB;'.");
                SqlConnectionStringBuilder Target = new SqlConnectionStringBuilder();
                foreach (string Key in Source.Keys)
                    if (Target.ContainsKey(Key))
                        Target[Key] = Source[Key];
                Inner.ConnectionString = Target.ConnectionString;
                _ConnectionString = value ?? "";
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        public override void ChangeDatabase(string DatabaseName) { Inner.ChangeDatabase(DatabaseName); }

        public new OleDbCommand CreateCommand() { return new OleDbCommand() { Connection = this }; }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel IsolationLevel)
        {
            return new OleDbTransaction(this, Inner.BeginTransaction(IsolationLevel));
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
                Inner.Dispose();
            base.Dispose(Disposing);
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        internal readonly SqlTransaction Inner;
        private readonly OleDbConnection _Connection;

        internal OleDbTransaction(OleDbConnection Connection, SqlTransaction Inner)
        {
            _Connection = Connection;
            this.Inner = Inner;
        }

        protected override DbConnection DbConnection { get { return _Connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
                Inner.Dispose();
            base.Dispose(Disposing);
        }
    }

    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Provider
        {
            get { object Value; return TryGetValue("Provider", out Value) ? Convert.ToString(Value) : ""; }
            set { this["Provider"] = value; }
        }

        public string DataSource
        {
            get { object Value; return TryGetValue("Data Source", out Value) ? Convert.ToString(Value) : ""; }
            set { this["Data Source"] = value; }
        }

        public bool PersistSecurityInfo
        {
            get { object Value; return TryGetValue("Persist Security Info", out Value) && Convert.ToBoolean(Value); }
            set { this["Persist Security Info"] = value; }
        }
    }
}
