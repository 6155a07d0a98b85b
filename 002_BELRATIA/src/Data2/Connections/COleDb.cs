/*
 * Supplies a new, unopened OLE DB connection for CConnection to configure and open.
 */
using System.Data;

namespace BELRATIA.Data2.Connections
{
    public class COleDb : CConnection
    {
        public COleDb()
            : base()
        {

        }

        protected internal override IDbConnection CreateNewConnection()
        {
            return new System.Data.OleDb.OleDbConnection();
        }
    }
}
