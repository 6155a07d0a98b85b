/*
 * COM contract for one dialog, with a Cancelled flag read after it.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.BgMaxMemberReg
{
    [ComVisible(true)]
    public interface IBgMaxMemberReg
    {
        Boolean ShowDialog();

        Boolean Cancelled { get; }
    }
}
