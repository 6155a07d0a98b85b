/*
 * Shows a modal text editor form to COM callers. The string overload returns the edited text, or
 * "" with Cancelled set to true. The bool overload stores that text in OutContents and turns
 * exceptions into SetError plus false.
 */
using System;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using Alvimex;

using System.Windows.Forms;
using GarveVik.Forms;

namespace GarveVik.Operations.Editor
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	class CEditor : COperation, IEditor
	{
		internal CEditor(COperator Operator) : base(Operator)
		{
		}

		#region IEditor Members

		public string ShowDialog(string Title, string Contents, ref bool Cancelled)
		{
			// Null title or contents reach the form as empty strings.
			using (var dialog = new GarveVik.Forms.CEditor(Title ?? "", Contents ?? ""))
			{
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					Cancelled = true;
					return "";
				}

				// When the user clicks OK, Cancelled keeps the value the caller passed in.
				return dialog.Contents ?? "";
			}
		}

		#endregion

		#region IEditor Members

		public bool ShowDialog(string Title, string InContents, ref string OutContents, ref bool Cancelled)
		{
			try
			{
				OutContents = ShowDialog(Title, InContents, ref Cancelled);
				return true;
			}
			catch (Exception exception)
			{
				SetError(exception);
				return false;
			}
		}

		#endregion
	}
}
