/*
 * One payment or withdrawal record of a chapter. It adds payer name, address, organisation number
 * and free text from the follow-up lines to the shared reference fields. It keeps a link back to
 * its chapter and a list of extra references, which the loader appends from the extra reference
 * lines.
 */
using System.Collections.Generic;

namespace GarveVik.Operations.BgMax.Format
{
	//
	// CPayment
	//
    internal class CPayment : CReferenceBase
	{
		//
		// Private
		//
		private bool _IsWithdrawal = false;
		/// <summary>
		/// Set only from a withdrawal line and stays 0 for ordinary payments.
		/// </summary>
		private int _WithdrawalCode = 0;
		private string _Name = "";
		/// <summary>
		/// Not initialized, so it starts as the default value of EStatus.
		/// </summary>
		private EStatus _Status;
		private string _Name2 = "";
		private string _Address = "";
		private string _ZipCode = "";
		private string _City = "";
		private string _Country = "";
		private string _CountryCode = "";
		private string _OrgNr = "";
		private string _Info = "";
		/// <summary>
		/// Starts at -1 until something assigns an invoice number.
		/// </summary>
		private int _InvoiceNr = -1;
				
		private CChapter _Chapter;
		private List<CReference> _ExtraReferences;

		//
		// Constructor
		//
		public CPayment(CChapter Chapter)
		{
			_Chapter = Chapter;
			_ExtraReferences = new List<CReference>();
		}

		//
		// Public properties
		//
		public bool IsWithdrawal
		{
			get { return _IsWithdrawal; }
			set { _IsWithdrawal = value; }
		}
		
		public int WithdrawalCode
		{
			get { return _WithdrawalCode; }
			set { _WithdrawalCode = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Name2
		{
			get { return _Name2; }
			set { _Name2 = value; }
		}

		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}

		public string ZipCode
		{
			get { return _ZipCode; }
			set { _ZipCode = value; }
		}

		public string City
		{
			get { return _City; }
			set { _City = value; }
		}

		public string Country
		{
			get { return _Country; }
			set { _Country = value; }
		}

		public string CountryCode
		{
			get { return _CountryCode; }
			set { _CountryCode = value; }
		}

		public string OrgNr
		{
			get { return _OrgNr; }
			set { _OrgNr = value; }
		}

		public string Info
		{
			get { return _Info; }
			set { _Info = value; }
		}

        public EStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

		public int InvoiceNr
		{
			get { return _InvoiceNr; }
			set { _InvoiceNr = value; }
		}

		
		//
		// Public readonly properties
		//
		public CChapter Chapter
		{
			get { return _Chapter; }
		}

		/// <summary>
		/// Returns the field itself, which the loader appends to directly.
		/// </summary>
		public List<CReference> ExtraReferences
		{
			get { return _ExtraReferences; }
		}
	}
}
