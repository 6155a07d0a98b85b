using System;
using System.Runtime.InteropServices;

namespace GarveVik.External
{
    /// <summary>
    /// Logs on to a network share (UNC path) with other credentials than the current user's, as
    /// "net use" does (Windows' mpr.dll), and off again on Dispose. Where mpr.dll is not there
    /// (Mono off Windows) NetUseWithCredentials returns false with LastError ERROR_NOT_SUPPORTED.
    /// </summary>
    internal class UNCAccessWithCredentials : IDisposable
    {
        #region Windows API

        private const int RESOURCETYPE_DISK = 1;
        private const int ERROR_NOT_SUPPORTED = 50;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(ref NETRESOURCE NetResource, string Password, string UserName, int Flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string Name, int Flags, bool Force);

        #endregion

        private string _Path = null;
        private int _LastError = 0;

        /// <summary>
        /// The error code of the last failing call (0 when none failed).
        /// </summary>
        public int LastError { get { return _LastError; } }

        /// <summary>
        /// Connects to Path as Domain\UserName; true when connected.
        /// </summary>
        public bool NetUseWithCredentials(string Path, string UserName, string Domain, string Password)
        {
            NETRESOURCE Resource = new NETRESOURCE();
            Resource.dwType = RESOURCETYPE_DISK;
            Resource.lpRemoteName = Path;

            try {
                _LastError = WNetAddConnection2(ref Resource, Password, string.IsNullOrEmpty(Domain) ? UserName : Domain + "\\" + UserName, 0);
            } catch (Exception Error) when (Error is DllNotFoundException || Error is EntryPointNotFoundException) {
                _LastError = ERROR_NOT_SUPPORTED;
            }

            if (_LastError != 0)
                return false;

            _Path = Path;
            return true;
        }

        public void Dispose()
        {
            if (_Path == null)
                return;

            try {
                _LastError = WNetCancelConnection2(_Path, 0, true);
            } catch (Exception Error) when (Error is DllNotFoundException || Error is EntryPointNotFoundException) {
                _LastError = ERROR_NOT_SUPPORTED;
            }

            _Path = null;
        }
    }
}
