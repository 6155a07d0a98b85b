// Stands in for Excel 2000 itself, as GarveVik's Excel reports drive it through the interop types
// (Interop.cs). ApplicationClass is an in-process Excel: it keeps its workbooks, sheets, cell values,
// formulas (kept in R1C1 form, as SpreadsheetML wants them), names, column widths and formats
// (bold, borders, date formats) in memory, writes a workbook as SpreadsheetML 2003 XML on
// Workbook.Close(true, FileName, ...) and reads such a file back on Workbooks.Open.
// It calculates no formula: the file carries the formulas and Excel or LibreOffice calculates them
// when it opens the file. It has no pivot engine either: a sheet's pivot tables are only those read
// from an opened file, written back as they came, and RefreshTable marks them to be refreshed when
// the file is next opened.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel2000
{
    public class ApplicationClass : Application
    {
        private readonly CWorkbooks _Workbooks = new CWorkbooks();

        // Nothing is ever shown and nothing ever asks, so these are only kept.
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks
        {
            get { return _Workbooks; }
        }
    }

    internal class CWorkbooks : Workbooks
    {
        internal readonly List<CWorkbook> Items = new List<CWorkbook>();

        // A new workbook holds one blank sheet, whatever Template says.
        public Workbook Add(object Template)
        {
            CWorkbook Book = new CWorkbook(this, null);
            Book.AddSheet(0);
            Items.Add(Book);
            return Book;
        }

        // Reads a SpreadsheetML file; the other arguments change nothing here.
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru)
        {
            CWorkbook Book = new CWorkbook(this, Path.GetFullPath(Filename));
            CSpreadsheetML.Load(Book, Filename);
            Items.Add(Book);
            return Book;
        }
    }

    internal class CWorkbook : Workbook
    {
        private readonly CWorkbooks _Owner;
        private readonly CSheets _Sheets;
        private int _SheetNumber;

        internal string FullName;
        internal CWorksheet Active;
        // A name refers to a CRange, or holds the RefersTo text of a loaded name it could not read.
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal CWorkbook(CWorkbooks Owner, string FullName)
        {
            _Owner = Owner;
            _Sheets = new CSheets(this);
            this.FullName = FullName;
        }

        public Sheets Worksheets
        {
            get { return _Sheets; }
        }

        internal List<CWorksheet> Sheets
        {
            get { return _Sheets.Items; }
        }

        // A new sheet is named as Swedish Excel names it and becomes the active one.
        internal CWorksheet AddSheet(int Position)
        {
            CWorksheet Sheet = new CWorksheet(this, "Blad" + (++_SheetNumber));
            Sheets.Insert(Position, Sheet);
            Active = Sheet;
            return Sheet;
        }

        // Saves to Filename, or to the file it was opened from when Filename is missing.
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (!CSpreadsheetML.IsMissing(SaveChanges) && Convert.ToBoolean(SaveChanges))
            {
                string Target = CSpreadsheetML.IsMissing(Filename) ? FullName : Path.GetFullPath((string)Filename);
                if (Target == null)
                    throw new COMException("Arbetsboken har inget filnamn att spara till.");
                CSpreadsheetML.Save(this, Target);
            }
            _Owner.Items.Remove(this);
        }
    }

    internal class CSheets : Sheets
    {
        private readonly CWorkbook _Book;
        internal readonly List<CWorksheet> Items = new List<CWorksheet>();

        internal CSheets(CWorkbook Book)
        {
            _Book = Book;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        // By position from 1 or by name (any case), as Excel does; anything else is out of range.
        public object this[object Index]
        {
            get
            {
                string Name = Index as string;
                CWorksheet Sheet = Name != null
                    ? Items.Find(s => string.Equals(s.Name, Name, StringComparison.OrdinalIgnoreCase))
                    : (Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= Items.Count ? Items[Convert.ToInt32(Index) - 1] : null);
                if (Sheet == null)
                    throw new COMException("Indexet ligger utanför intervallet.", unchecked((int)0x8002000B));
                return Sheet;
            }
        }

        // Adds one sheet after After, else before Before, else before the active sheet.
        public object Add(object Before, object After, object Count, object Type)
        {
            int Position = !CSpreadsheetML.IsMissing(After) ? Items.IndexOf((CWorksheet)After) + 1
                : Items.IndexOf(CSpreadsheetML.IsMissing(Before) ? _Book.Active : (CWorksheet)Before);
            return _Book.AddSheet(Math.Max(Position, 0));
        }
    }

    internal class CWorksheet : Worksheet
    {
        internal const int MaxRows = 65536, MaxColumns = 256;

        internal readonly CWorkbook Book;
        internal readonly SortedDictionary<int, SortedDictionary<int, CCell>> Rows = new SortedDictionary<int, SortedDictionary<int, CCell>>();
        internal readonly SortedDictionary<int, double> Widths = new SortedDictionary<int, double>();
        internal readonly List<XElement> PivotXml = new List<XElement>();

        internal CWorksheet(CWorkbook Book, string Name)
        {
            this.Book = Book;
            this.Name = Name;
        }

        public string Name { get; set; }

        public Range Cells
        {
            get { return new CRange(this, 1, 1, MaxRows, MaxColumns, false); }
        }

        public Range Columns
        {
            get { return new CRange(this, 1, 1, MaxRows, MaxColumns, true); }
        }

        // The smallest range holding both corners.
        public Range get_Range(object Cell1, object Cell2)
        {
            CRange A = (CRange)Cell1, B = CSpreadsheetML.IsMissing(Cell2) ? A : (CRange)Cell2;
            return new CRange(this, Math.Min(A.Row1, B.Row1), Math.Min(A.Column1, B.Column1), Math.Max(A.Row2, B.Row2), Math.Max(A.Column2, B.Column2), false);
        }

        // The collection of the sheet's pivot tables (Index is not read).
        public object PivotTables(object Index)
        {
            return new CPivotTables(this);
        }

        // Excel keeps at least one sheet; the next sheet becomes the active one.
        public void Delete()
        {
            int Position = Book.Sheets.IndexOf(this);
            if (Book.Sheets.Count == 1)
                throw new COMException("En arbetsbok måste innehålla minst ett synligt blad.");
            Book.Sheets.RemoveAt(Position);
            if (Book.Active == this)
                Book.Active = Book.Sheets[Math.Min(Position, Book.Sheets.Count - 1)];
        }

        public void Select(object Replace)
        {
            Book.Active = this;
        }

        internal CCell Cell(int Row, int Column, bool Create)
        {
            SortedDictionary<int, CCell> Cells;
            CCell Cell = null;
            if (!Rows.TryGetValue(Row, out Cells))
            {
                if (!Create)
                    return null;
                Rows[Row] = Cells = new SortedDictionary<int, CCell>();
            }
            if (!Cells.TryGetValue(Column, out Cell) && Create)
                Cells[Column] = Cell = new CCell();
            return Cell;
        }
    }

    internal class CRange : Range
    {
        internal readonly CWorksheet Sheet;
        internal readonly int Row1, Column1, Row2, Column2;
        // Worksheet.Columns: an index without a column picks a whole column.
        private readonly bool _Columns;

        internal CRange(CWorksheet Sheet, int Row1, int Column1, int Row2, int Column2, bool Columns)
        {
            this.Sheet = Sheet;
            this.Row1 = Row1;
            this.Column1 = Column1;
            this.Row2 = Row2;
            this.Column2 = Column2;
            _Columns = Columns;
        }

        // Counted from 1 at the range's top left cell.
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (_Columns && CSpreadsheetML.IsMissing(ColumnIndex))
                {
                    int Column = Column1 + Convert.ToInt32(RowIndex) - 1;
                    return new CRange(Sheet, 1, Column, CWorksheet.MaxRows, Column, false);
                }
                int Row = Row1 + Convert.ToInt32(RowIndex) - 1, Col = Column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new CRange(Sheet, Row, Col, Row, Col, false);
            }
        }

        // An array fills the range from its top left (a one-dimensional array fills each row);
        // cells past the array's end are left as they were. Anything else goes into every cell.
        public object Value
        {
            set
            {
                Array Values = value as Array;
                ForEach((Row, Column) =>
                {
                    object Item = value;
                    int i = Row - Row1, j = Column - Column1;
                    if (Values != null && Values.Rank == 1)
                    {
                        if (j >= Values.Length)
                            return;
                        Item = Values.GetValue(Values.GetLowerBound(0) + j);
                    }
                    else if (Values != null)
                    {
                        if (i >= Values.GetLength(0) || j >= Values.GetLength(1))
                            return;
                        Item = Values.GetValue(Values.GetLowerBound(0) + i, Values.GetLowerBound(1) + j);
                    }
                    Sheet.Cell(Row, Column, true).SetValue(Item);
                });
            }
        }

        // A text starting with "=" is a formula in A1 style, its references relative to the top left
        // cell; it goes into every cell in R1C1 form, so each cell's references move with it.
        public object Formula
        {
            set
            {
                string Text = Convert.ToString(value);
                if (!Text.StartsWith("="))
                {
                    Value = value;
                    return;
                }
                string R1C1 = CSpreadsheetML.ToR1C1(Text, Row1, Column1);
                ForEach((Row, Column) =>
                {
                    CCell Cell = Sheet.Cell(Row, Column, true);
                    Cell.SetValue(null);
                    Cell.Formula = R1C1;
                });
            }
        }

        // Names the range in its workbook, replacing a name already there.
        public object Name
        {
            set { Sheet.Book.Names[Convert.ToString(value)] = this; }
        }

        public Font Font
        {
            get { return new CFont(this); }
        }

        // Borders the outer edges; an automatic colour is no colour of its own.
        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            // SpreadsheetML names line styles as XlLineStyle without "xl"; xlThin is its weight 1.
            string Border = ((XlLineStyle)LineStyle).ToString().Substring(2) + ";1";
            ForEach((Row, Column) =>
            {
                string[] Borders = Sheet.Cell(Row, Column, true).Style.Borders;
                if (Row == Row1) Borders[0] = Border;
                if (Row == Row2) Borders[1] = Border;
                if (Column == Column1) Borders[2] = Border;
                if (Column == Column2) Borders[3] = Border;
            });
            return true;
        }

        // Sets each column of the range as wide as its widest text within the range.
        public object AutoFit()
        {
            for (int Column = Column1; Column <= Column2; Column++)
            {
                double Width = 0;
                foreach (var Row in Sheet.Rows.Where(r => r.Key >= Row1 && r.Key <= Row2))
                {
                    CCell Cell;
                    if (Row.Value.TryGetValue(Column, out Cell))
                        Width = Math.Max(Width, Cell.Width());
                }
                if (Width > 0)
                    Sheet.Widths[Column] = Width;
                else
                    Sheet.Widths.Remove(Column);
            }
            return true;
        }

        // xlFillFormats: the formats of this range repeat over the destination, down and right.
        public object AutoFill(Range Destination, XlAutoFillType Type)
        {
            CRange Target = (CRange)Destination;
            int Height = Row2 - Row1 + 1, Width = Column2 - Column1 + 1;
            Target.ForEach((Row, Column) =>
            {
                CCell Source = Sheet.Cell(Row1 + (Row - Target.Row1) % Height, Column1 + (Column - Target.Column1) % Width, false);
                Sheet.Cell(Row, Column, true).Style = Source == null ? new CStyle() : Source.Style.Clone();
            });
            return true;
        }

        // A1 style (the one style called); a missing RowAbsolute or ColumnAbsolute is absolute.
        public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle)
        {
            bool RowAbs = CSpreadsheetML.IsMissing(RowAbsolute) || Convert.ToBoolean(RowAbsolute);
            bool ColumnAbs = CSpreadsheetML.IsMissing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute);
            string First = CSpreadsheetML.A1(Row1, Column1, RowAbs, ColumnAbs);
            return Row1 == Row2 && Column1 == Column2 ? First : First + ":" + CSpreadsheetML.A1(Row2, Column2, RowAbs, ColumnAbs);
        }

        internal void ForEach(Action<int, int> Do)
        {
            for (int Row = Row1; Row <= Row2; Row++)
                for (int Column = Column1; Column <= Column2; Column++)
                    Do(Row, Column);
        }
    }

    internal class CFont : Font
    {
        private readonly CRange _Range;

        internal CFont(CRange Range)
        {
            _Range = Range;
        }

        public object Bold
        {
            set { _Range.ForEach((Row, Column) => _Range.Sheet.Cell(Row, Column, true).Style.Bold = Convert.ToBoolean(value)); }
        }
    }

    internal class CPivotTables : PivotTables
    {
        private readonly CWorksheet _Sheet;

        internal CPivotTables(CWorksheet Sheet)
        {
            _Sheet = Sheet;
        }

        public IEnumerator GetEnumerator()
        {
            return _Sheet.PivotXml.Select(Xml => new CPivotTable(Xml)).GetEnumerator();
        }
    }

    // A pivot table read from a file: its x:PivotTable element, written back as it came.
    internal class CPivotTable : PivotTable
    {
        private static readonly string[] _Before = { "CacheIndex", "VersionLastRefresh", "RefreshName", "RefreshDate", "RefreshDateCopy" };
        private readonly XElement _Xml;

        internal CPivotTable(XElement Xml)
        {
            _Xml = Xml;
        }

        // No pivot engine here: marks the table so that Excel refreshes it from its source on opening.
        public bool RefreshTable()
        {
            XElement Source = _Xml.Element(CSpreadsheetML.X + "PTSource");
            if (Source == null)
                _Xml.Add(Source = new XElement(CSpreadsheetML.X + "PTSource"));
            if (Source.Element(CSpreadsheetML.X + "RefreshOnFileOpen") == null)
            {
                XElement Last = Source.Elements().LastOrDefault(e => _Before.Contains(e.Name.LocalName));
                if (Last != null)
                    Last.AddAfterSelf(new XElement(CSpreadsheetML.X + "RefreshOnFileOpen"));
                else
                    Source.AddFirst(new XElement(CSpreadsheetML.X + "RefreshOnFileOpen"));
            }
            return true;
        }
    }
}
