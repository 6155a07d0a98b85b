/*
 * Serves as the COM entry object: each operation area is created on first access with a reference
 * to this object, and the same instance is returned after that. Through that reference the
 * operations can reach one shared set of settings kept here, such as company id, connection
 * string, database type, print preview and rollback flag. Failures are routed through SetError,
 * which builds ErrorMessage from the exception chain and may show it through the shared CMessage
 * instance.
 */
using System;

using System.Runtime.InteropServices;

using GarveVik.Operations.Common;
using GarveVik.Operations.Authentication;
using GarveVik.Operations.BgMax;
using GarveVik.Operations.Camera;
using GarveVik.Operations.Editor;
using GarveVik.Operations.EInvoice;
using GarveVik.Operations.Email;
using GarveVik.Operations.Excel;
using GarveVik.Operations.Karma;
using GarveVik.Operations.MemberReg;
using GarveVik.Operations.Olf;
using GarveVik.Operations.Process;

using BELRATIA.Exceptions;
using BELRATIA.Common;

namespace GarveVik
{
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so clients reach
    /// members only through IOperator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class COperator : IOperator
    {
        #region Attributes

        CCommon _Common;
        CAuthentication _Authentication;
        CBgMax _BgMax;
        CCamera _Camera;
        CEditor _Editor;
        CEInvoice _EInvoice;
        CEmail _Email;
        CExcel _Excel;
        IKarma _Karma;
        CMemberReg _MemberReg;
        COlf _Olf;
        CProcess _Process;

        Boolean _PrintPreview = false;
        Boolean _RollbackTransaction = false;
        Boolean _ForceSilentErrors = false;

        /// <summary>
        /// Stays -1 until a caller sets CompanyId.
        /// </summary>
        Int32 _CompanyId = -1;
        CDatabaseSyntax _DatabaseSyntax;
        String _ConnectionString = "";
        EDatabaseType _DatabaseType = EDatabaseType.SqlServer;

        Boolean _DisplayErrorMessage = true;
        String _ErrorMessage = "";

        #endregion

        #region Methods (Internal)

        /// <summary>
        /// Collects the text of the whole exception chain, one message per line: outer "A" with
        /// inner "B" gives "A\nB". Unless silent errors are forced or the error is a
        /// CSilentException, a blank line, the exception type and the stack trace follow. The new
        /// text replaces any earlier message.
        /// </summary>
        internal void SetError(Exception Error)
        {
            _ErrorMessage = Error.Message;

            for (Exception Exception = Error.InnerException; Exception != null; Exception = Exception.InnerException)
                _ErrorMessage += "\n" + Exception.Message;

            if (_ForceSilentErrors == false && (Error is CSilentException) == false)
                _ErrorMessage += "\n\n" + Error.GetType() + "\n" + Error.StackTrace;

            if (_DisplayErrorMessage)
            {
                // CMessage.Instance is shared, so its silent flag is saved, replaced with this
                // operator's setting for this one display, and then put back for its other users.
                Boolean ForceSilentExceptions = CMessage.Instance.ForceSilentExceptions;
                CMessage.Instance.ForceSilentExceptions = _ForceSilentErrors;
                CMessage.Instance.DisplayException(Error);
                CMessage.Instance.ForceSilentExceptions = ForceSilentExceptions;
            }
        }

        #endregion

        #region Attributes (Public)

        /// <summary>
        /// Each getter builds its operation once and reuses it afterwards, so state kept inside an
        /// operation lasts as long as this operator.
        /// </summary>
        public ICommon Common { get { return _Common ?? (_Common = new CCommon(this)); } }
        public IAuthentication Authentication { get { return _Authentication ?? (_Authentication = new CAuthentication(this)); } }
        public IBgMax BgMax { get { return _BgMax ?? (_BgMax = new CBgMax(this)); } }
        public ICamera Camera { get { return _Camera ?? (_Camera = new CCamera(this)); } }
        public IEditor Editor { get { return _Editor ?? (_Editor = new CEditor(this)); } }
        public IEInvoice EInvoice { get { return _EInvoice ?? (_EInvoice = new CEInvoice(this)); } }
        public IEmail Email { get { return _Email ?? (_Email = new CEmail(this)); } }
        public IExcel Excel { get { return _Excel ?? (_Excel = new CExcel(this)); } }
        public IKarma Karma { get { return _Karma ?? (_Karma = new CKarma(this)); } }
        public IMemberReg MemberReg { get { return _MemberReg ?? (_MemberReg = new CMemberReg(this)); } }
        public IOlf Olf { get { return _Olf ?? (_Olf = new COlf(this)); } }
        public IProcess Process { get { return _Process ?? (_Process = new CProcess(this)); } }

        public String Version { get { return CConstants.Version; } }

        public Boolean PrintPreview { get { return _PrintPreview; } set { _PrintPreview = value; } }
        public Boolean RollbackTransaction { get { return _RollbackTransaction; } set { _RollbackTransaction = value; } }

        public Int32 CompanyId { get { return _CompanyId; } set { _CompanyId = value; } }
        /// <summary>
        /// Null is stored as "", so readers always get a string.
        /// </summary>
        public String ConnectionString { get { return _ConnectionString; } set { _ConnectionString = value == null ? "" : value; } }
        public EDatabaseType DatabaseType { get { return _DatabaseType; } set { _DatabaseType = value; } }

        public Boolean DisplayErrorMessage { get { return _DisplayErrorMessage; } set { _DisplayErrorMessage = value; } }
        public Boolean ForceSilentErrors { get { return _ForceSilentErrors; } set { _ForceSilentErrors = value; } }
        /// <summary>
        /// Only SetError writes this field after construction, so it keeps the last failure's text
        /// even after later calls succeed.
        /// </summary>
        public String ErrorMessage { get { return _ErrorMessage; } }

        #endregion

        #region Attributes (Internal)

        /// <summary>
        /// Internal and not part of IOperator; built lazily with this operator, like the
        /// operations.
        /// </summary>
        internal CDatabaseSyntax DatabaseSyntax { get { return _DatabaseSyntax ?? (_DatabaseSyntax = new CDatabaseSyntax(this)); } }

        #endregion
    }
}
