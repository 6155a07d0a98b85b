using System.Runtime.InteropServices;

namespace GarveVik.Operations.Olf
{
    /// <summary>
    /// Exposed to COM with no members.
    /// </summary>
    [ComVisible(true)]
    public interface IOlf
    {
    }
}
