using System;

namespace BELRATIA.Data
{
    /// <summary>
    /// Represents the attribute of a method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CFromVersionAttribute : CVersionAttribute
    {
        /// <summary>
        /// Passes the version parts unchanged to the base; the attribute is limited to methods, so
        /// applying it elsewhere fails to compile.
        /// </summary>
        public CFromVersionAttribute(int NewMajor, int NewMinor, int NewRevision)
            : base(NewMajor, NewMinor, NewRevision)
        {
        }
    }
}
