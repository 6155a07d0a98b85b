/*
 * Builds one section of an Excel report sheet from a database query. Build gives a CQuerySelect
 * the field of every column added through AddColumn. The BuildQuery callback then adds tables,
 * conditions and ordering from the CFilter. The result goes through each column's Function and
 * BuildValue into one array, which is written to the sheet in a single assignment. Headers, an
 * optional row of SUM formulas, the named range, template formats, widths and the filter cell are
 * all placed relative to RowOffset and ColumnOffset, and the sheet's pivot tables are refreshed
 * last.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Office.Interop.Excel2000;


namespace GarveVik.Operations.Excel.Reports
{
    class CPage
    {
        /// <summary>
        /// Zero-based offsets; Build adds 1 for Excel's 1-based cells, so 0 puts the header in row
        /// 1 and starts at column A.
        /// </summary>
        private int _RowOffset;
        private int _ColumnOffset;
        /// <summary>
        /// When true, Build calls Filter.Display at a cell derived from the two filter offsets
        /// below.
        /// </summary>
        private bool _DisplayFilter;
        private int _FilterRowOffset;
        private int _FilterColumnOffset;
        /// <summary>
        /// When true, one row between header and data receives SUM formulas, and every data row
        /// moves down by one.
        /// </summary>
        private bool _SumRow;
        private string _Name = "";
        private bool _AutoFit = true;

        /// <summary>
        /// Called by Build after the column fields are added, to complete the query from the
        /// filter.
        /// </summary>
        private Action<BELRATIA.Data.Query.CQuerySelect, CFilter> _BuildQuery;

        /// <summary>
        /// Header texts parallel to Columns; AddColumn(CColumn) appends to both, so index j of each
        /// describes the same column.
        /// </summary>
        private List<string> Headers;
        private List<CColumn> Columns;


        private CPage()
        {
            Headers = new List<string>();
            Columns = new List<CColumn>();
        }
        public CPage(string Name)
            : this()
        {
            _Name = Name;
        }



        /// <summary>
        /// Columns[j] is looked up by the position of the result column, so the query must return
        /// exactly the added columns, in the order they were added. The loaded table is named after
        /// the page Name.
        /// </summary>
        public void Build(Worksheet Worksheet, System.Data.IDbConnection Connection, CFilter Filter, bool UseTemplate)
        {
            var Query = new BELRATIA.Data.Query.CQuerySelect(Connection);

            foreach (var Column in Columns)
                Query.AddColumn(Column.Field);

            if (_BuildQuery != null)
                _BuildQuery(Query, Filter);

            using (var DataReader = Query.ExecuteReader())
            using (var DataSet = new System.Data.DataSet())
            {
                DataSet.Load(DataReader, System.Data.LoadOption.PreserveChanges, new string[] { Name });
                var DataTable = DataSet.Tables.Count > 0 ? DataSet.Tables[0] : null;
                if (DataTable == null)
                    throw new Exception("Unable to retrieve the DataSet Table");

                var dataRowCount = DataSet.Tables[0].Rows.Count;
                var dataColumnCount = DataSet.Tables[0].Columns.Count;

                int RowOffset = this._RowOffset;
                int ColumnOffset = this._ColumnOffset;
                int SumRow = _SumRow ? 1 : 0;


                var DataArray = new object[dataRowCount, dataColumnCount];

                for (var i = 0; i < dataRowCount; i++)
                {
                    var dataRow = DataTable.Rows[i];
                    for (var j = 0; j < dataColumnCount; j++)
                    {
                        var dataValue = dataRow.ItemArray[j];
                        var column = Columns[j];
                        if (column.Function != null)
                        {
                            // The raw value is stored first so the Function, which gets the whole
                            // array with i and j, can read it at [i, j]. Earlier rows, and earlier
                            // columns of this row, already hold final values; later cells are
                            // still null.
                            DataArray[i, j] = dataValue;
                            DataArray[i, j] = BuildValue(column.Function(DataArray, i, j), column.DecimalCount);
                        }
                        else
                        {
                            DataArray[i, j] = BuildValue(dataValue, column.DecimalCount);
                        }
                    }
                }

                var headerRange = Worksheet.get_Range(Worksheet.Cells[RowOffset + 1, ColumnOffset + 1], Worksheet.Cells[RowOffset + 1, ColumnOffset + dataColumnCount]);
                headerRange.Value = Headers.ToArray();

                // With RowOffset 0, the sum row on and 10 data rows, data fills rows 3 to 12;
                // without the sum row it fills rows 2 to 11.
                var dataRange = Worksheet.get_Range(Worksheet.Cells[RowOffset + SumRow + 2, ColumnOffset + 1], Worksheet.Cells[RowOffset + SumRow + dataRowCount + 1, ColumnOffset + dataColumnCount]);
                dataRange.Value = DataArray;

                for (var idx = 0; idx < dataColumnCount; ++idx)
                {
                    var column = Columns[idx];

                    if (_SumRow)
                    {
                        var SumFormula = column.SumFormula;
                        // Only SumDown columns get a formula, and only when there is data. It goes
                        // in row RowOffset + 2 and uses a relative A1 address, e.g. =SUM(K3:K12)
                        // for the eleventh column with RowOffset 0 and 10 rows.
                        if (SumFormula == ESumFormula.SumDown && dataRowCount > 0)
                        {
                            var sumRange = Worksheet.get_Range(Worksheet.Cells[RowOffset + 2, ColumnOffset + idx + 1], Worksheet.Cells[RowOffset + 2, ColumnOffset + idx + 1]);
                            var sumDataRange = Worksheet.get_Range(Worksheet.Cells[RowOffset + SumRow + 2, ColumnOffset + idx + 1], Worksheet.Cells[SumRow + RowOffset + dataRowCount + 1, ColumnOffset + idx + 1]);
                            var sumDataRangeAddress = sumDataRange.get_Address(false, false, XlReferenceStyle.xlA1);
                            sumRange.Formula = "=SUM(" + sumDataRangeAddress + ")";
                        }
                    }

                }
                // The name covers header, sum row and data. Spaces become underscores because
                // Excel names cannot contain spaces, so Olevererade Artiklar becomes
                // Olevererade_Artiklar.
                var pageRange = Worksheet.get_Range(Worksheet.Cells[RowOffset + 1, ColumnOffset + 1], Worksheet.Cells[RowOffset + SumRow + dataRowCount + 1, ColumnOffset + dataColumnCount]);
                pageRange.Name = Name.Replace(" ", "_");

                // Copies the first data row's formats down over every data row; these ranges start
                // at column 1, so cells left of ColumnOffset are included. With one row or none
                // there is nothing to fill.
                if (UseTemplate && dataRowCount > 1)
                {
                    var firstRowRange = Worksheet.get_Range(Worksheet.Cells[RowOffset + SumRow + 2, 1], Worksheet.Cells[RowOffset + SumRow + 2, ColumnOffset + dataColumnCount]);
                    var fillRange = Worksheet.get_Range(Worksheet.Cells[RowOffset + SumRow + 2, 1], Worksheet.Cells[RowOffset + SumRow + dataRowCount + 1, ColumnOffset + dataColumnCount]);
                    firstRowRange.AutoFill(fillRange, XlAutoFillType.xlFillFormats);
                }

                if (_AutoFit)
                {
                    for (var idx = 0; idx < dataColumnCount; ++idx)
                    {
                        // Whole sheet columns are fitted, so other cells in those columns also
                        // affect the width.
                        var column = Worksheet.Columns[ColumnOffset + idx + 1, Type.Missing] as Microsoft.Office.Interop.Excel2000.Range;
                        column.AutoFit();
                    }

                }

                if (_DisplayFilter)
                {
                    // A non-negative offset counts from the sheet top or left; a negative one
                    // counts from the end of the data. With offset -2, RowOffset 0, no sum row and
                    // 10 rows the row is 1 + 0 + 0 + 10 + 2 = 13, which is two rows past the last
                    // data row, 11.
                    var FilterRow = 1 + (_FilterRowOffset >= 0 ? _FilterRowOffset : RowOffset + SumRow + dataRowCount - _FilterRowOffset);
                    // Column example: offset -2, ColumnOffset 0 and 9 columns give 1 + 0 + 9 + 2 -
                    // 1 = 11, two columns right of the last data column. A non-negative offset of
                    // 2 gives column 3.
                    var FilterColumn = 1 + (_FilterColumnOffset >= 0 ? _FilterColumnOffset : ColumnOffset + dataColumnCount - _FilterColumnOffset - 1);
                    Filter.Display(Worksheet, FilterRow, FilterColumn);
                }
            }



            {
                // Runs after the data block, even when the page has no rows, and refreshes every
                // pivot table on the worksheet; a result that is not a PivotTables collection
                // throws.
                var pivotTables = Worksheet.PivotTables(Type.Missing) as PivotTables;
                if (pivotTables == null)
                    throw new Exception("Unable to retrieve the Pivot Tables!");

                foreach (PivotTable pivotTable in pivotTables)
                    pivotTable.RefreshTable();
            }
        }


        /// <summary>
        /// Every overload ends here, which keeps Headers and Columns the same length; the given
        /// column is returned as is.
        /// </summary>
        public CColumn AddColumn(CColumn Column)
        {
            Headers.Add(Column.Name);
            Columns.Add(Column);
            return Column;
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount));
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount, Func<object[,], int, int, object> Function)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount, Function));
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount, Formula, FormulaArgument));
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument, Func<object[,], int, int, object> Function)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount, Formula, FormulaArgument, Function));
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount, ESumFormula SumFormula, string SumFormulaArgument)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount, SumFormula, SumFormulaArgument));
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount, ESumFormula SumFormula, string SumFormulaArgument, Func<object[,], int, int, object> Function)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount, SumFormula, SumFormulaArgument, Function));
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument, ESumFormula SumFormula, string SumFormulaArgument)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount, Formula, FormulaArgument, SumFormula, SumFormulaArgument));
        }

        public CColumn AddColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument, ESumFormula SumFormula, string SumFormulaArgument, Func<object[,], int, int, object> Function)
        {
            return AddColumn(new CColumn(Name, Field, DecimalCount, Formula, FormulaArgument, SumFormula, SumFormulaArgument, Function));
        }


        /// <summary>
        /// Booleans become X or empty text whatever the DecimalCount. A negative DecimalCount, such
        /// as the -1 used in the reports, leaves numbers unrounded. Otherwise float, double and
        /// decimal are rounded with Math.Round's default to-even rule, e.g. 2.345m to 2 places
        /// gives 2.34 and 12.3456 gives 12.35; a float comes back as a double. All other types pass
        /// through unchanged.
        /// </summary>
        private object BuildValue(object Value, int DecimalCount)
        {
            if (Value is bool)
                return (bool)Value ? "X" : "";


            if (DecimalCount >= 0)
            {
                if (Value is float)
                    return Math.Round((float)Value, DecimalCount);

                if (Value is double)
                    return Math.Round((double)Value, DecimalCount);

                if (Value is decimal)
                    return Math.Round((decimal)Value, DecimalCount);
            }


            return Value;
        }



        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public int RowOffset
        {
            get { return _RowOffset; }
            set { _RowOffset = value; }
        }
        public int ColumnOffset
        {
            get { return _ColumnOffset; }
            set { _ColumnOffset = value; }
        }
        public bool DisplayFilter
        {
            get { return _DisplayFilter; }
            set { _DisplayFilter = value; }
        }
        public int FilterRowOffset
        {
            get { return _FilterRowOffset; }
            set { _FilterRowOffset = value; }
        }
        public int FilterColumnOffset
        {
            get { return _FilterColumnOffset; }
            set { _FilterColumnOffset = value; }
        }
        public bool AutoFit
        {
            get { return _AutoFit; }
            set { _AutoFit = value; }
        }
        public bool SumRow
        {
            get { return _SumRow; }
            set { _SumRow = value; }
        }

        public Action<BELRATIA.Data.Query.CQuerySelect, CFilter> BuildQuery
        {
            get { return _BuildQuery; }
            set { _BuildQuery = value; }
        }
    }
}
