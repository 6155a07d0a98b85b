/*
 * Exposes customer agreement updates to COM callers through IKarma. The public method opens an
 * OleDb connection on the operation's ConnectionString and passes it, with the company id, to
 * COperator.Instance.UpdateCustomerAgreement. Failure is reported as false after SetError records
 * the exception.
 */
using System;

using System.Data.OleDb;
using System.Data.SqlClient;


namespace GarveVik.Operations.Karma
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    class CKarma : COperation, IKarma
    {
        internal CKarma(GarveVik.COperator Operator)
            : base(Operator)
        {

        }



        private void _UpdateCustomerAgreement(int CustomerId, bool IgnoreInvalidCustomers)
        {
            using (var Connection = new OleDbConnection(ConnectionString))
            {
                Connection.Open();
                COperator.Instance.UpdateCustomerAgreement(Connection, CustomerId, CompanyId, IgnoreInvalidCustomers);
            }
        }


        public bool UpdateCustomerAgreement(int CustomerId, bool IgnoreInvalidCustomers)
        {
            try
            {
                _UpdateCustomerAgreement(CustomerId, IgnoreInvalidCustomers);
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including a failed open, becomes false instead of reaching the
                // COM caller.
                SetError(e);
                return false;
            }

        }

    }
}
