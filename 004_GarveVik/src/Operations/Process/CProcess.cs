/*
 * Starts external programs and brings running ones to the front for COM callers. Helpers throw
 * CSilentException when a file or a process is missing, so COperator.SetError leaves out the
 * exception type and stack trace. The public methods catch every exception, pass it to SetError
 * and return false, and return true otherwise. Processes are looked up by name, only the first
 * match is kept, and the kept one is disposed once used.
 */
using System;
using System.Runtime.InteropServices;
using BELRATIA.Exceptions;
using System.Diagnostics;
using System.IO;

namespace GarveVik.Operations.Process
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    internal class CProcess : COperation, IProcess
    {
        /// <summary>
        /// Win32 call that asks for the window to be put in front; its return value is ignored
        /// below.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr Handle);

        internal CProcess(COperator Operator) : base(Operator) { }

        #region Private Methods

        /// <summary>
        /// The existence check runs before the start, so a missing file yields a CSilentException;
        /// File.Exists returns false for null, so a null name fails here too.
        /// </summary>
        private System.Diagnostics.Process StartProcess(String ExecutableFileName, String ExecutableArguments)
        {
            if (File.Exists(ExecutableFileName) == false)
                throw new CSilentException("Kunde inte hitta filen med namnet \"" + ExecutableFileName + "\"!");

            ProcessStartInfo ProcessInfo = new ProcessStartInfo();
            ProcessInfo.FileName = ExecutableFileName == null ? "" : ExecutableFileName;
            ProcessInfo.Arguments = ExecutableArguments == null ? "" : ExecutableArguments;

            // Process.Start can return null when no new process is started, which callers have to
            // handle.
            return System.Diagnostics.Process.Start(ProcessInfo);
        }

        /// <summary>
        /// Fails with a CSilentException when no process of that name runs.
        /// </summary>
        private void ActivateProcess(String ProcessName)
        {
            System.Diagnostics.Process Process = GetProcess(ProcessName);

            if (Process == null)
                throw new CSilentException("Kunde inte hitta en process med namnet \"" + ProcessName + "\"!");

            ActivateProcess(Process);
        }

        /// <summary>
        /// Disposes the process after the call, so the object must not be used afterwards; a
        /// process without a main window passes a zero handle.
        /// </summary>
        private void ActivateProcess(System.Diagnostics.Process Process)
        {
            if (Process == null)
                return;

            SetForegroundWindow(Process.MainWindowHandle);
            Process.Dispose();
        }

        /// <summary>
        /// A running process of that name is preferred; only when none runs is the executable
        /// started, and a null result from the start ends the call without error, so
        /// StartOrActivate still returns true.
        /// </summary>
        private void StartOrActivateProcess(String ProcessName, String ExecutableFileName, String ExecutableArguments)
        {
            System.Diagnostics.Process Process = GetProcess(ProcessName);

            if (Process == null) // Process does not exists?
            {
                Process = StartProcess(ExecutableFileName, ExecutableArguments);

                if (Process == null) // Process could not be started?
                    return;
            }

            ActivateProcess(Process);
        }

        /// <summary>
        /// GetProcessesByName takes the name without the ".exe" extension.
        /// </summary>
        private System.Diagnostics.Process GetProcess(String ProcessName)
        {
            System.Diagnostics.Process[] ProcessList = System.Diagnostics.Process.GetProcessesByName(ProcessName);

            // Only the first is handed on; the others are released here.
            for (int Index = 1; Index < ProcessList.Length; Index++)
                ProcessList[Index].Dispose();

            // Hands back the first element; an empty array falls through to null.
            foreach (System.Diagnostics.Process Process in ProcessList)
                return Process;

            return null;
        }

        #endregion

        #region Methods (Public)

        public Boolean Start(String ExecutableFileName, String ExecutableArguments)
        {
            try
            {
                // The returned process is disposed at once, and ?. covers a null return from the
                // start.
                StartProcess(ExecutableFileName, ExecutableArguments)?.Dispose();
                return true;
            }
            catch (Exception Error)
            {
                SetError(Error);
                return false;
            }
        }

        public Boolean Activate(String ProcessName)
        {
            try
            {
                ActivateProcess(ProcessName);
                return true;
            }
            catch (Exception Error)
            {
                SetError(Error);
                return false;
            }
        }

        public Boolean StartOrActivate(String ProcessName, String ExecutableFileName, String ExecutableArguments)
        {
            try
            {
                StartOrActivateProcess(ProcessName, ExecutableFileName, ExecutableArguments);
                return true;
            }
            catch (Exception Error)
            {
                SetError(Error);
                return false;
            }
        }

        #endregion
    }
}
