/*
 * COM contract for a text dialog: InContents goes in, OutContents and Cancelled come back through
 * ref.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Editor
{
    [ComVisible(true)]
    public interface IEditor
    {
        Boolean ShowDialog(String Title, String InContents, ref String OutContents, ref Boolean Cancelled);
    }
}
