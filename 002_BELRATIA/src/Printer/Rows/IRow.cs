namespace BELRATIA.Printer.Rows
{
	/// <summary>
	/// One row of a <see cref="CRowDocument"/>; printed at the document's current offset.
	/// </summary>

	public interface IRow
	{
		/// <summary>
		/// Draws the row at <see cref="CRowDocument.Offset"/>.
		/// </summary>

		void Print(CRowDocument RowDocument);

		/// <summary>
		/// Height in pixels the row takes on the page.
		/// </summary>

		int MeasureHeight(CRowDocument RowDocument);
	}
}
