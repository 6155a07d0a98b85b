/*
 * COM contract for CProcess: start a program, bring a running one to the front by process name, or
 * start it only when none runs.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Process
{
    [ComVisible(true)]
    public interface IProcess
    {
        Boolean Start(String ExecutableFileName, String ExecutableArguments);
        Boolean Activate(String ProcessName);
        Boolean StartOrActivate(String ProcessName, String ExecutableFileName, String ExecutableArguments);
    }
}
