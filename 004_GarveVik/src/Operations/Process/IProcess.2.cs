using System.Runtime.InteropServices;

namespace GarveVik.Operations.Process
{
    [ComVisible(true)]
    public interface IProcess
    {
        bool Start(string ExecutableFileName, string ExecutableArguments);

        bool Activate(string ProcessName);

        bool StartOrActivate(string ProcessName, string ExecutableFileName, string ExecutableArguments);
    }
}
