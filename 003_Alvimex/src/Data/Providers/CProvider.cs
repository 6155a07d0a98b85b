/*
 * Abstract base that lets callers obtain a database connection without naming the concrete client
 * library.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;

namespace Alvimex.Data.Providers {
	public abstract class CProvider {
		public abstract IDbConnection CreateConnection(string ConnectionString);
	}
}
