/*
 * Holds the article and date range that limit a report, parsed from a text filter, and writes a
 * small summary block of those values onto a worksheet. A filter string is a list of fields
 * separated by '|', each a label and a value split at the first space. The labels article,
 * fromdate and todate are matched after lowercasing, and any other label is ignored. Fields that
 * are missing keep their null starting values.
 */
using System;
using BELRATIA.Common;
using Microsoft.Office.Interop.Excel2000;

namespace GarveVik.Operations.Excel.Reports
{

    internal class CFilter
    {

        /// <summary>
        /// Null means no article limit, and Display shows the "Alla" text for it.
        /// </summary>
        public string ArticleNr = null;
        public DateTime? FromDate = null;
        public DateTime? ToDate = null;

        private static readonly char[] FieldSeparator = new char[] { '|' };
        /// <summary>
        /// The first space splits the label from the value, so a value may itself contain spaces.
        /// </summary>
        private static readonly char[] PartSeparator = new char[] { ' ' };

        public CFilter()
        {

        }

        public CFilter(string Filter)
        {
            // A null Filter throws from Split. Through CExcel.CreateReport that becomes a false
            // result via SetError.
            ParseFilter(Filter);
        }

        //-----------------------------------------------------------------------
        public void Display(Worksheet Worksheet, int Row, int Column)
        {
            
            // Three rows of label and value. The text on the left is written to the sheet
            // unchanged.
            string[,] FilterCells =
            {
                {"Art nr:", BuildFilter(ArticleNr, null)},
                {"Fr.o.m. datum:", BuildFilter(FromDate)},
                {"T.o.m. datum:", BuildFilter(ToDate)}
            };


            // The range covers 3 rows by 2 columns from (Row, Column). For example, Row 1 and
            // Column 1 give A1:B3, matching the size of FilterCells.
            Range FilterRange = Worksheet.get_Range(Worksheet.Cells[Row, Column], Worksheet.Cells[Row + 3 - 1, Column + 2 - 1]);
            FilterRange.Value = FilterCells;
            FilterRange.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, Type.Missing);

            // The step of 2 with a bound of 2 runs once, with i = 0, so only the label column is
            // made bold.
            for (int i = 0; i < 2; i += 2)
            {
                Range LabelRange = Worksheet.get_Range(Worksheet.Cells[Row, Column + i], Worksheet.Cells[Row + 3 - 1, Column + i]);
                LabelRange.Font.Bold = true;
            }

            // Both columns of the block are auto-fitted to their text.
            for (int i = 0; i < 2; i++)
            {
                Range ColumnRange;
                ColumnRange = Worksheet.Columns[Column + i, Type.Missing] as Range;
                ColumnRange.AutoFit();
            }

        }

        //-----------------------------------------------------------------------
        private string BuildFilter(int? Value1, int? Value2)
        {
            // Null gives "Alla", a single value gives "5", and a pair gives "5 - 9".
            return Value1 == null ? "Alla" : (Value2 == null ? Value1.Value.ToString() : Value1.Value.ToString() + " - " + Value2.Value.ToString());
        }

        //-----------------------------------------------------------------------
        private string BuildFilter(string Value1, string Value2)
        {
            return Value1 == null ? "Alla" : (Value2 == null ? Value1 : Value1 + " - " + Value2);
        }

        //-----------------------------------------------------------------------
        private string BuildFilter(DateTime? Value)
        {
            // A missing date shows as an empty cell. Otherwise it is written in year-month-day
            // form.
            return Value == null ? "" : Value.Value.ToString("yyyy-MM-dd");
        }

        //-----------------------------------------------------------------------
        private void ParseFilter(string Filter)
        {
            // Empty fields, such as those from "||", produce an empty label and are skipped by the
            // switch.
            string[] Fields = Filter.Split(FieldSeparator);
            foreach (string Field in Fields)
            {

                // The label must start the field. A leading space, as in " todate x", makes the
                // first part empty, so that field is ignored.
                string[] Parts = Field.Split(PartSeparator, 2);
                string Label = Parts.Length > 0 ? Parts[0].Trim() : "";
                string Value = Parts.Length > 1 ? Parts[1].Trim() : "";

                switch (Label.ToLower())
                {
                    case "article":
                        // "article" with no value clears the limit back to null instead of storing
                        // an empty string.
                        ArticleNr = Value == "" ? null : Value;
                        break;
                    case "fromdate":
                        // The text is passed to StringToDateTime as is, and whatever it returns
                        // becomes FromDate.
                        FromDate = CConverter.Instance.StringToDateTime(Value);
                        break;
                    case "todate":
                        ToDate = CConverter.Instance.StringToDateTime(Value);
                        break;
                }
            }

        }

    }
}
