/*
 * Holds the header and closing data of one deposit section of a BgMax file and collects its
 * payments. Payments are built one at a time: NewPayment stores the payment in progress before
 * starting a new one, and End stores the last one. A payment therefore appears in Payments only
 * after the next NewPayment or End. CDocumentLoader drives these calls and fills the properties
 * from fixed-width lines.
 */
using System;
using System.Collections.Generic;

namespace GarveVik.Operations.BgMax.Format
{
	//
	// CChapter
	//
    internal class CChapter
	{
		//
		// Private
		//
		private int _NrOfPayments = 0;
		private string _ReceiverAccountNr = "";
		private string _ReceiverBankGiroNr = "";
		private string _ReceiverPlusGiroNr = "";
		private int _DepositNr = -1;
		private string _DepositType = "";
		private decimal _DepositSum = 0.0m;
		private string _Currency1 = "";
		private string _Currency2 = "";
		/// <summary>
		/// Defaults to the time of construction until the loader sets the pay day from the closing
		/// line.
		/// </summary>
		private DateTime _PayDay = DateTime.Now;
		private int _CompanyId = -1;

		private CDocument _Document;
		private CPayment _CurrentPayment;
		private List<CPayment> _Payments;

		//
		// Constructor
		//
		public CChapter(CDocument Document)
		{
			_Document = Document;
			_Payments = new List<CPayment>();
		}

		//
		// Internal
		//
		public void Begin()
		{
		}
		
		public void End()
		{
			//Lägga till pågående payment om något finns!
			StorePaymentIfNeccessary();
		}

		/// <summary>
		/// Each call stores the previous payment, so the returned object stays reachable as
		/// CurrentPayment until the next NewPayment or End.
		/// </summary>
		public CPayment NewPayment()
		{
			//Lägga till pågående payment om något finns!
			StorePaymentIfNeccessary();

			//Skapa ny
			_CurrentPayment = new CPayment(this);
			return _CurrentPayment;
		}

		//
		// Private
		//
		private void StorePaymentIfNeccessary()
		{
			//Lägg till i listan!
			if (_CurrentPayment != null)
			{
				// Clearing the current payment keeps a second End or NewPayment from adding the
				// same object twice.
				_Payments.Add(_CurrentPayment);
				_CurrentPayment = null;
			}
		}
		
		//
		// Public properties
		//
		public int NrOfPayments
		{
			get { return _NrOfPayments; }
			set { _NrOfPayments = value; }
		}

		public string ReceiverAccountNr
		{
			get { return _ReceiverAccountNr; }
			set { _ReceiverAccountNr = value; }
		}

		public string ReceiverBankGiroNr
		{
			get { return _ReceiverBankGiroNr; }
			set { _ReceiverBankGiroNr = value; }
		}

		public string ReceiverPlusGiroNr
		{
			get { return _ReceiverPlusGiroNr; }
			set { _ReceiverPlusGiroNr = value; }
		}

		public int DepositNr
		{
			get { return _DepositNr; }
			set { _DepositNr = value; }
		}

		public string DepositType
		{
			get { return _DepositType; }
			set { _DepositType = value; }
		}

		public decimal DepositSum
		{
			get { return _DepositSum; }
			set { _DepositSum = value; }
		}

		public string Currency1
		{
			get { return _Currency1; }
			set { _Currency1 = value; }
		}

		public string Currency2
		{
			get { return _Currency2; }
			set { _Currency2 = value; }
		}

		public DateTime PayDay
		{
			get { return _PayDay; }
			set { _PayDay = value; }
		}

		public int CompanyId
		{
			get { return _CompanyId; }
			set { _CompanyId = value; }
		}


		//
		// Public readonly properties
		//
		public CDocument Document
		{
			get { return _Document; }
		}

		public CPayment CurrentPayment
		{
			get { return _CurrentPayment; }
		}

		/// <summary>
		/// The field itself is returned, so callers can change the chapter's payment list directly.
		/// </summary>
		public List<CPayment> Payments
		{
			get { return _Payments; }
		}

	}
}
