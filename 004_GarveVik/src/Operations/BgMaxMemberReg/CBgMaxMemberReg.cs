/*
 * Exposes a COM-visible operation whose ShowDialog reports through its return value whether the
 * call ran without an exception, and reports through Cancelled whether the dialog step was
 * abandoned.
 */
using System;
using BELRATIA.Data;
using BELRATIA.Data.Query;

namespace GarveVik.Operations.BgMaxMemberReg
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    internal class CBgMaxMemberReg : COperation, IBgMaxMemberReg
    {
        private Boolean _Cancelled;

        #region Implementation of IBgMaxMemberReg interface.
        private Boolean ShowBgMaxDialog()
        {
            return false;
        }

        public Boolean ShowDialog()
        {
            try
            {
                // Cleared on each call, so Cancelled reflects only the latest ShowDialog.
                _Cancelled = false;

                if (!ShowBgMaxDialog())
                {
                    // A dialog that reports false still returns true, so callers must read
                    // Cancelled to learn the outcome.
                    _Cancelled = true;
                    return true;
                }

                return true;
            }
            catch (Exception e)
            {
                SetError(e);

                return false;
            }
        }

        public Boolean Cancelled
        {
            get
            {
                return _Cancelled;
            }
        }
        #endregion

        internal CBgMaxMemberReg(COperator Operator)
            : base(Operator)
        {
        }
    }
}
