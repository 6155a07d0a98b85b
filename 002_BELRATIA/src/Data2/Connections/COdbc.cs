/*
 * Supplies a new, unopened ODBC connection for CConnection to configure and open.
 */
using System.Data;

namespace BELRATIA.Data2.Connections
{
    public class COdbc : CConnection
    {
        public COdbc()
            : base()
        {

        }

        protected internal override IDbConnection CreateNewConnection()
        {
            return new System.Data.Odbc.OdbcConnection();
        }
    }
}
