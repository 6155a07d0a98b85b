/*
 * Abstract base that pairs a SQL syntax with a connection factory and a connection string, and
 * hands out newly opened connections or transactions from them. The parameterless constructor
 * selects CSqlServer syntax and SqlClient connections, while the other takes both from the caller.
 * ConnectionString starts empty and must be set before any Create call, because each call passes
 * the current string to the factory and opens a new connection.
 */
using System.Data;

using BELRATIA.Data2.Syntaxes;
using BELRATIA.Data2.Connections;

namespace BELRATIA.Data2
{
    public abstract class CDatabase
    {
        private CSyntax _Syntax = null;
        private CConnection _Connection = null;
        private string _ConnectionString = "";

        protected CDatabase()
        {
            _Syntax = new CSqlServer();
            _Connection = new CSqlClient();
        }

        protected CDatabase(CSyntax Syntax, CConnection Connection)
        {
            _Syntax = Syntax;
            _Connection = Connection;
        }

        public IDbConnection CreateConnection()
        {
            // With no factory set, the Create methods return null instead of throwing; CQuery then
            // ends up with no command.
            if (_Connection == null)
                return null;
            return _Connection.CreateConnection(_ConnectionString);
        }

        public IDbTransaction CreateTransaction()
        {
            if (_Connection == null)
                return null;
            return _Connection.CreateTransaction(_ConnectionString);
        }

        public IDbTransaction CreateTransaction(IsolationLevel IsolationLevel)
        {
            if (_Connection == null)
                return null;
            return _Connection.CreateTransaction(_ConnectionString, IsolationLevel);
        }

        public string ConnectionString
        {
            get
            {
                return _ConnectionString;
            }
            set
            {
                _ConnectionString = value;
            }
        }

        public CSyntax Syntax
        {
            get
            {
                return _Syntax;
            }
            set
            {
                _Syntax = value;
            }
        }

        public CConnection Connection
        {
            get
            {
                return _Connection;
            }
            set
            {
                _Connection = value;
            }
        }
    }
}
