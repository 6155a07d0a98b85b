/*
 * Reads the first worksheet of an .xlsx file through the Open XML SDK, opened read-only, and hands
 * each row to a callback as a CRow that maps zero-based column index to cell text. Shared-string
 * cells are resolved through the workbook's shared string table, and every other cell yields its
 * raw inner text. A missing sheet, missing sheet data or no rows raises CSilentException, and the
 * document is disposed in finally even when the callback throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveVik.Common
{
	using System.Text.RegularExpressions;

	using DocumentFormat.OpenXml;
	using DocumentFormat.OpenXml.Packaging;
	using DocumentFormat.OpenXml.Spreadsheet;

	using BELRATIA.Exceptions;

	internal sealed class CExcelFile
	{
		# region =============================================================

		/// <summary>
		/// Keeps only uppercase letters of a cell reference, so "AB12" becomes "AB".
		/// </summary>
		private Regex Expression = new Regex("[^A-Z]+");

		private CExcelFile()
		{
		}

		# endregion

		# region == Functions ==

		/// <summary>
		/// Parses a excel files rows and calls the RowFunction for each one of them
		/// </summary>
		public void ParseExcelFile(string FileName, bool IgnoreFirstRow, Action<CRow> RowFunction)
		{
			SpreadsheetDocument Spreadsheet = SpreadsheetDocument.Open(FileName, false);

			try
			{
				// Get the first sheet
				Sheet Sheet = Spreadsheet.WorkbookPart.Workbook.Descendants<Sheet>().FirstOrDefault();
				if(Sheet == null)
					throw new CSilentException("Excel-filen saknar arbetsblad!");

				// Get the worksheet data
				WorksheetPart Part = (Spreadsheet.WorkbookPart.GetPartById(Sheet.Id) as WorksheetPart);
				if(Part == null)
					throw new CSilentException("Excel-filen saknar arbetsbladsdata!");

				// Prepare the rows
				List<Row> ExcelRows = Part.Worksheet.Descendants<Row>().Skip(IgnoreFirstRow ? 1 : 0).ToList();
				if(ExcelRows == null || !ExcelRows.Any())
					throw new CSilentException("Excel-filen saknar rader!");

				// Iterate the rows
				foreach(Row Row in ExcelRows)
				{
					// Keyed by column because empty cells may be missing from the XML; gaps read
					// back as "" through CRow.
					Dictionary<int, string> RowMap = new Dictionary<int, string>();

					// Parse every cell as literal text
					foreach(Cell Cell in Row.Elements<Cell>())
					{
						Func<string> Function = () =>
						{
							if(Cell == null)
								return "";

							if(Cell.DataType == null)
								return Cell.InnerText ?? "";

							switch(Cell.DataType.Value)
							{
							case CellValues.SharedString:
								SharedStringTable StringTable = Spreadsheet.WorkbookPart.SharedStringTablePart != null ? Spreadsheet.WorkbookPart.SharedStringTablePart.SharedStringTable : null;
								if(StringTable == null)
									return Cell.InnerText ?? "";

								// A shared-string cell stores the position of its text in the
								// table.
								OpenXmlElement StringValue = StringTable.ElementAt(int.Parse(Cell.InnerText ?? ""));
								if(StringValue == null)
									return Cell.InnerText ?? "";

								return StringValue.InnerText ?? "";
							default:
								return Cell.InnerText ?? "";
							}
						};

						// A cell whose reference maps to an index already set overwrites the
						// earlier text.
						RowMap[ColumnIndex(Cell.CellReference ?? "")] = Function();
					}

					// Send the row to the row function
					RowFunction(new CRow(RowMap));
				}
			}
			finally
			{
				if(Spreadsheet != null)
					Spreadsheet.Dispose();
			}
		}

		private int ColumnIndex(string ColumnReference)
		{
			ColumnReference = Expression.Replace(ColumnReference, "");
			// The letters count in base 26: "A" gives 0, "Z" 25, "AA" 26 and "AZ" 51. An empty
			// reference maps to 0.
			int Index = ColumnReference.Aggregate(0, (Number, Letter) => Number * 26 + Letter - 64);
			// Subtracting one makes the one-based letter value zero-based, and the clamp keeps it
			// at 0.
			return Math.Max(Index - 1, 0);
		}

		# endregion

		# region == Properties ==

		public static CExcelFile Instance { get { return CSingleton.Instance; } }
		private static class CSingleton
		{
			public static readonly CExcelFile Instance;
			static CSingleton()
			{
				Instance = new CExcelFile();
			}
		}

		# endregion

		# region == Nested ==

		public class CRow
		{
			public CRow(IDictionary<int, string> CellMap)
			{
				this.CellMap = CellMap;
			}

			/// <summary>
			/// A missing column reads as "" instead of throwing.
			/// </summary>
			public string this[int Index]
			{
				get
				{
					string Cell = null;
					return !CellMap.TryGetValue(Index, out Cell) ? "" : Cell;
				}
			}

			public IEnumerable<string> Cells
			{
				get
				{
					// Yields every index up to the highest present, filling gaps with "", so cells
					// at 0 and 3 give four strings.
					int Count = CellMap.Keys.Any() ? CellMap.Keys.Max() + 1 : 0;
					for(int Index = 0; Index < Count; Index++)
					{
						string Cell = null;
						yield return CellMap.TryGetValue(Index, out Cell) ? Cell : "";
					}
				}
			}

			public IDictionary<int, string> CellMap { get; private set; }
		}

		# endregion
	}
}
