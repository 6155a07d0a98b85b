using System.Runtime.InteropServices;

namespace GarveVik.Operations.MemberReg
{
    /// <summary>
    /// Exposed to COM with no members.
    /// </summary>
    [ComVisible(true)]
    public interface IMemberReg
    {
    }
}
