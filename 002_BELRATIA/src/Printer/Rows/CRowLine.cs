using System.Drawing;

namespace BELRATIA.Printer.Rows
{
	/// <summary>
	/// Line.
	/// </summary>

	public class CRowLine : IRow
	{
		/// <summary>
		/// Default empty constructor.
		/// </summary>
		
		public CRowLine()
		{
			// Spans the full margin width: relative 0 to 1.
			Left = new SLocation(0.0);
			Right = new SLocation(1.0);
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <remarks>
		/// Black pen will be used.
		/// </remarks>
		/// <param name="NewAbsoluteLeft">Absolute left offset in pixels.</param>
		/// <param name="NewAbsoluteRight">Absolute right offset in pixels.</param>

		public CRowLine(int NewAbsoluteLeft, int NewAbsoluteRight)
		{
			// Overloads are chosen by argument type: integer literals select this absolute pixel
			// constructor, 0.5 or 1.0 select the relative one.
			Left = new SLocation(NewAbsoluteLeft);
			Right = new SLocation(NewAbsoluteRight);
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewAbsoluteLeft">Absolute left offset in pixels.</param>
		/// <param name="NewAbsoluteRight">Absolute right offset in pixels.</param>
		/// <param name="NewPen">Pen to be used when drawing this line.</param>

		public CRowLine(int NewAbsoluteLeft, int NewAbsoluteRight, Pen NewPen)
		{
			Left = new SLocation(NewAbsoluteLeft);
			Right = new SLocation(NewAbsoluteRight);
			Pen = NewPen;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <remarks>
		/// Black pen will be used.
		/// </remarks>
		/// <param name="NewRelativeLeft">Relative left offset, must be within 0..1 range.</param>
		/// <param name="NewRelativeRight">Relative right offset, must be within 0..1 range.</param>

		public CRowLine(double NewRelativeLeft, double NewRelativeRight)
		{
			Left = new SLocation(NewRelativeLeft);
			Right = new SLocation(NewRelativeRight);
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewRelativeLeft">Relative left offset, must be within 0..1 range.</param>
		/// <param name="NewRelativeRight">Relative right offset, must be within 0..1 range.</param>
		/// <param name="NewPen">Pen to be used when drawing this line.</param>

		public CRowLine(double NewRelativeLeft, double NewRelativeRight, Pen NewPen)
		{
			Left = new SLocation(NewRelativeLeft);
			Right = new SLocation(NewRelativeRight);
			Pen = NewPen;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <remarks>
		/// Black pen will be used.
		/// </remarks>
		/// <param name="NewLeft">Left location.</param>
		/// <param name="NewRight">Right location.</param>

		public CRowLine(SLocation NewLeft, SLocation NewRight)
		{
			Left = NewLeft;
			Right = NewRight;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewLeft">Left location.</param>
		/// <param name="NewRight">Right location.</param>
		/// <param name="NewPen">Pen to be used when drawing this line.</param>

		public CRowLine(SLocation NewLeft, SLocation NewRight, Pen NewPen)
		{
			Left = NewLeft;
			Right = NewRight;
			Pen = NewPen;
		}

		/// <summary>
		/// Print implementation.
		/// </summary>
		/// <seealso cref="IRow.Print"/>
		/// <param name="RowDocument">Row document to print in.</param>
		/// <returns>Nothing.</returns>

		public void Print(CRowDocument RowDocument)
		{
			int Offset = RowDocument.Offset;
			Rectangle Rectangle = RowDocument.PageEventArgument.MarginBounds;
			// Ends are resolved against the current page's MarginBounds at print time, so relative
			// ends follow the margins.
			int LeftX = Left.GetAbsoluteLocation(Rectangle);
			int RightX = Right.GetAbsoluteLocation(Rectangle);
			// Both ends share the row offset, so the line is always horizontal.
			RowDocument.Graphics.DrawLine(Pen, LeftX, Offset, RightX, Offset);
		}

		/// <summary>
		/// Measure height implementation.
		/// </summary>
		/// <seealso cref="IRow.MeasureHeight"/>
		/// <param name="RowDocument">Row document to measure in.</param>
		/// <returns>Height in pixels.</returns>

		public int MeasureHeight(CRowDocument RowDocument)
		{
			// Takes no vertical space, so the next row is printed at the same offset and the line
			// never forces a page break by itself.
			return 0;
		}

		private SLocation Left;
		private SLocation Right;
		/// <summary>
		/// Shared system pen used by constructors without a pen. The row never disposes any pen it
		/// is given.
		/// </summary>
		private Pen Pen = Pens.Black;
	}
}
