/*
 * Serves camera results as a forward cursor over a list of items. The cursor starts before the
 * first item; MoveToNext advances it and reports whether it now points at an item, and Restart
 * puts it back before the start. The value getters return 0 or an empty string whenever the cursor
 * lies outside the list and format dates as yyyy-MM-dd HH:mm. The Camera argument is not kept.
 */
using System;
using Alvimex;
using System.Collections.Generic;

namespace GarveVik.Operations.Camera
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	internal class CResult : COperation, IResult
	{
		private IList<CResultItem> Items;
		private int CurrentIndex = -1;

		internal CResult(IList<CResultItem> Items, COperator Operator, ICamera Camera)
			: base(Operator)
		{
			this.Items = Items;
		}

		private CResultItem CurrentItem
		{
			get
			{
				if (this.CurrentIndex < 0)
					return null;

				if (this.CurrentIndex >= this.Items.Count)
					return null;

				return this.Items[this.CurrentIndex];
			}
		}
		#region Interface IResult

		public void Restart()
		{
			try
			{
				this.CurrentIndex = -1;
			}
			catch
			{
			}
		}

		public bool MoveToNext()
		{
			try
			{
				this.CurrentIndex++;
				return this.CurrentIndex < this.Items.Count;
			}
			catch
			{
				return false;
			}
		}

		public int Count
		{
			get
			{
				return this.Items.Count;
			}
		}

		public int InCount
		{
			get
			{
				CResultItem item = this.CurrentItem;
				return item == null ? 0 : item.InCount;
			}
		}

		public int OutCount
		{
			get
			{
				CResultItem item = this.CurrentItem;
				return item == null ? 0 : item.OutCount;
			}
		}

		public string FromDate
		{
			get
			{
				CResultItem item = this.CurrentItem;
				return item == null ? "" : item.FromDate.ToString("yyyy-MM-dd HH:mm");
			}
		}

		public string ToDate
		{
			get
			{
				CResultItem item = this.CurrentItem;
				return item == null ? "" : item.ToDate.ToString("yyyy-MM-dd HH:mm");
			}
		}
		
		#endregion
	}
}
