/*
 * Abstract factory for ADO.NET connections: subclasses supply a fresh unopened provider
 * connection, and this class sets its connection string, opens it and optionally starts a
 * transaction on it.
 */
using System.Data;

namespace BELRATIA.Data2.Connections
{
    public abstract class CConnection
    {
        protected CConnection()
        {

        }
        
        protected internal abstract IDbConnection CreateNewConnection();

        public IDbConnection CreateConnection(string ConnectionString)
        {
            IDbConnection Connection = CreateNewConnection();
            try
            {
                Connection.ConnectionString = ConnectionString;
                Connection.Open();
            }
            catch
            {
                // A connection that fails to open is disposed before the exception is rethrown. On
                // success, the caller owns an open connection and must dispose it.
                Connection.Dispose();
                throw;
            }
            return Connection;
        }

        public IDbTransaction CreateTransaction(string ConnectionString)
        {
            IDbConnection Connection = this.CreateConnection(ConnectionString);
            // The new connection is not returned separately; it stays reachable through the
            // transaction's Connection property.
            return Connection.BeginTransaction();
        }

        public IDbTransaction CreateTransaction(string ConnectionString, IsolationLevel IsolationLevel)
        {
            IDbConnection Connection = this.CreateConnection(ConnectionString);
            return Connection.BeginTransaction(IsolationLevel);
        }
    }
}
