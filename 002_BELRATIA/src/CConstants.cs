using System.Globalization;

namespace BELRATIA
{
    /// <summary>
    /// Constants shared by the library and the programs built on it, which derive their own
    /// constants class from this one.
    /// </summary>
    public abstract class CConstants
    {
        /// <summary>
        /// Invariant number format: "." as decimal separator and no culture dependence, since the
        /// text goes into SQL and settings files.
        /// </summary>
        public static readonly NumberFormatInfo NumberFormat = NumberFormatInfo.InvariantInfo;
    }
}
