/*
 * COM contract for Excel reports: choose one in a dialog, or write a given EReportType to a file
 * with a filter string, plus a Cancelled flag.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Excel
{
    [ComVisible(true)]
    public enum EReportType
    {
        None = 0,
        UndeliveredArticles = 1,
        SalesHistory = 2,
    }

    [ComVisible(true)]
    public interface IExcel
    {
        Boolean ShowReportDialog();

        Boolean CreateReport(EReportType Type, String FileName, String Filter);

        Boolean Cancelled { get; }
    }
}
