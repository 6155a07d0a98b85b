/*
 * Holds one amount booked against an account number and name, as stored in an invoice's payment
 * list.
 */
using BELRATIA.Common;

namespace GarveVik.Operations.BgMax.Matcher
{
	internal class CPayment
	{
		public CPayment(decimal Amount, int AccountNr, string AccountName)
		{
			this.Amount = Amount;
			this.AccountNr = AccountNr;
			this.AccountName = AccountName;
		}

		public decimal Amount { get; set; }
		public int AccountNr { get; set; }
		public string AccountName { get; set; }
	}
}
