/*
 * Checks how CRowDocument lays rows onto pages by raising the wrapped PrintDocument's BeginPrint
 * and PrintPage handlers through reflection, drawing on a bitmap's Graphics with no printer or
 * print controller. Each page's margins run from 100 to 300 vertically, so 200 units of row height
 * fit on a page. Probe rows report a fixed height and log the document's Offset when they print.
 * That log shows where each row landed, where a page broke, and that BeginPrint restarts the
 * document at its first row.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using BELRATIA.Printer;
using BELRATIA.Printer.Rows;
using Xunit;

namespace BelratiaTests
{
    public class PrintTests
    {
        /// <summary>
        /// Records where the document placed it.
        /// </summary>
        class CProbeRow : IRow
        {
            public int Height;
            public List<int> Offsets;
            public CProbeRow(int Height, List<int> Offsets) { this.Height = Height; this.Offsets = Offsets; }
            /// <summary>
            /// Offset at print time is the row's top edge; the tests compare these values with the
            /// margin top of 100.
            /// </summary>
            public void Print(CRowDocument RowDocument) { Offsets.Add(RowDocument.Offset); }
            /// <summary>
            /// The document uses this fixed height to decide whether the row still fits above the
            /// margin bottom.
            /// </summary>
            public int MeasureHeight(CRowDocument RowDocument) { return Height; }
        }

        /// <summary>
        /// Raises BeginPrint the way a print controller does before the first page of each run.
        /// </summary>
        static void BeginPrint(CRowDocument Document)
        {
            // OnBeginPrint is protected on PrintDocument, so reflection is needed to raise the
            // event from outside, on the PrintDocument that the row document wraps.
            typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Document.PrintDocument, new object[] { new PrintEventArgs() });
        }

        /// <summary>
        /// Raises PrintPage the way a print controller does, on a bitmap; true if more pages follow.
        /// </summary>
        static bool PrintPage(CRowDocument Document, Graphics Graphics)
        {
            // The margin bounds put the top at 100 and the bottom at 300 on a 600 by 400 page; the
            // page settings argument is null.
            var Arguments = new PrintPageEventArgs(Graphics, new Rectangle(50, 100, 500, 200), new Rectangle(0, 0, 600, 400), null);
            typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Document.PrintDocument, new object[] { Arguments });
            // The document's handler sets HasMorePages, which is read back after the call.
            return Arguments.HasMorePages;
        }

        [Fact]
        public void RowsFlowDownThePageAndOverflowToTheNext()
        {
            var Offsets = new List<int>();
            var Document = new CRowDocument();
            Document.AddRow(new CProbeRow(80, Offsets));
            Document.AddRow(new CRowSpace(40));
            Document.AddRow(new CProbeRow(80, Offsets));
            // The line and text rows follow a page that is exactly full, so they must go onto the
            // second page.
            Document.AddRow(new CRowLine(0.0, 1.0));
            Document.AddRow(new CRowText(new SText("Summa", 0.5, SystemFonts.DefaultFont, true)));

            using (var Bitmap = new Bitmap(600, 400))
            using (var Graphics = System.Drawing.Graphics.FromImage(Bitmap))
            {
                BeginPrint(Document);
                // 100 + 80 + 40 = 220 fits, + 80 = 300 reaches the margin bottom exactly.
                Assert.True(PrintPage(Document, Graphics));
                // Only probe rows log offsets: the first at the margin top of 100, the second at
                // 100 + 80 + 40 = 220.
                Assert.Equal(new[] { 100, 220 }, Offsets);
                // The offset has moved past the last printed row: 220 + 80 = 300.
                Assert.Equal(300, Document.Offset);

                // The line and text rows fill the second page, and it is the last.
                Assert.False(PrintPage(Document, Graphics));
                // Printing them moved the offset down from the margin top.
                Assert.True(Document.Offset > 100);
                // After the last page, the document holds no Graphics.
                Assert.Null(Document.Graphics);
            }
        }

        [Fact]
        public void ARowTallerThanTheMarginsPrintsAloneOnItsPage()
        {
            var Offsets = new List<int>();
            var Document = new CRowDocument();
            Document.AddRow(new CProbeRow(80, Offsets));
            // After the first row, 100 + 80 + 250 = 430 passes the bottom of 300, and 250 alone is
            // taller than the 200 between the margins.
            Document.AddRow(new CProbeRow(250, Offsets));
            Document.AddRow(new CProbeRow(80, Offsets));

            using (var Bitmap = new Bitmap(600, 400))
            using (var Graphics = System.Drawing.Graphics.FromImage(Bitmap))
            {
                BeginPrint(Document);
                // Page one holds only the first row; the tall row starts page two and prints there
                // even though it overflows, and the last row needs a third page.
                Assert.True(PrintPage(Document, Graphics));
                Assert.True(PrintPage(Document, Graphics));
                Assert.False(PrintPage(Document, Graphics));
                // Every row printed at the margin top, one row per page.
                Assert.Equal(new[] { 100, 100, 100 }, Offsets);
            }
        }

        [Fact]
        public void PrintingAfterAPreviewPrintsTheRowsAgain()
        {
            var Offsets = new List<int>();
            var Document = new CRowDocument();
            Document.AddRow(new CProbeRow(80, Offsets));
            Document.AddRow(new CProbeRow(80, Offsets));

            using (var Bitmap = new Bitmap(600, 400))
            using (var Graphics = System.Drawing.Graphics.FromImage(Bitmap))
                for (int Run = 0; Run < 2; Run++)
                {
                    // Each run starts with BeginPrint, as a preview followed by a print would;
                    // both rows fit on one page, at 100 and 180.
                    BeginPrint(Document);
                    Assert.False(PrintPage(Document, Graphics));
                }
            // The second run repeats the first, so BeginPrint rewinds to the first row and to the
            // top margin.
            Assert.Equal(new[] { 100, 180, 100, 180 }, Offsets);
        }
    }
}
