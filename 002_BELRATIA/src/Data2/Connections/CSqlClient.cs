/*
 * Supplies a new, unopened SQL Server client connection; CDatabase uses this by default.
 */
using System.Data;

namespace BELRATIA.Data2.Connections
{
    public class CSqlClient : CConnection
    {
        public CSqlClient()
            : base()
        {

        }

        protected internal override IDbConnection CreateNewConnection()
        {
            return new System.Data.SqlClient.SqlConnection();
        }
    }
}
