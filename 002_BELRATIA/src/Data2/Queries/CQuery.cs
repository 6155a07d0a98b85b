/*
 * Abstract base for an executable query: a derived class builds the SQL text, and this class
 * caches it, places it in an ADO.NET command and runs it. The constructors decide where the
 * command comes from. A CDatabase opens a new connection, a given connection or transaction is
 * reused, and the syntax-only form creates no command at all, so AddParameter and the Execute
 * methods throw. Each Execute call first copies the cached query text into the command, so
 * parameters can be added before the text is ever built.
 */
using System;
using System.Data;

using BELRATIA.Data2.Syntaxes;
using BELRATIA.Data2.Connections;

namespace BELRATIA.Data2.Queries
{
    public abstract class CQuery
    {
        private string _QueryString = null;
        private CSyntax _Syntax = null;
        private IDbCommand _Command = null;
        private IDbConnection _Connection = null;
        private IDbTransaction _Transaction = null;

        protected CQuery()
        {

        }

        protected CQuery(CDatabase Database)
        {
            this._Syntax = (Database == null) ? null : Database.Syntax;
            // CreateConnection opens a new connection here, so constructing the query fails on a
            // bad connection string. This class never closes that connection, so the caller must.
            this._Connection = (Database == null) ? null : Database.CreateConnection();
            this._Command = (_Connection == null) ? null : _Connection.CreateCommand();
        }

        protected CQuery(CDatabase Database, IDbConnection Connection)
        {
            this._Syntax = (Database == null) ? null : Database.Syntax;
            this._Connection = Connection;
            this._Command = (_Connection == null) ? null : _Connection.CreateCommand();
        }

        protected CQuery(CDatabase Database, IDbTransaction Transaction)
        {
            this._Syntax = (Database == null) ? null : Database.Syntax;
            this._Connection = (Transaction == null) ? null : Transaction.Connection;
            this._Transaction = Transaction;
            this._Command = (_Connection == null) ? null : _Connection.CreateCommand();
            // Commands on a connection with a pending local transaction must be enlisted in it;
            // SqlClient, for one, throws on execution otherwise.
            if (_Command != null)
                _Command.Transaction = _Transaction;
        }

        protected CQuery(CSyntax Syntax)
        {
            this._Syntax = Syntax;
        }

        /// <summary>
        /// A CConnection holds no connection string, so the connection comes unopened from it: set
        /// Connection.ConnectionString and open it before executing; the caller disposes it.
        /// </summary>
        protected CQuery(CSyntax Syntax, CConnection Connection)
        {
            this._Syntax = Syntax;
            this._Connection = (Connection == null) ? null : Connection.CreateNewConnection();
            this._Command = (_Connection == null) ? null : _Connection.CreateCommand();
        }

        protected CQuery(CSyntax Syntax, IDbConnection Connection)
            : base()
        {
            this._Syntax = Syntax;
            this._Connection = Connection;
            this._Command = (_Connection == null) ? null : _Connection.CreateCommand();
        }

        protected CQuery(CSyntax Syntax, IDbTransaction Transaction)
        {
            this._Syntax = Syntax;
            this._Connection = (Transaction == null) ? null : Transaction.Connection;
            this._Transaction = Transaction;
            this._Command = (_Connection == null) ? null : _Connection.CreateCommand();
            if (_Command != null)
                _Command.Transaction = _Transaction;
        }

        /// <summary>
        /// Called by QueryString when the cache is empty; a non-null result is kept until
        /// ResetQueryString clears it.
        /// </summary>
        protected abstract string BuildQueryString();

        public void AddParameter(string Name, object Value)
        {
            if (_Command == null)
                throw new Exception("Unable to add parameter, no command exists!");

            // CreateParameter yields the provider's own parameter type. How Name binds to the
            // query text depends on the provider: SqlClient matches named placeholders, while ODBC
            // and OLE DB bind by position in the order parameters are added.
            IDbDataParameter Parameter = _Command.CreateParameter();
            Parameter.ParameterName = Name;
            Parameter.Value = Value;

            _Command.Parameters.Add(Parameter);
        }

        public int ExecuteNonQuery()
        {
            this.PrepareQuery();
            return this.Command.ExecuteNonQuery();
        }

        public IDataReader ExecuteReader()
        {
            this.PrepareQuery();
            // The caller owns the returned reader and should dispose it.
            return this.Command.ExecuteReader();
        }

        public object ExecuteScalar()
        {
            this.PrepareQuery();
            return this.Command.ExecuteScalar();
        }

        public override string ToString()
        {
            return this.QueryString;
        }

        protected void ResetQueryString()
        {
            // Clearing the cache makes the next QueryString read, ToString or execution call
            // BuildQueryString again.
            this._QueryString = null;
        }

        private void PrepareQuery()
        {
            if (_Command == null)
                throw new Exception("Unable to execute query, no command exists!");
            // Set on every execution, so text rebuilt after ResetQueryString reaches the command.
            _Command.CommandText = this.QueryString;
        }

        public string QueryString
        {
            get
            {
                // The assignment inside ?? caches the built text; a null result is not cached, so
                // BuildQueryString runs again on the next read.
                return _QueryString ?? (_QueryString = this.BuildQueryString());
            }
        }

        public CSyntax Syntax
        {
            get
            {
                return _Syntax;
            }
        }

        public IDbCommand Command
        {
            get
            {
                return _Command;
            }
        }

        public IDbConnection Connection
        {
            get
            {
                return _Connection;
            }
        }

        public IDbTransaction Transaction
        {
            get
            {
                return _Transaction;
            }
        }

        public static implicit operator String(CQuery Query)
        {
            // A null query converts to null; otherwise ToString, and thus QueryString, builds the
            // text if needed.
            return (Query == null) ? null : Query.ToString();
        }
    }
}
