/*
 * Supplies OLE DB connections, built from the given connection string, through the provider base.
 */
using System.Data;
using System.Data.OleDb;

namespace Alvimex.Data.Providers {
	public class COleDb : CProvider {
		public override IDbConnection CreateConnection(string ConnectionString) {
			return new OleDbConnection(ConnectionString);
		}
	}
}
