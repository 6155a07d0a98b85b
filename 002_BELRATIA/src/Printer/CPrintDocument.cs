using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace BELRATIA.Printer
{
	/// <summary>
	/// Abstract printable document.
	/// </summary>
	public abstract class CPrintDocument
	{
		/// <summary>
		/// Holds the page event argument only while a page event is running; outside of one it is
		/// null.
		/// </summary>
		private PrintDocument InternalPrintDocument;
		private PrintPageEventArgs InternalPageEventArgument;

		/// <summary>
		/// Default constructor.
		/// </summary>

		public CPrintDocument()
		{
			// Subclasses only see the print run through these three handlers, and a preview raises
			// the same events as a real print.
			InternalPrintDocument = new PrintDocument();
			InternalPrintDocument.BeginPrint +=new PrintEventHandler(BeginPrint);
			InternalPrintDocument.EndPrint +=new PrintEventHandler(EndPrint);
			InternalPrintDocument.PrintPage += new PrintPageEventHandler(PrintPage);
			// Captured once, at construction. Print(int) writes it back, so a printer picked by an
			// earlier Print(string) call does not carry over.
			DefaultPrinterName = InternalPrintDocument.PrinterSettings.PrinterName;
		}

		/// <summary>
		/// Pass 1..n copies to the default printer.
		/// </summary>
		
		public void Print()
		{
			Print(1);
		}

		/// <summary>
		/// Pass 1..n copies to the default printer.
		/// </summary>
		/// <param name="Copies">Number of copies to pass to the printer.</param>

		public void Print(int Copies)
		{
			InternalPrintDocument.DocumentName = InternalName;
			InternalPrintDocument.PrinterSettings.PrinterName = DefaultPrinterName;
			// Copies is a short; the cast keeps only the low 16 bits, so values above 32767 wrap
			// around.
			InternalPrintDocument.PrinterSettings.Copies = (short) Copies;
			InternalPrintDocument.Print();
		}

		/// <summary>
		/// Pass 1..n copies to the specified printer.
		/// </summary>
		/// <param name="PrinterName">Printer name.</param>

		public void Print(string PrinterName)
		{
			Print(PrinterName, 1);
		}

		/// <summary>
		/// Pass 1..n copies to the specified printer.
		/// </summary>
		/// <param name="PrinterName">Printer name.</param>
		/// <param name="Copies">Number of copies to pass to the printer.</param>

		public void Print(string PrinterName, int Copies)
		{
			InternalPrintDocument.DocumentName = InternalName;
			InternalPrintDocument.PrinterSettings.PrinterName = PrinterName;
			InternalPrintDocument.PrinterSettings.Copies = (short) Copies;
			InternalPrintDocument.Print();
		}

		/// <summary>
		/// Use this method to present a print preview form.
		/// </summary>
		/// <remarks>
		/// The dialog will be modal.
		/// <para>You can adjust print options by going through <see cref="PrintDocument"/> class.</para>
		/// </remarks>

		public void PrintPreview()
		{
			using(PrintPreviewDialog PrintPreviewDialog = new PrintPreviewDialog())
			{
				InternalPrintDocument.DocumentName = InternalName;
				// The preview runs the whole BeginPrint, PrintPage, EndPrint sequence itself, so
				// OnBeginPrint must reset any per-run state.
				PrintPreviewDialog.Document = InternalPrintDocument;
				PrintPreviewDialog.ShowDialog();
			}
		}

		/// <summary>
		/// Override this method to handle the beginning of the printing.
		/// </summary>
		/// <param name="EventArgument">Associated event argument.</param>

		public abstract void OnBeginPrint(PrintEventArgs EventArgument);

		/// <summary>
		/// Override this method to handle the end of the printing.
		/// </summary>
		/// <param name="EventArgument">Associated event argument.</param>

		public abstract void OnEndPrint(PrintEventArgs EventArgument);

		/// <summary>
		/// Override this method to handle the printing of each page.
		/// </summary>
		/// <param name="EventArgument">Associated event argument.</param>

		public abstract void OnPrintPage(PrintPageEventArgs EventArgument);

		/// <summary>
		/// Beginning of the printing benchmark.
		/// </summary>
		/// <param name="Sender">Sender.</param>
		/// <param name="EventArgument">Associated event argument.</param>

		private void BeginPrint(object Sender, PrintEventArgs EventArgument)
		{
			OnBeginPrint(EventArgument);
		}

		/// <summary>
		/// End of the printing benchmark.
		/// </summary>
		/// <param name="Sender">Sender.</param>
		/// <param name="EventArgument">Associated event argument.</param>

		private void EndPrint(object Sender, PrintEventArgs EventArgument)
		{
			OnEndPrint(EventArgument);
		}

		/// <summary>
		/// Page printing benchmark.
		/// </summary>
		/// <param name="Sender">Sender.</param>
		/// <param name="EventArgument">Associated event argument.</param>

		private void PrintPage(object Sender, PrintPageEventArgs EventArgument)
		{
			try
			{
				// Reset before each page, so a handler that never sets it ends the job after this
				// page.
				EventArgument.HasMorePages = false;
				InternalPageEventArgument = EventArgument;
				OnPrintPage(EventArgument);
			}
			finally
			{
				// Cleared in finally, so Graphics and PageEventArgument go back to null even when
				// a page handler throws.
				InternalPageEventArgument = null;	
			}
		}

		private string DefaultPrinterName = "";

		/// <summary>
		/// Gets or sets the printable document name.
		/// </summary>

		public string Name
		{
			get
			{
				return InternalName;
			}
			set
			{
				InternalName = value;
			}
		}
		/// <summary>
		/// Also used as the spooler and preview document name whenever Name has not been set.
		/// </summary>
		private string InternalName = "Unnamed Document";
	
		/// <summary>
		/// Gets the object that is being wrapped.
		/// </summary>
		/// <seealso cref="PrintDocument"/>

		public PrintDocument PrintDocument
		{
			get
			{
				return InternalPrintDocument;
			}
		}

		/// <summary>
		/// Gets the current page print event argument.
		/// </summary>
		/// <seealso cref="PrintPageEventArgs"/>

		public PrintPageEventArgs PageEventArgument
		{
			get
			{
				return InternalPageEventArgument;
			}
		}

		/// <summary>
		/// Gets the printable page graphics.
		/// </summary>

		public Graphics Graphics
		{
			get
			{
				// Null outside a page event; measuring or drawing there fails.
				if(InternalPageEventArgument==null)
					return null;
				return InternalPageEventArgument.Graphics;
			}
		}
	}
}
