/*
 * Payment match states with explicit values; Unknown is the zero default.
 */
using System.Xml.Serialization;

namespace GarveVik.Operations.BgMax.Format
{
    enum EStatus
    {
        Unknown = 0,
        Handled = 1,
        Paid = 2,
        Unpaid = 3,
        NotFound = 4,
    }
}
