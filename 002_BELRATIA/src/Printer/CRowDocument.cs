using System.Drawing.Printing;
using System.Collections.Generic;
using BELRATIA.Printer.Rows;

namespace BELRATIA.Printer
{
	/// <summary>
	/// Row printer document.
	/// </summary>
	/// <remarks>
	/// Since graphics cannot be retrieved outside of the page print events, you should add rows to this document before you can call one of the <see cref="CPrintDocument.Print()"/> or <see cref="CPrintDocument.PrintPreview"/> methods.
	/// <para>Rows passed to this document will be printed in the same order as they have been added (first come, first served), however for performance reasons, printing is not instantaneous.</para>
	/// </remarks>

	public class CRowDocument : CPrintDocument
	{
		/// <summary>
		/// Default constructor.
		/// </summary>

		public CRowDocument()
		{
			RowList = new LinkedList<IRow>();
		}

		/// <summary>
		/// Use this method to add rows in the same order as they will be printed (first come, first served).
		/// </summary>
		/// <param name="Row">Row being added.</param>

		public void AddRow(IRow Row)
		{
			// Rows may be added between runs; each run starts again from the first row.
			RowList.AddLast(Row);
		}

		/// <summary>
		/// Pre print benchmark.
		/// </summary>
		/// <seealso cref="CPrintDocument.OnBeginPrint"/>
		/// <param name="EventArgument">Passed event arguments.</param>
		/// <returns>Nothing.</returns>

		public override void OnBeginPrint(PrintEventArgs EventArgument)
		{
			// Each run (a preview, a print) starts again from the first row.
			NextRow = RowList.First;
		}

		/// <summary>
		/// Post print benchmark.
		/// </summary>
		/// <seealso cref="CPrintDocument.OnEndPrint"/>
		/// <param name="EventArgument">Passed event arguments.</param>
		/// <returns>Nothing.</returns>

		public override void OnEndPrint(PrintEventArgs EventArgument)
		{
			// Nothing to handle.
		}

		/// <summary>
		/// Handle the printing of a single page.
		/// </summary>
		/// <remarks>
		/// If end of page is reached the rest of the rows will continue printing on the next page.
		/// </remarks>
		/// <param name="EventArgument">Passed event arguments.</param>
		/// <returns>Nothing.</returns>

		public override void OnPrintPage(PrintPageEventArgs EventArgument)
		{
			// Every page starts filling at the top margin.
			InternalOffset = PageEventArgument.MarginBounds.Top;
			IRow Row;
			int Offset;
			// An empty list leaves HasMorePages false, so one blank page is produced.
			while(NextRow!=null)
			{
				Row = NextRow.Value;
				// Bottom of this row if placed at the current offset. Example: margins 100 to
				// 1000, rows of 600 and 500. The first row fills 100 to 700. The second would end
				// at 1200 and moves to the next page.
				Offset = InternalOffset + Row.MeasureHeight(this);
				// A row taller than the margins is printed alone on its page instead of waiting for a page it never fits.
				if(Offset>PageEventArgument.MarginBounds.Bottom && InternalOffset>PageEventArgument.MarginBounds.Top)
				{
					// NextRow is not advanced, so the row that did not fit opens the next page.
					EventArgument.HasMorePages = true;
					break;
				}
				// Rows read Offset as their top edge, so InternalOffset may only advance after
				// Print.
				Row.Print(this);
				NextRow = NextRow.Next;
				InternalOffset = Offset;
			}
		}

		private int InternalOffset;
		private LinkedList<IRow> RowList;
		private LinkedListNode<IRow> NextRow;

		/// <summary>
		/// Gets the current row top offset to be printed at.
		/// </summary>

		public int Offset
		{
			get
			{
				return InternalOffset;
			}
		}
	}
}
