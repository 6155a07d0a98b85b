/*
 * Provides one shared instance that reports milliseconds elapsed since its creation and that
 * splits or builds file paths relative to the running program or to the assembly holding this
 * code. The path helpers are thin wrappers over System.IO.Path. The Program and Library variants
 * first resolve an assembly location, then pass it through the same GetName, GetFileName,
 * GetExtension or GetPath step. Instance is created lazily by a nested class's static constructor,
 * so the time reference is taken on the first read of Instance, not at program start.
 */
using System;
using System.IO;
using System.Reflection;

namespace BELRATIA.Common
{
    public sealed class CSystem
    {
        /// <summary>
        /// Fixed once, when the single instance is constructed; every GetTime result is measured
        /// from this moment.
        /// </summary>
        private DateTime TimeReference = DateTime.Now;

        private CSystem()
        {

        }

        public long GetTime()
        {
            // Ticks are 100 nanoseconds, so dividing by 10000 gives whole milliseconds: 25,000,000
            // ticks after the reference yields 2500.
            return (DateTime.Now.Ticks - TimeReference.Ticks) / 10000;
        }

        public string GetReference(string Reference)
        {
            return Reference;
        }

        public string GetName(string Reference)
        {
            return Path.GetFileNameWithoutExtension(Reference);
        }

        public string GetFileName(string Reference)
        {
            return Path.GetFileName(Reference);
        }

        public string GetExtension(string Reference)
        {
            return Path.GetExtension(Reference);
        }

        public string GetPath(string Reference)
        {
            return Path.GetDirectoryName(Reference);
        }

        public string GetProgramReference()
        {
            Assembly Assembly = Assembly.GetEntryAssembly();
            // GetEntryAssembly returns null when the process was not started from a managed
            // executable, so the location of the assembly containing this class is used instead.
            if (Assembly == null)
                return GetLibraryReference();
            return GetReference(Assembly.Location);
        }

        public string GetProgramName()
        {
            return GetName(GetProgramReference());
        }

        public string GetProgramFileName()
        {
            return GetFileName(GetProgramReference());
        }

        public string GetProgramExtension()
        {
            return GetExtension(GetProgramReference());
        }

        public string GetProgramPath()
        {
            return GetPath(GetProgramReference());
        }

        public string GetLibraryReference()
        {
            return GetReference(Assembly.GetExecutingAssembly().Location);
        }

        public string GetLibraryName()
        {
            return GetName(GetLibraryReference());
        }

        public string GetLibraryFileName()
        {
            return GetFileName(GetLibraryReference());
        }

        public string GetLibraryExtension()
        {
            return GetExtension(GetLibraryReference());
        }

        public string GetLibraryPath()
        {
            return GetPath(GetLibraryReference());
        }

        public string BuildProgramReference(string FileName)
        {
            return Path.Combine(GetProgramPath(), FileName);
        }

        public string BuildProgramReference(string FileName, string Folder)
        {
            // Folder and FileName are joined first, then placed under the program directory:
            // directory App with Folder Data and FileName a.txt gives App/Data/a.txt with the
            // platform separator. If FileName is an absolute path, Path.Combine returns it
            // unchanged.
            return Path.Combine(GetProgramPath(), Path.Combine(Folder, FileName));
        }

        public string BuildLibraryReference(string FileName)
        {
            return Path.Combine(GetLibraryPath(), FileName);
        }

        public string BuildLibraryReference(string FileName, string Folder)
        {
            return Path.Combine(GetLibraryPath(), Path.Combine(Folder, FileName));
        }

        public static CSystem Instance
        {
            get
            {
                return CSingleton.Instance;
            }
        }

        private static class CSingleton
        {
            public static readonly CSystem Instance;

            /// <summary>
            /// The runtime runs this once, on the first access to CSingleton.Instance, so the first
            /// read of CSystem.Instance starts the GetTime clock.
            /// </summary>
            static CSingleton()
            {
                Instance = new CSystem();
            }
        }
    }
}
