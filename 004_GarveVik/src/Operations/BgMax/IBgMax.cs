/*
 * COM contract for importing BgMax payment files, through a dialog or straight from a named file,
 * with a Cancelled flag and three string results about added journals, already paid invoices and
 * unmatched payments.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.BgMax
{
    [ComVisible(true)]
    public interface IBgMax
    {
        Boolean ShowMatchDialog();
        Boolean ShowImportDialog(Boolean DisplayReport);
        Boolean Import(Boolean DisplayReport, String FileName);

        Boolean IgnoreDuplicateBankGiros { get; set; }

        Boolean Cancelled { get; }

        String AddedJournals { get; }
        String AlreadyPaidInvoices { get; }
        String NotFoundPayments { get; }
    }
}
