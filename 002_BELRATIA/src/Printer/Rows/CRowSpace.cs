using BELRATIA.Printer;

namespace BELRATIA.Printer.Rows
{
	/// <summary>
	/// Empty space with fixed height to be used between rows.
	/// </summary>

	public class CRowSpace : IRow
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="NewHeight">Height in pixels.</param>

		public CRowSpace(int NewHeight)
		{
			// Used as given, with no check; the value is added straight to the document offset.
			Height = NewHeight;
		}

		/// <summary>
		/// Print implementation.
		/// </summary>
		/// <seealso cref="IRow.Print"/>
		/// <param name="RowDocument">Row document to print in.</param>
		/// <returns>Nothing.</returns>

		public void Print(CRowDocument RowDocument)
		{
			// Nothing to print.
		}

		/// <summary>
		/// Measure height implementation.
		/// </summary>
		/// <seealso cref="IRow.MeasureHeight"/>
		/// <param name="RowDocument">Row document to measure in.</param>
		/// <returns>Height in pixels.</returns>

		public int MeasureHeight(CRowDocument RowDocument)
		{
			// A space that does not fit moves to the next page, unless it is the first row there.
			return Height;
		}

		private int Height;
	}
}
