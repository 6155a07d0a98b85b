// Stands in for Excel 2000's cells and its file saving and loading, for ApplicationClass
// (ApplicationClass.cs): a workbook is written and read as SpreadsheetML 2003 XML (the "XML
// Spreadsheet" format that Excel and LibreOffice open), one Worksheet element per sheet in order,
// with its column widths, cells (values, R1C1 formulas, bold, borders, number formats), the
// workbook's named ranges, the active sheet and the pivot table elements read from a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel2000
{
    internal class CCell
    {
        internal object Value;
        internal string Formula;
        internal CStyle Style = new CStyle();

        // Null, DBNull and "" empty the cell; a date gets a date format, as Excel gives it.
        internal void SetValue(object Value)
        {
            this.Value = Value is DBNull || "".Equals(Value) ? null : Value;
            Formula = null;
            if (Value is DateTime && Style.NumberFormat == null)
                Style.NumberFormat = ((DateTime)Value).TimeOfDay == TimeSpan.Zero ? "Short Date" : "General Date";
        }

        // Points the shown value needs (about 5.25 per character of the standard font, plus margin).
        internal double Width()
        {
            // Excel's AutoFit measures the shown text with the font's metrics. This stub counts
            // characters, so its widths only come near Excel's: an 8-character plain text gives 8
            // × 5.25 + 6 = 48 points.
            string Text = Value is DateTime ? ((DateTime)Value).ToString(Style.NumberFormat == "Short Date" ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm")
                : Convert.ToString(Value, CultureInfo.CurrentCulture) ?? "";
            return Text.Length == 0 ? 0 : Math.Round(Text.Length * (Style.Bold ? 5.8 : 5.25) + 6, 2);
        }
    }

    internal class CStyle
    {
        private static readonly string[] _Positions = { "Top", "Bottom", "Left", "Right" };

        internal bool Bold;
        internal string NumberFormat;
        // By _Positions: "LineStyle;Weight", or null for no border.
        internal string[] Borders = new string[4];

        internal CStyle Clone()
        {
            CStyle Style = (CStyle)MemberwiseClone();
            Style.Borders = (string[])Borders.Clone();
            return Style;
        }

        // Null for the default style.
        internal string Key
        {
            get { return !Bold && NumberFormat == null && Borders.All(b => b == null) ? null : Bold + "|" + NumberFormat + "|" + string.Join("|", Borders); }
        }

        internal XElement ToXml(string Id)
        {
            XNamespace ss = CSpreadsheetML.SS;
            return new XElement(ss + "Style", new XAttribute(ss + "ID", Id),
                Borders.Any(b => b != null) ? new XElement(ss + "Borders", Enumerable.Range(0, 4).Where(i => Borders[i] != null).Select(i =>
                    new XElement(ss + "Border", new XAttribute(ss + "Position", _Positions[i]), new XAttribute(ss + "LineStyle", Borders[i].Split(';')[0]), new XAttribute(ss + "Weight", Borders[i].Split(';')[1])))) : null,
                Bold ? new XElement(ss + "Font", new XAttribute(ss + "Bold", "1")) : null,
                NumberFormat != null ? new XElement(ss + "NumberFormat", new XAttribute(ss + "Format", NumberFormat)) : null);
        }

        /// <summary>
        /// Only bold, the number format and the borders are read. Alignment, fills, font name and
        /// size, and the ss:Parent inheritance of a style are dropped here, and so are missing from
        /// a saved copy. Excel keeps them when it opens the file and saves it again.
        /// </summary>
        internal static CStyle FromXml(XElement Xml)
        {
            XNamespace ss = CSpreadsheetML.SS;
            CStyle Style = new CStyle();
            Style.Bold = (string)Xml.Elements(ss + "Font").Attributes(ss + "Bold").FirstOrDefault() == "1";
            Style.NumberFormat = (string)Xml.Elements(ss + "NumberFormat").Attributes(ss + "Format").FirstOrDefault();
            foreach (XElement Border in Xml.Elements(ss + "Borders").Elements(ss + "Border"))
            {
                int i = Array.IndexOf(_Positions, (string)Border.Attribute(ss + "Position"));
                if (i >= 0)
                    Style.Borders[i] = ((string)Border.Attribute(ss + "LineStyle") ?? "Continuous") + ";" + ((string)Border.Attribute(ss + "Weight") ?? "1");
            }
            return Style;
        }
    }

    internal static class CSpreadsheetML
    {
        internal static readonly XNamespace SS = "urn:schemas-microsoft-com:office:spreadsheet";
        internal static readonly XNamespace X = "urn:schemas-microsoft-com:office:excel";
        private static readonly XNamespace O = "urn:schemas-microsoft-com:office:office";
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        // An A1 cell reference (columns A to IV), not part of a longer word or a function name.
        private static readonly Regex A1Reference = new Regex(@"(?<![\w.$])(\$?)([A-Za-z]{1,2})(\$?)(\d{1,5})(?![\w(])");
        private static readonly Regex RefersTo = new Regex(@"^=(?:'((?:[^']|'')+)'|([^'!]+))!R(\d+)C(\d+)(?::R(\d+)C(\d+))?$");

        internal static bool IsMissing(object Value)
        {
            return Value == null || Value is System.Reflection.Missing;
        }

        #region References

        internal static string ColumnName(int Column)
        {
            string Name = "";
            for (; Column > 0; Column = (Column - 1) / 26)
                Name = (char)('A' + (Column - 1) % 26) + Name;
            return Name;
        }

        internal static string A1(int Row, int Column, bool RowAbsolute, bool ColumnAbsolute)
        {
            return (ColumnAbsolute ? "$" : "") + ColumnName(Column) + (RowAbsolute ? "$" : "") + Row;
        }

        private static string R1C1Part(string Letter, int Value, bool Absolute, int Base)
        {
            return Letter + (Absolute ? Value.ToString() : Value == Base ? "" : "[" + (Value - Base) + "]");
        }

        // Rewrites the A1 references of a formula in R1C1 form, relative to the cell at Row, Column;
        // text inside double quotes is left alone.
        internal static string ToR1C1(string Formula, int Row, int Column)
        {
            // Only references that carry a row number are rewritten, so whole-column or whole-row
            // references such as A:A or 1:1 stay in A1 form. Excel turns them into C1 or R1.
            string[] Parts = Formula.Split('"');
            for (int i = 0; i < Parts.Length; i += 2)
                Parts[i] = A1Reference.Replace(Parts[i], m =>
                {
                    int RefColumn = 0, RefRow = int.Parse(m.Groups[4].Value);
                    foreach (char Letter in m.Groups[2].Value.ToUpperInvariant())
                        RefColumn = RefColumn * 26 + Letter - 'A' + 1;
                    if (RefColumn > CWorksheet.MaxColumns || RefRow < 1 || RefRow > CWorksheet.MaxRows)
                        return m.Value;
                    return R1C1Part("R", RefRow, m.Groups[3].Value == "$", Row) + R1C1Part("C", RefColumn, m.Groups[1].Value == "$", Column);
                });
            return string.Join("\"", Parts);
        }

        private static string RangeRefersTo(CRange Range)
        {
            if (!Range.Sheet.Book.Sheets.Contains(Range.Sheet))
                return "=#REF!";
            string Text = "='" + Range.Sheet.Name.Replace("'", "''") + "'!R" + Range.Row1 + "C" + Range.Column1;
            return Range.Row1 == Range.Row2 && Range.Column1 == Range.Column2 ? Text : Text + ":R" + Range.Row2 + "C" + Range.Column2;
        }

        #endregion References

        #region Save

        internal static void Save(CWorkbook Book, string FileName)
        {
            XNamespace ss = SS;
            var StyleIds = new Dictionary<string, string>();
            var Styles = new XElement(ss + "Styles", new XElement(ss + "Style", new XAttribute(ss + "ID", "Default"), new XAttribute(ss + "Name", "Normal")));
            Func<CStyle, XAttribute> StyleId = Style =>
            {
                string Key = Style.Key, Id;
                if (Key == null)
                    return null;
                if (!StyleIds.TryGetValue(Key, out Id))
                {
                    StyleIds[Key] = Id = "s" + (21 + StyleIds.Count);
                    Styles.Add(Style.ToXml(Id));
                }
                return new XAttribute(ss + "StyleID", Id);
            };

            var Root = new XElement(ss + "Workbook",
                new XAttribute(XNamespace.Xmlns + "o", O.NamespaceName), new XAttribute(XNamespace.Xmlns + "x", X.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "ss", SS.NamespaceName), new XAttribute("xmlns", SS.NamespaceName),
                new XElement(X + "ExcelWorkbook", new XElement(X + "ActiveSheet", Math.Max(Book.Sheets.IndexOf(Book.Active), 0))),
                Styles);

            if (Book.Names.Count > 0)
                Root.Add(new XElement(ss + "Names", Book.Names.Select(Name => new XElement(ss + "NamedRange",
                    new XAttribute(ss + "Name", Name.Key), new XAttribute(ss + "RefersTo", Name.Value as string ?? RangeRefersTo((CRange)Name.Value))))));

            foreach (CWorksheet Sheet in Book.Sheets)
            {
                var Table = new XElement(ss + "Table", Sheet.Widths.Select(Width => new XElement(ss + "Column",
                    new XAttribute(ss + "Index", Width.Key), new XAttribute(ss + "AutoFitWidth", "0"), new XAttribute(ss + "Width", Width.Value.ToString(Invariant)))));
                foreach (var Row in Sheet.Rows.Where(r => r.Value.Count > 0))
                    Table.Add(new XElement(ss + "Row", new XAttribute(ss + "Index", Row.Key), Row.Value.Select(Cell => new XElement(ss + "Cell",
                        new XAttribute(ss + "Index", Cell.Key),
                        StyleId(Cell.Value.Style),
                        Cell.Value.Formula == null ? null : new XAttribute(ss + "Formula", Cell.Value.Formula),
                        Cell.Value.Value == null ? null : Data(Cell.Value.Value)))));
                Root.Add(new XElement(ss + "Worksheet", new XAttribute(ss + "Name", Sheet.Name), Table,
                    new XElement(X + "WorksheetOptions", Sheet == Book.Active ? new XElement(X + "Selected") : null),
                    Sheet.PivotXml));
            }

            new XDocument(new XDeclaration("1.0", "utf-8", null), new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), Root).Save(FileName);
        }

        private static XElement Data(object Value)
        {
            string Type, Text;
            TypeCode Code = System.Type.GetTypeCode(Value.GetType());
            if (Value is DateTime)
            {
                Type = "DateTime";
                Text = ((DateTime)Value).ToString("yyyy-MM-dd'T'HH:mm:ss.fff", Invariant);
            }
            else if (Value is bool)
            {
                Type = "Boolean";
                Text = (bool)Value ? "1" : "0";
            }
            else
            {
                Type = Code >= TypeCode.SByte && Code <= TypeCode.Decimal ? "Number" : "String";
                Text = Value is double ? ((double)Value).ToString("R", Invariant) : Convert.ToString(Value, Invariant);
            }
            return new XElement(SS + "Data", new XAttribute(SS + "Type", Type), Text);
        }

        #endregion Save

        #region Load

        internal static void Load(CWorkbook Book, string FileName)
        {
            XNamespace ss = SS;
            XElement Root = XDocument.Load(FileName).Root;
            var Styles = Root.Elements(ss + "Styles").Elements(ss + "Style").ToDictionary(s => (string)s.Attribute(ss + "ID") ?? "", CStyle.FromXml);

            foreach (XElement SheetXml in Root.Elements(ss + "Worksheet"))
            {
                CWorksheet Sheet = Book.AddSheet(Book.Sheets.Count);
                Sheet.Name = (string)SheetXml.Attribute(ss + "Name") ?? Sheet.Name;
                XElement Table = SheetXml.Element(ss + "Table");
                int Column = 0, RowIndex = 0;
                foreach (XElement Xml in Table != null ? Table.Elements(ss + "Column") : Enumerable.Empty<XElement>())
                {
                    // Only the width of a column is kept. Hidden columns and row heights are not
                    // read, unlike Excel, which opens them as they are.
                    Column = (int?)Xml.Attribute(ss + "Index") ?? Column + 1;
                    for (int Span = (int?)Xml.Attribute(ss + "Span") ?? 0; Span >= 0; Span--, Column++)
                        if (Xml.Attribute(ss + "Width") != null)
                            Sheet.Widths[Column] = double.Parse((string)Xml.Attribute(ss + "Width"), Invariant);
                    Column--;
                }
                foreach (XElement RowXml in Table != null ? Table.Elements(ss + "Row") : Enumerable.Empty<XElement>())
                {
                    RowIndex = (int?)RowXml.Attribute(ss + "Index") ?? RowIndex + 1;
                    Column = 0;
                    foreach (XElement CellXml in RowXml.Elements(ss + "Cell"))
                    {
                        Column = (int?)CellXml.Attribute(ss + "Index") ?? Column + 1;
                        CCell Cell = Sheet.Cell(RowIndex, Column, true);
                        CStyle Style;
                        if (Styles.TryGetValue((string)CellXml.Attribute(ss + "StyleID") ?? "", out Style))
                            Cell.Style = Style.Clone();
                        XElement DataXml = CellXml.Element(ss + "Data");
                        if (DataXml != null)
                            Cell.Value = ReadData((string)DataXml.Attribute(ss + "Type"), DataXml.Value);
                        Cell.Formula = (string)CellXml.Attribute(ss + "Formula");
                        // MergeAcross only moves the column index on past the merged cells. The
                        // merge itself is not kept and is not written back, whereas Excel opens
                        // such cells as one merged area.
                        Column += (int?)CellXml.Attribute(ss + "MergeAcross") ?? 0;
                    }
                }
                Sheet.PivotXml.AddRange(SheetXml.Elements(X + "PivotTable").Select(p => new XElement(p)));
            }

            foreach (XElement Name in Root.Elements(ss + "Names").Elements(ss + "NamedRange"))
            {
                string Text = (string)Name.Attribute(ss + "RefersTo") ?? "";
                // Only a name that refers to one rectangle on one sheet of this workbook becomes a
                // range. A name with several areas, a formula or an unknown sheet stays as its
                // RefersTo text, whereas Excel resolves such names.
                Match m = RefersTo.Match(Text);
                CWorksheet Sheet = m.Success ? Book.Sheets.Find(s => s.Name == (m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : m.Groups[2].Value)) : null;
                int Row = Sheet != null ? int.Parse(m.Groups[3].Value) : 0, Col = Sheet != null ? int.Parse(m.Groups[4].Value) : 0;
                Book.Names[(string)Name.Attribute(ss + "Name") ?? ""] = Sheet == null ? (object)Text
                    : new CRange(Sheet, Row, Col, m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : Row, m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : Col, false);
            }

            int Active = (int?)Root.Elements(X + "ExcelWorkbook").Elements(X + "ActiveSheet").FirstOrDefault() ?? 0;
            Book.Active = Active >= 0 && Active < Book.Sheets.Count ? Book.Sheets[Active] : Book.Sheets.FirstOrDefault();
        }

        private static object ReadData(string Type, string Text)
        {
            switch (Type)
            {
                case "Number":
                    return double.Parse(Text, Invariant);
                case "DateTime":
                    return DateTime.Parse(Text, Invariant);
                case "Boolean":
                    return Text.Trim() == "1";
                default:
                    return Text;
            }
        }

        #endregion Load
    }
}
