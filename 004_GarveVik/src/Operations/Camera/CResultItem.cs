/*
 * Records one counting interval: the in and out counts between a start time and an end time, set
 * only in the constructor.
 */
using System;

namespace GarveVik.Operations.Camera
{
	internal class CResultItem
	{
		public CResultItem(int InCount, int OutCount, DateTime FromDate, DateTime ToDate)
		{
			this.InCount = InCount;
			this.OutCount = OutCount;
			this.FromDate = FromDate;
			this.ToDate = ToDate;
		}

		public int InCount { get; private set; }
		public int OutCount { get; private set; }
		public DateTime FromDate { get; private set; }
		public DateTime ToDate { get; private set; }
	}
}
