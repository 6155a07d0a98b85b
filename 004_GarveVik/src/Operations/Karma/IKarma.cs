using System.Runtime.InteropServices;

namespace GarveVik.Operations.Karma
{
    /// <summary>
    /// Exposed to COM with no members.
    /// </summary>
    [ComVisible(true)]
    public interface IKarma
    {
    }
}
