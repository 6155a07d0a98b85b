using BELRATIA.Printer;
using System;
using System.Drawing;

namespace BELRATIA.Printer.Rows
{
	/// <summary>
	/// Text line using specified location and font.
	/// </summary>

	public class CRowText : IRow
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewText">Text to be printed (1st text).</param>

		public CRowText(SText NewText)
		{
			// NrOfTexts says how many of the five slots are in use; unused slots stay default and
			// are never read.
			NrOfTexts = 1;
			Text1 = NewText;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewText1">Text to be printed (1st text).</param>
		/// <param name="NewText2">Text to be printed (2nd text).</param>

		public CRowText(SText NewText1,SText NewText2)
		{
			NrOfTexts = 2;
			Text1 = NewText1;
			Text2 = NewText2;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewText1">Text to be printed (1st text).</param>
		/// <param name="NewText2">Text to be printed (2nd text).</param>
		/// <param name="NewText3">Text to be printed (3rd text).</param>

		public CRowText(SText NewText1,SText NewText2,SText NewText3)
		{
			NrOfTexts = 3;
			Text1 = NewText1;
			Text2 = NewText2;
			Text3 = NewText3;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewText1">Text to be printed (1st text).</param>
		/// <param name="NewText2">Text to be printed (2nd text).</param>
		/// <param name="NewText3">Text to be printed (3rd text).</param>
		/// <param name="NewText4">Text to be printed (4th text).</param>

		public CRowText(SText NewText1,SText NewText2,SText NewText3,SText NewText4)
		{
			NrOfTexts = 4;
			Text1 = NewText1;
			Text2 = NewText2;
			Text3 = NewText3;
			Text4 = NewText4;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="NewText1">Text to be printed (1st text).</param>
		/// <param name="NewText2">Text to be printed (2nd text).</param>
		/// <param name="NewText3">Text to be printed (3rd text).</param>
		/// <param name="NewText4">Text to be printed (4th text).</param>
		/// <param name="NewText5">Text to be printed (5th text).</param>

		public CRowText(SText NewText1,SText NewText2,SText NewText3,SText NewText4,SText NewText5)
		{
			NrOfTexts = 5;
			Text1 = NewText1;
			Text2 = NewText2;
			Text3 = NewText3;
			Text4 = NewText4;
			Text5 = NewText5;
		}

		/// <summary>
		/// Print implementation.
		/// </summary>
		/// <seealso cref="IRow.Print"/>
		/// <param name="RowDocument">Row document to print in.</param>
		/// <returns>Nothing.</returns>

		public void Print(CRowDocument RowDocument)
		{
			// Slots print in order; all texts share the row's top edge.
			if(NrOfTexts>=1)
				PrintText(RowDocument,ref Text1);
			if(NrOfTexts>=2)
				PrintText(RowDocument,ref Text2);
			if(NrOfTexts>=3)
				PrintText(RowDocument,ref Text3);
			if(NrOfTexts>=4)
				PrintText(RowDocument,ref Text4);
			if(NrOfTexts>=5)
				PrintText(RowDocument,ref Text5);
		}

		/// <summary>
		/// Measure height implementation.
		/// </summary>
		/// <seealso cref="IRow.MeasureHeight"/>
		/// <param name="RowDocument">Row document to measure in.</param>
		/// <returns>Height in pixels.</returns>

		public int MeasureHeight(CRowDocument RowDocument)
		{
			// MeasureString needs Graphics, which exists only inside a page event, so this only
			// works when called from OnPrintPage.
			int Height = 0;
			if(NrOfTexts>=1)
				MeasureTextHeight(RowDocument,ref Text1,ref Height);
			if(NrOfTexts>=2)
				MeasureTextHeight(RowDocument,ref Text2,ref Height);
			if(NrOfTexts>=3)
				MeasureTextHeight(RowDocument,ref Text3,ref Height);
			if(NrOfTexts>=4)
				MeasureTextHeight(RowDocument,ref Text4,ref Height);
			if(NrOfTexts>=5)
				MeasureTextHeight(RowDocument,ref Text5,ref Height);
			return Height;
		}

		/// <summary>
		/// Passed by ref only to avoid copying the struct; the text is not modified.
		/// </summary>
		private void PrintText(CRowDocument RowDocument,ref SText Text)
		{
			float Left = (float) Text.Location.GetAbsoluteLocation(RowDocument.PageEventArgument.MarginBounds);
			float Top = (float) RowDocument.Offset;

			// With AlignRight, Location is the right edge. Example: location 500, measured width
			// 120, so drawing starts at 380.
			if(Text.AlignRight)
				Left -= RowDocument.Graphics.MeasureString(Text.Text,Text.Font).Width;

			RowDocument.Graphics.DrawString(Text.Text,Text.Font,Text.Brush,Left,Top);
		}

		private void MeasureTextHeight(CRowDocument RowDocument,ref SText Text,ref int Height)
		{
			// Row height is the tallest text. The int cast truncates, so a height of 18.7 becomes
			// 18.
			Height = Math.Max(Height,(int) RowDocument.Graphics.MeasureString(Text.Text,Text.Font).Height);
		}

		private int NrOfTexts;
		private SText Text1;
		private SText Text2;
		private SText Text3;
		private SText Text4;
		private SText Text5;
	}
}
