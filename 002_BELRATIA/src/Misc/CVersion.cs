/*
 * Represents a mutable three-part version number Major.Minor.Revision with value comparison
 * operators. Each Increase method bumps one part and resets the parts below it, and ToString joins
 * the parts with dots. Equals compares through ==, so two instances holding the same numbers are
 * equal. The ordering operators compare Major first, then Minor, then Revision, and the first part
 * that differs decides.
 */
namespace BELRATIA.Misc
{
    using System;

    public class CVersion
    {
        /// <summary>
        /// All parts start at 0, so a new instance prints 0.0.0.
        /// </summary>
        public CVersion()
        {
        }

        public CVersion(int Major, int Minor, int Revision)
        {
            this._Major = Major;
            this._Minor = Minor;
            this._Revision = Revision;
        }

        /// <summary>
        /// Example: 1.4.7 becomes 2.0.0.
        /// </summary>
        public void IncreaseMajor()
        {
            this._Major++;
            this._Minor = 0;
            this._Revision = 0;
        }

        /// <summary>
        /// Example: 1.4.7 becomes 1.5.0.
        /// </summary>
        public void IncreaseMinor()
        {
            this._Minor++;
            this._Revision = 0;
        }

        /// <summary>
        /// Example: 1.4.7 becomes 1.4.8; the other parts stay.
        /// </summary>
        public void IncreaseRevision()
        {
            this._Revision++;
        }

        public override bool Equals(object Object)
        {
            // A null or non-CVersion argument becomes null through as, which makes == return
            // false.
            return this == Object as CVersion;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return this.Major + "." + this.Minor + "." + this.Revision;
        }

        public int Major
        {
            get
            {
                return this._Major;
            }
            set
            {
                this._Major = value;
            }
        }

        public int Minor
        {
            get
            {
                return this._Minor;
            }
            set
            {
                this._Minor = value;
            }
        }

        public int Revision
        {
            get
            {
                return this._Revision;
            }
            set
            {
                this._Revision = value;
            }
        }

        /// <summary>
        /// Any null operand makes every operator false, including null == null, except != which is
        /// true when just one side is null.
        /// </summary>
        public static bool operator ==(CVersion Version1, CVersion Version2)
        {
            if ((object)Version1 == null || (object)Version2 == null)
            {
                return false;
            }

            // Parts are compared one at a time, and any difference returns false at once.
            if (Version1._Major != Version2._Major)
            {
                return false;
            }

            if (Version1._Minor != Version2._Minor)
            {
                return false;
            }

            if (Version1._Revision != Version2._Revision)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For two non-null versions this returns the opposite of ==. Example: 1.2.3 != 1.2.4 is
        /// true at the Revision test.
        /// </summary>
        public static bool operator !=(CVersion Version1, CVersion Version2)
        {
            if ((object)Version1 == null || (object)Version2 == null)
            {
                return (object)Version1 != (object)Version2;
            }

            if (Version1._Major != Version2._Major)
            {
                return true;
            }

            if (Version1._Minor != Version2._Minor)
            {
                return true;
            }

            if (Version1._Revision != Version2._Revision)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: 1.2.9 &lt; 1.3.0 is true because Minor decides before Revision is looked at.
        /// 1.3.0 &lt; 1.3.0 is false, since only a smaller Revision returns true.
        /// </summary>
        public static bool operator <(CVersion Version1, CVersion Version2)
        {
            if ((object)Version1 == null || (object)Version2 == null)
            {
                return false;
            }

            if (Version1._Major < Version2._Major)
            {
                return true;
            }

            // A larger Major means not less, whatever Minor and Revision are. Example: 2.0.0 <
            // 1.9.9 is false here.
            if (Version1._Major > Version2._Major)
            {
                return false;
            }

            if (Version1._Minor < Version2._Minor)
            {
                return true;
            }

            if (Version1._Minor > Version2._Minor)
            {
                return false;
            }

            if (Version1._Revision < Version2._Revision)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like &lt;, except that equal versions reach the final Revision test and return
        /// true: 2.0.0 &lt;= 2.0.0.
        /// </summary>
        public static bool operator <=(CVersion Version1, CVersion Version2)
        {
            if ((object)Version1 == null || (object)Version2 == null)
            {
                return false;
            }

            if (Version1._Major < Version2._Major)
            {
                return true;
            }

            if (Version1._Major > Version2._Major)
            {
                return false;
            }

            if (Version1._Minor < Version2._Minor)
            {
                return true;
            }

            if (Version1._Minor > Version2._Minor)
            {
                return false;
            }

            if (Version1._Revision <= Version2._Revision)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of &lt;. Example: 2.0.0 &gt; 1.9.9 is true on Major alone.
        /// </summary>
        public static bool operator >(CVersion Version1, CVersion Version2)
        {
            if ((object)Version1 == null || (object)Version2 == null)
            {
                return false;
            }

            if (Version1._Major > Version2._Major)
            {
                return true;
            }

            if (Version1._Major < Version2._Major)
            {
                return false;
            }

            if (Version1._Minor > Version2._Minor)
            {
                return true;
            }

            if (Version1._Minor < Version2._Minor)
            {
                return false;
            }

            if (Version1._Revision > Version2._Revision)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like &gt;, with equal versions returning true from the Revision test.
        /// </summary>
        public static bool operator >=(CVersion Version1, CVersion Version2)
        {
            if ((object)Version1 == null || (object)Version2 == null)
            {
                return false;
            }

            if (Version1._Major > Version2._Major)
            {
                return true;
            }

            if (Version1._Major < Version2._Major)
            {
                return false;
            }

            if (Version1._Minor > Version2._Minor)
            {
                return true;
            }

            if (Version1._Minor < Version2._Minor)
            {
                return false;
            }

            if (Version1._Revision >= Version2._Revision)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The parts are plain ints with no range check, so the constructors and setters accept
        /// negative values.
        /// </summary>
        private int _Major;
        private int _Minor;
        private int _Revision;
    }
}
