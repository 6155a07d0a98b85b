using System;

namespace BELRATIA.Data
{
    /// <summary>
    /// Represents the attribute of a method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CToVersionAttribute : CVersionAttribute
    {
        /// <summary>
        /// Same parts as the from-version attribute; only the class type tells a reader which end
        /// of the range is meant.
        /// </summary>
        public CToVersionAttribute(int NewMajor, int NewMinor, int NewRevision)
            : base(NewMajor, NewMinor, NewRevision)
        {
        }
    }
}
