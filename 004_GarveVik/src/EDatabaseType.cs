/*
 * Selects the database kind for COperator, whose default is SqlServer.
 */
using System.Runtime.InteropServices;

namespace GarveVik
{
    [ComVisible(true)]
    public enum EDatabaseType
    {
        Access = 0,
        SqlServer = 1,
    }
}
