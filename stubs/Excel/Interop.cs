// Stands in for the Excel 2000 interop assembly (Microsoft.Office.Interop.Excel2000): the interop
// interfaces and enums that GarveVik's Excel reports (Operations/Excel/Reports) call, with only
// the members they call. ApplicationClass (ApplicationClass.cs) is the Excel behind them.
using System.Collections;

namespace Microsoft.Office.Interop.Excel2000
{
    #region Interfaces

    public interface Application
    {
        /// <summary>
        /// Visible and DisplayAlerts can only be set here; Excel's Application also lets them be
        /// read.
        /// </summary>
        bool Visible { set; }
        bool DisplayAlerts { set; }
        Workbooks Workbooks { get; }
    }

    public interface Workbooks
    {
        Workbook Add(object Template);
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru);
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Sheets
    {
        int Count { get; }
        object this[object Index] { get; }
        object Add(object Before, object After, object Count, object Type);
    }

    public interface Worksheet
    {
        string Name { set; }
        Range Cells { get; }
        Range Columns { get; }
        Range get_Range(object Cell1, object Cell2);
        object PivotTables(object Index);
        void Delete();
        void Select(object Replace);
    }

    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { get; }
        object Value { set; }
        object Formula { set; }
        object Name { set; }
        Font Font { get; }
        object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color);
        object AutoFit();
        object AutoFill(Range Destination, XlAutoFillType Type);
        string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle);
    }

    public interface Font
    {
        object Bold { set; }
    }

    /// <summary>
    /// This interface offers only enumeration, while Excel's PivotTables collection also has Count,
    /// Item and Add.
    /// </summary>
    public interface PivotTables : IEnumerable
    {
    }

    public interface PivotTable
    {
        bool RefreshTable();
    }

    #endregion Interfaces

    #region Enums

    public enum XlReferenceStyle
    {
        xlA1 = 1,
    }

    public enum XlAutoFillType
    {
        xlFillFormats = 3,
    }

    public enum XlLineStyle
    {
        xlContinuous = 1,
    }

    public enum XlBorderWeight
    {
        xlThin = 2,
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105,
    }

    #endregion Enums
}
