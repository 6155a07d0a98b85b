/*
 * Represents a whole BgMax file: its header fields, the counts from the closing line and the list
 * of chapters. Chapters follow the same pattern as payments within a chapter: NewChapter stores
 * the chapter in progress before making a new one, and End stores the last one. The loader must
 * therefore call End for the final chapter to appear in Chapters.
 */
using System;
using System.Collections.Generic;

namespace GarveVik.Operations.BgMax.Format
{
	//
	// CDocument
	//
    internal class CDocument
	{
		//
		// Private
		//
		private string _FormatName = "";
		private string _FormatVersion = "";
		private DateTime _Date = DateTime.Now;
		/// <summary>
		/// The count fields hold the totals stated in the file's closing line; nothing here checks
		/// them against the chapters and payments actually read.
		/// </summary>
		private string _TestMark = "";
		private int _NrOfChapters = 0;
		private int _NrOfPayments = 0;
		private int _NrOfWithdrawals = 0;
		private int _NrOfExtraReferences = 0;
		
		private CChapter _CurrentChapter;
		private List<CChapter> _Chapters;

		//
		// Constructor
		//
		public CDocument()
		{
			_Chapters = new List<CChapter>();
		}

		//
		// Internal
		//
		public void Begin()
		{
		}
		
		public void End()
		{
			//Lägga till pågående chapter om något finns!
			StoreChapterIfNeccessary();
		}
		
		public CChapter NewChapter()
		{
			//Lägga till pågående chapter om något finns!
			StoreChapterIfNeccessary();

			//Skapa ny
			_CurrentChapter = new CChapter(this);
			return _CurrentChapter;
		}
		
		//
		// Private
		//
		private void StoreChapterIfNeccessary()
		{
			//Lägg till i listan!
			if (_CurrentChapter != null)
			{
				// Clearing it after the add keeps repeated End calls from storing the chapter
				// twice.
				_Chapters.Add(_CurrentChapter);
				_CurrentChapter = null;
			}
		}
		
		//
		// Public properties
		//
		public string FormatName
		{
			get { return _FormatName; }
			set { _FormatName = value; }
		}

		public string FormatVersion
		{
			get { return _FormatVersion; }
			set { _FormatVersion = value; }
		}

		public DateTime Date
		{
			get { return _Date; }
			set { _Date = value; }
		}

		public string TestMark
		{
			get { return _TestMark; }
			set { _TestMark = value; }
		}

		public int NrOfChapters
		{
			get { return _NrOfChapters; }
			set { _NrOfChapters = value; }
		}

		public int NrOfPayments
		{
			get { return _NrOfPayments; }
			set { _NrOfPayments = value; }
		}

		public int NrOfWithdrawals
		{
			get { return _NrOfWithdrawals; }
			set { _NrOfWithdrawals = value; }
		}

		public int NrOfExtraReferences
		{
			get { return _NrOfExtraReferences; }
			set { _NrOfExtraReferences = value; }
		}
		
		//
		// Public readonly properties
		//
		public CChapter CurrentChapter
		{
			get { return _CurrentChapter; }
		}

		public List<CChapter> Chapters
		{
			get { return _Chapters; }
		}

	}
}
