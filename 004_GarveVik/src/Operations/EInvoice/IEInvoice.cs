/*
 * Declares the bank choice, the internal send states and the COM contract for sending e-invoices
 * from a file to a chosen bank, with an Id returned through ref.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.EInvoice
{
    [ComVisible(true)]
    public enum EBankType
    {
        Handelsbanken = 0,
        Nordea = 1,
    }

    /// <summary>
    /// Internal, so these states stay within this assembly; None is the zero default.
    /// </summary>
    enum EEInvoiceStatus
    {
        None = 0,
        CanSend = 1,
        SendSuccessful = 2,
        SendFailure = 3,
    }

    [ComVisible(true)]
    public interface IEInvoice
    {
        Boolean CreateTablesIfNeccessary();

        Boolean SendEInvoices(String FileName, EBankType BankType, ref int Id);
    }
}
