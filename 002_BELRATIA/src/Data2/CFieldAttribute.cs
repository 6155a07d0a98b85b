/*
 * Attribute that records a field name plus primary-key and not-null flags for the member it marks.
 * The constructors fill a leading subset of those three values, and the settable properties let
 * named arguments supply the rest. Unset values keep the defaults: an empty name and both flags
 * false.
 */
using System;

namespace BELRATIA.Data2
{
    public class CFieldAttribute : Attribute
    {
        private bool _PrimaryKey = false;
        private bool _NotNull = false;
        private string _Field = "";

        public CFieldAttribute()
            : base()
        {

        }

        public CFieldAttribute(String Field)
            : base()
        {
            _Field = Field;
        }

        /// <summary>
        /// Example: [CField("Id", true)] sets Field to Id and PrimaryKey to true while NotNull
        /// stays false.
        /// </summary>
        public CFieldAttribute(String Field, Boolean PrimaryKey)
            : base()
        {
            _Field = Field;
            _PrimaryKey = PrimaryKey;
        }

        public CFieldAttribute(String Field, Boolean PrimaryKey, Boolean NotNull)
            : base()
        {
            this._Field = Field;
            this._PrimaryKey = PrimaryKey;
            this._NotNull = NotNull;
        }

        public string Field
        {
            get
            {
                return _Field;
            }
            set
            {
                _Field = value;
            }
        }

        public bool PrimaryKey
        {
            get
            {
                return _PrimaryKey;
            }
            set
            {
                _PrimaryKey = value;
            }
        }

        public bool NotNull
        {
            get
            {
                return _NotNull;
            }
            set
            {
                _NotNull = value;
            }
        }
    }
}
