/*
 * Supplies SQL Server connections, built from the given connection string, through the provider
 * base.
 */
using System.Data;
using System.Data.SqlClient;

namespace Alvimex.Data.Providers {
	public class CSqlClient : CProvider {
		public override IDbConnection CreateConnection(string ConnectionString) {
			return new SqlConnection(ConnectionString);
		}
	}
}
