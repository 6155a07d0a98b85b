/*
 * Declares handler signatures for application-level workbook events, marking each argument as an
 * inbound COM value with the workbook passed as a typed interface; ComVisible(false) hides these
 * delegates from COM.
 */
namespace Microsoft.Office.Interop.Excel2000 {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Sh arrives through IDispatch as a plain object, so handlers must cast it or use late
    /// binding.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void AppEvents_WorkbookNewSheetEventHandler([InAttribute()] [MarshalAs(UnmanagedType.Interface)] Microsoft.Office.Interop.Excel2000.Workbook Wb, [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object Sh);
    
    [ComVisibleAttribute(false)]
    public delegate void AppEvents_WorkbookDeactivateEventHandler([InAttribute()] [MarshalAs(UnmanagedType.Interface)] Microsoft.Office.Interop.Excel2000.Workbook Wb);
    
    [ComVisibleAttribute(false)]
    public delegate void AppEvents_WorkbookOpenEventHandler([InAttribute()] [MarshalAs(UnmanagedType.Interface)] Microsoft.Office.Interop.Excel2000.Workbook Wb);
    
    /// <summary>
    /// Cancel is passed by reference, so a value the handler assigns flows back to the event's
    /// caller.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void AppEvents_WorkbookBeforeSaveEventHandler([InAttribute()] [MarshalAs(UnmanagedType.Interface)] Microsoft.Office.Interop.Excel2000.Workbook Wb, [InAttribute()] bool SaveAsUI, [InAttribute()] ref bool Cancel);
}
