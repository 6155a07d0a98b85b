/*
 * Base for attributes that carry a three-part version. CVersion reads one from-version and one
 * to-version attribute per upgrade method and compares their Major, Minor and Revision values.
 */
using System;

namespace BELRATIA.Data
{
    public abstract class CVersionAttribute : Attribute
    {
        public CVersionAttribute(int NewMajor, int NewMinor, int NewRevision)
        {
            InternalMajor = NewMajor;
            InternalMinor = NewMinor;
            InternalRevision = NewRevision;
        }

        public int Major { get { return InternalMajor; } }
        public int Minor { get { return InternalMinor; } }
        public int Revision { get { return InternalRevision; } }

        private int InternalMajor = 0;
        private int InternalMinor = 0;
        private int InternalRevision = 0;
    }
}
