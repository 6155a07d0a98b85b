/*
 * Adds text drawing and margin-based positioning to the base print document for page printers such
 * as CInventory. Every helper reads PageEventArgument, so they can be used only while a page is
 * being printed.
 */
using System.Drawing;
using System.Drawing.Printing;
using Alvimex.ExtensionMethods;
using Alvimex;
using Alvimex.Common;
using Alvimex.Data;

namespace GarveVik.Operations.Olf.Printer {
    internal abstract class CPrintDocument : BELRATIA.Printer.CPrintDocument {
        /// <summary>
        /// StandardPrintController prints without showing the progress dialog.
        /// </summary>
        public CPrintDocument() {
            PrintDocument.PrintController = new StandardPrintController();
        }

        public SizeF DrawText(string Text, Font Font, Brush Brush, float X, float Y) {
            return DrawText(Text, Font, Brush, new PointF(X, Y), false);
        }

        public SizeF DrawText(string Text, Font Font, Brush Brush, float X, float Y, bool AlignRight) {
            return DrawText(Text, Font, Brush, new PointF(X, Y), AlignRight);
        }

        public SizeF DrawText(string Text, Font Font, Brush Brush, PointF Point) {
            return DrawText(Text, Font, Brush, Point, false);
        }

        /// <summary>
        /// Measures first so that, with AlignRight, the text can be shifted left by its width and
        /// end at X. The size is returned so callers can advance to the next line.
        /// </summary>
        public SizeF DrawText(string Text, Font Font, Brush Brush, PointF Point, bool AlignRight) {
            SizeF Size = PageEventArgument.Graphics.MeasureString(Text, Font, Point, StringFormat.GenericDefault);

            if (AlignRight) {
                PageEventArgument.Graphics.DrawString(Text, Font, Brush, Point.X - Size.Width, Point.Y, StringFormat.GenericDefault);
            } else {
                PageEventArgument.Graphics.DrawString(Text, Font, Brush, Point, StringFormat.GenericDefault);
            }

            return Size;
        }

        /// <summary>
        /// Draws the text wrapped inside the rectangle and returns the size measured at the
        /// rectangle's size, which is the wrapped height.
        /// </summary>
        public SizeF DrawText(string Text, Font Font, Brush Brush, RectangleF Rectangle) {
            PageEventArgument.Graphics.DrawString(Text, Font, Brush, Rectangle, StringFormat.GenericDefault);

            return PageEventArgument.Graphics.MeasureString(Text, Font, Rectangle.Size, StringFormat.GenericDefault);
        }

        /// <summary>
        /// Maps a fraction of the margin width to a page position, where 0 is the left margin and 1
        /// the right margin. For example, with a margin left of 100 and a width of 650, GetX(0.2F)
        /// gives 230.
        /// </summary>
        public float GetX(float Percentage) {
            var Bounds = PageEventArgument.MarginBounds;

            return Bounds.X + PageEventArgument.MarginBounds.Width * Percentage;
        }

        public float GetY(float Percentage) {
            var Bounds = PageEventArgument.MarginBounds;

            return Bounds.Y + PageEventArgument.MarginBounds.Height * Percentage;
        }

        public PointF GetPoint(float PercentageX, float PercentageY) {
            return new PointF(GetX(PercentageX), GetY(PercentageY));
        }
    }
}
