/*
 * Shows the sort arrow in a WinForms ListView header through Win32 messages. The header control's
 * handle is fetched with LVM_GETHEADER, then each column's format is read with HDM_GETITEM, its
 * HDF_SORTUP and HDF_SORTDOWN bits are changed, and it is written back with HDM_SETITEM. Only the
 * chosen column keeps an arrow, and every other column has both bits cleared.
 */
using System;

namespace GarveVik.Common
{
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	internal sealed class CListViewHelper
	{
		# region =============================================================

		private CListViewHelper()
		{
		}

		# endregion

		# region == Dependencies ==

		private const int HDI_FORMAT = 0x0004;
		private const int HDF_SORTUP = 0x0400;
		private const int HDF_SORTDOWN = 0x0200;
		private const int HDM_GETITEM = 0x1200 + 11;
		private const int HDM_SETITEM = 0x1200 + 12;
		private const int LVM_GETHEADER = 0x1000 + 31;

		/// <summary>
		/// Mirrors the Win32 HDITEM layout, so field order and types must stay as they are for
		/// marshalling by ref.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		struct SColumn
		{
			public int Mask;
			public int Width;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string Text;
			public IntPtr Bitmap;
			public int TextLength;
			public int Format;
			public int SubItem;
			public int Image;
			public int SortOrder;
		}

		[DllImport("user32.dll")]
		static extern IntPtr SendMessage(IntPtr Window, int Message, IntPtr WParam, IntPtr LParam);
		/// <summary>
		/// A second entry point for SendMessage so the column struct can be passed by reference.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		static extern IntPtr SendColumnMessage(IntPtr Window, int Message, IntPtr WParam, ref SColumn Column);

		# endregion

		# region == Methods ==

		public void SetSortOrderIcon(ListView ListView, int ColumnIndex, SortOrder SortOrder)
		{
			// Reading ListView.Handle creates the window handle if it does not exist yet.
			IntPtr Header = SendMessage(ListView.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
			for(int i = 0; i < ListView.Columns.Count; i++)
			{
				SColumn Column = new SColumn();
				IntPtr ColumnPtr = new IntPtr(i);

				// With only HDI_FORMAT in the mask, both the get and the set touch just the
				// format, leaving text and width alone.
				Column.Mask = HDI_FORMAT;
				SendColumnMessage(Header, HDM_GETITEM, ColumnPtr, ref Column);

				// SortOrder.None, or any column other than ColumnIndex, falls to the else branch
				// and loses both arrow bits.
				if(SortOrder != SortOrder.None && i == ColumnIndex)
				{
					switch(SortOrder)
					{
					case SortOrder.Ascending:
						// The opposite bit is cleared first so a column never shows both arrows.
						Column.Format &= ~HDF_SORTDOWN;
						Column.Format |= HDF_SORTUP;
						break;
					case SortOrder.Descending:
						Column.Format &= ~HDF_SORTUP;
						Column.Format |= HDF_SORTDOWN;
						break;
					default:
						break;
					}
				}
				else
					Column.Format &= ~(HDF_SORTUP | HDF_SORTDOWN);

				SendColumnMessage(Header, HDM_SETITEM, ColumnPtr, ref Column);
			}
		}

		# endregion

		# region == Properties ==

		public static CListViewHelper Instance { get { return CSingleton.Instance; } }
		private static class CSingleton
		{
			public static CListViewHelper Instance;
			static CSingleton()
			{
				Instance = new CListViewHelper();
			}
		}

		# endregion
	}
}
