/*
 * Exposes e-invoice table setup and sending to COM callers. Each public method calls a helper that
 * opens its own OleDb connection from the inherited ConnectionString and passes it to
 * COperator.Instance. Exceptions go to SetError and the method returns false.
 */
using System;
using System.Data.OleDb;

using System.Runtime.InteropServices;

namespace GarveVik.Operations.EInvoice
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	class CEInvoice : COperation, IEInvoice
	{
		internal CEInvoice(GarveVik.COperator Operator) : base(Operator)
		{
		}

		#region Helper Functions

		private void Internal_CreateTablesIfNeccessary()
		{
			using (var connection = new OleDbConnection(ConnectionString))
			{
				// The connection is opened before it is passed on and is disposed when the using
				// block ends.
				connection.Open();

				COperator.Instance.CreateTablesIfNeccessary(connection);
			}
		}

		private void Internal_SendEInvoices(string FileName, EBankType BankType, ref int Id)
		{
			using (var connection = new OleDbConnection(ConnectionString))
			{
				connection.Open();

				// A null result from SendEInvoices is stored as Id 0.
				Id = COperator.Instance.SendEInvoices(connection, FileName, BankType, CompanyId) ?? 0;
			}
		}

		#endregion

		#region IEInvoice Members

		public bool CreateTablesIfNeccessary()
		{
			try
			{
				Internal_CreateTablesIfNeccessary();
				return true;
			}
			catch (Exception exception)
			{
				SetError(exception);
				return false;
			}
		}

		public bool SendEInvoices(string FileName, EBankType BankType, ref int Id)
		{
			try
			{
				// A null FileName is passed on as an empty string.
				Internal_SendEInvoices(FileName ?? "", BankType, ref Id);
				return true;
			}
			catch (Exception exception)
			{
				SetError(exception);
				return false;
			}
		}

		#endregion
	}
}
