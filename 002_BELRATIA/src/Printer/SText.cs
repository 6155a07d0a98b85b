/*
 * Holds one piece of text for a CRowText row: the string, a horizontal location, a font, a brush
 * and a right-alignment flag. The int, double and SLocation overloads differ only in how Location
 * is built. Brush defaults to Brushes.Black and AlignRight to false when they are not passed.
 * CRowText.PrintText turns Location into a pixel x against the page margin bounds and draws Text
 * at the document's current Offset.
 */
using System.Drawing;

namespace BELRATIA.Printer
{
	/// <summary>
	/// The text entry.
	/// </summary>
	/// <seealso cref="BELRATIA.Printer.Rows.CRowText"/>

	public struct SText
	{
		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,int NewAbsoluteLocation,Font NewFont)
		{
			// A struct constructor must assign every field before it returns, so each overload
			// sets all five, even the ones that only take their default.
			Text = NewText;
			// The int overload of SLocation takes an absolute pixel offset.
			Location = new SLocation(NewAbsoluteLocation);
			Font = NewFont;
			Brush = Brushes.Black;
			AlignRight = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,int NewAbsoluteLocation,Font NewFont,bool NewAlignRight)
		{
			Text = NewText;
			Location = new SLocation(NewAbsoluteLocation);
			Font = NewFont;
			Brush = Brushes.Black;
			AlignRight = NewAlignRight;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,int NewAbsoluteLocation,Font NewFont,Brush NewBrush)
		{
			Text = NewText;
			Location = new SLocation(NewAbsoluteLocation);
			Font = NewFont;
			Brush = NewBrush;
			AlignRight = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,int NewAbsoluteLocation,Font NewFont,Brush NewBrush, bool NewAlignRight)
		{
			Text = NewText;
			Location = new SLocation(NewAbsoluteLocation);
			Font = NewFont;
			Brush = NewBrush;
			AlignRight = NewAlignRight;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,double NewRelativeLocation,Font NewFont)
		{
			Text = NewText;
			// The double overload of SLocation takes a relative offset, which CRowLine documents
			// as lying within 0..1.
			Location = new SLocation(NewRelativeLocation);
			Font = NewFont;
			Brush = Brushes.Black;
			AlignRight = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,double NewRelativeLocation,Font NewFont,bool NewAlignRight)
		{
			Text = NewText;
			Location = new SLocation(NewRelativeLocation);
			Font = NewFont;
			Brush = Brushes.Black;
			AlignRight = NewAlignRight;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,double NewRelativeLocation,Font NewFont,Brush NewBrush)
		{
			Text = NewText;
			Location = new SLocation(NewRelativeLocation);
			Font = NewFont;
			Brush = NewBrush;
			AlignRight = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,double NewRelativeLocation,Font NewFont,Brush NewBrush, bool NewAlignRight)
		{
			Text = NewText;
			Location = new SLocation(NewRelativeLocation);
			Font = NewFont;
			Brush = NewBrush;
			AlignRight = NewAlignRight;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,SLocation NewLocation,Font NewFont)
		{
			Text = NewText;
			// A ready SLocation is copied as it is.
			Location = NewLocation;
			Font = NewFont;
			Brush = Brushes.Black;
			AlignRight = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,SLocation NewLocation,Font NewFont,bool NewAlignRight)
		{
			Text = NewText;
			Location = NewLocation;
			Font = NewFont;
			Brush = Brushes.Black;
			AlignRight = NewAlignRight;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,SLocation NewLocation,Font NewFont,Brush NewBrush)
		{
			Text = NewText;
			Location = NewLocation;
			Font = NewFont;
			Brush = NewBrush;
			AlignRight = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>

		public SText(string NewText,SLocation NewLocation,Font NewFont,Brush NewBrush, bool NewAlignRight)
		{
			Text = NewText;
			Location = NewLocation;
			Font = NewFont;
			Brush = NewBrush;
			AlignRight = NewAlignRight;
		}

		/// <summary>
		/// CRowText measures this string with this Font to find the row height, which is the
		/// tallest text in the row.
		/// </summary>
		public string Text;
		/// <summary>
		/// Location marks the left edge of the text, or its right edge when AlignRight is set. For
		/// example, an x of 500 and a measured width of 120 draws the text from x 380.
		/// </summary>
		public SLocation Location;
		public Font Font;
		public Brush Brush;
		/// <summary>
		/// When true, PrintText subtracts the measured string width from the location before
		/// drawing.
		/// </summary>
		public bool AlignRight;
	}
}
