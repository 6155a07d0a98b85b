/*
 * Prints the rows added to Rows as an inventory list across as many pages as needed. Each row is
 * one line with the article number, the name and a right-aligned amount.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using BELRATIA;
using Alvimex;
using Alvimex.Common;
using Alvimex.Data;

namespace GarveVik.Operations.Olf.Printer {
    internal class CInventory : CPrintDocument {
        public CInventory() {
            Name = "Inventering";
        }

        /// <summary>
        /// Index of the next row to print. It carries over between OnPrintPage calls, so each page
        /// continues where the previous one stopped.
        /// </summary>
        private int RowIndex;

        private Pen Pen = Pens.Black;
        private Brush Brush = Brushes.Black;
        private Font TextFont = new Font("Arial", 12f, FontStyle.Regular);

        private List<CInventoryRow> _Rows = new List<CInventoryRow>();

        public override void OnBeginPrint(PrintEventArgs EventArgument) {
        }

        public override void OnEndPrint(PrintEventArgs EventArgument) {
        }

        public override void OnPrintPage(PrintPageEventArgs EventArgument) {
            int RowNumber = 0;
            float LocalY = GetY(0);
            float LocalBottom = GetY(1);

            while (RowIndex < _Rows.Count && LocalY < LocalBottom) {
                float MaxHeight = 0;
                var Row = _Rows[RowIndex];

                DrawText(Row.ArticleNr, GetX(0), LocalY, false, ref MaxHeight);
                DrawText(Row.ArticleName, GetX(0.2F), LocalY, false, ref MaxHeight);
                DrawText(Row.Amount.ToString(BELRATIA.CConstants.NumberFormat), GetX(1), LocalY, true, ref MaxHeight);

                // Advances by the tallest of the three texts. After every fifth row on a page
                // (RowNumber 4, 9, …) the step is doubled, leaving a gap between groups of five.
                LocalY += MaxHeight * ((RowNumber % 5) == 4 ? 2 : 1);
                RowNumber++;
                RowIndex++;
            }
            
            // Requests another page while rows remain.
            EventArgument.HasMorePages = RowIndex < _Rows.Count;
        }

        private void DrawText(string Text, float X, float Y, bool AlignRight, ref float MaxHeight) {
            float Height = DrawText(Text, TextFont, Brush, X, Y, AlignRight).Height;

            if (Height > MaxHeight) MaxHeight = Height;
        }

        public List<CInventoryRow> Rows {
            get { return _Rows; }
        }
    }
}
