using System.Runtime.InteropServices;

namespace GarveVik.Operations.MemberReg
{
    /// <summary>
    /// One half of the interface; the members and the COM attribute are in the .2 half.
    /// </summary>
    public partial interface IMemberReg
    {
    }
}
