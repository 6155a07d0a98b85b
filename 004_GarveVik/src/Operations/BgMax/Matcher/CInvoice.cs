/*
 * Models an invoice for payment matching: an id, an amount and a payment list that is created on
 * first access to Payments. Reset empties the list and, unless AccountNr is -1, adds one payment
 * for the full amount on that account; AcquiredAmount sums the list and is 0 while it was never
 * created.
 */
using System.Collections.Generic;
using System.Linq;
using BELRATIA.Common;

namespace GarveVik.Operations.BgMax.Matcher
{
	internal class CInvoice
	{
		public CInvoice(int Id, decimal Amount)
		{
			this.Id = Id;
			this.Amount = Amount;
		}

		public void Reset(int AccountNr, string AccountName)
		{
			if (this._Payments != null)
				this._Payments.Clear();

			if (AccountNr != -1)
				Payments.Add(new CPayment(this.Amount, AccountNr, AccountName));
		}

		public int Id { get; private set; }

		public decimal Amount { get; private set; }

		public decimal AcquiredAmount
		{
			get
			{
				if (this._Payments == null)
					return 0.0m;

				return this._Payments.Aggregate(0.0m, (Sum, Payment) =>
				{
					return Sum + Payment.Amount;
				});
			}
		}

		public bool AmountAdded
		{
			get;
			set;
		}

		public decimal AddedAmount
		{
			get;
			set;
		}

		private List<CPayment> _Payments = null;

		public List<CPayment> Payments
		{
			get
			{
				return this._Payments ?? (this._Payments = new List<CPayment>());
			}
		}
	}
}
