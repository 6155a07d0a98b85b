/*
 * Parses a BgMax file into a CDocument tree of chapters, payments and extra references. Every line
 * is read with the BgMax encoding and dispatched on its first two characters to a handler that
 * cuts fixed-width fields and writes them into the object in progress. Local variables track the
 * open document, chapter and payment, and each handler checks the ones it needs, so records out of
 * order are skipped rather than failing. A document is returned only once a closing line has ended
 * it; otherwise Load throws.
 */
using System;
using System.Collections.Generic;
using System.IO;

using BELRATIA.Common;
using GarveVik.Common;

namespace GarveVik.Operations.BgMax.Format
{
	//
	// CDocumentLoader
	//
	internal sealed class CDocumentLoader
	{
        //
        // Singleton
        //

        //
        // Inner class for singleton
        //
        private static class CSingleton
        {
            /// <summary>
            /// Created once by the nested class's static constructor on first access to Instance;
            /// the loader keeps no state between Load calls, since all parse state is local to
            /// Load.
            /// </summary>
            public static CDocumentLoader Instance;
            static CSingleton()
            {
                Instance = new CDocumentLoader();
            }
        }

        public static CDocumentLoader Instance
		{
			get
			{
                return CSingleton.Instance;
			}
		}

		//
		// Constructor
		//
		private CDocumentLoader()
		{
		}

        //
        // Load
        //
        public CDocument Load(string FileName)
        {
            //Ladda fil
            String[] Lines = File.ReadAllLines(FileName, CConstants.BgMaxEncoding);

            // FinalDocument is set only by a closing line, while CurrentDocument, CurrentChapter
            // and CurrentPayment are captured and shared by all the handlers below.
            CDocument FinalDocument = null;
            CDocument CurrentDocument = null;
            CChapter CurrentChapter = null;
            CPayment CurrentPayment = null;

            // Maps the two-character record type to its handler; types with no entry are ignored.
            Dictionary<string, Action<string>> Dispatcher = new Dictionary<string, Action<string>>();

            //--------------------------------------
            //OK LINE
            //--------------------------------------
            Dispatcher["01"] = delegate(String Line)
            {
                String Name = Line.Substring(2, 20).Trim();
                // Only a header naming BGMAX opens a document; any other header opens none, so
                // every later record is skipped. A second BGMAX header before a closing line
                // replaces the open document.
                if (Name == "BGMAX")
                {
                    CurrentDocument = new CDocument();
                    CurrentDocument.Begin();

                    CurrentDocument.FormatName = Name;
                    CurrentDocument.FormatVersion = Line.Substring(22, 2).Trim();
                    // The 20-character timestamp field holds date, time of day and microseconds.
                    CurrentDocument.Date = ParseYYYYMMDDHHMMSSNNNNNN(Line.Substring(24, 20).Trim());
                    CurrentDocument.TestMark = Line.Substring(44, 1).Trim();
                }
            };

            //--------------------------------------
            //OK GIRO LINE
            //--------------------------------------
            Dispatcher["05"] = delegate(String Line)
            {
                if (CurrentDocument != null)
                {
                    // NewChapter stores the document's previous chapter, if any, before creating
                    // this one.
                    CurrentChapter = CurrentDocument.NewChapter();
                    CurrentChapter.Begin();

                    CurrentChapter.ReceiverBankGiroNr = Line.Substring(2, 10).Trim();
                    CurrentChapter.ReceiverPlusGiroNr = Line.Substring(12, 10).Trim();
                    CurrentChapter.Currency2 = Line.Substring(22, 3).Trim();
                }
            };

            //--------------------------------------
            //OK END LINE
            //--------------------------------------
            Dispatcher["15"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null)
                {
                    // Fills the open chapter from its closing record; afterwards the locals are
                    // cleared, so payment lines that follow without a new chapter header are
                    // skipped.
                    CurrentChapter.ReceiverAccountNr = Line.Substring(2, 35).Trim();
                    CurrentChapter.PayDay = ParseYYYYMMDD(Line.Substring(37, 8).Trim());
                    CurrentChapter.DepositNr = CConverter.Instance.StringToInt(Line.Substring(45, 5).Trim(), 0);
                    // Amounts are given in öre (two implied decimals) and divided by 100, e.g.
                    // "000000000000150000" gives 1500.00.
                    CurrentChapter.DepositSum = CConverter.Instance.StringToDecimal(Line.Substring(50, 18).Trim(), 0.0m) / 100;
                    CurrentChapter.Currency2 = Line.Substring(68, 3).Trim();
                    CurrentChapter.NrOfPayments = CConverter.Instance.StringToInt(Line.Substring(71, 8).Trim(), 0);
                    CurrentChapter.DepositType = Line.Substring(79, 1).Trim();

                    // The chapter's End stores its last payment; only the local reference is
                    // cleared, and the document still holds the chapter as current until the next
                    // NewChapter or the document's End stores it.
                    CurrentChapter.End();
                    CurrentPayment = null;
                    CurrentChapter = null;
                }
            };

            //--------------------------------------
            //OK PAYMENT LINE
            //--------------------------------------
            Dispatcher["20"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null)
                {
                    // Starting a payment stores the chapter's previous one. The reference has
                    // inner spaces removed, e.g. 12 34 56 becomes 123456.
                    CurrentPayment = CurrentChapter.NewPayment();
                    CurrentPayment.IsWithdrawal = false;
                    CurrentPayment.SenderBankGiroNr = Line.Substring(2, 10).Trim();
                    CurrentPayment.Reference = Line.Substring(12, 25).Trim().Replace(" ", ""); ;
                    // Uses the same division by 100 as the deposit sum, with 0.0m passed to the
                    // converter as the default.
                    CurrentPayment.Sum = CConverter.Instance.StringToDecimal(Line.Substring(37, 18).Trim(), 0.0m) / 100;
                    CurrentPayment.ReferenceCode = CConverter.Instance.StringToInt(Line.Substring(55, 1).Trim(), 0);
                    CurrentPayment.PaymentChannel = CConverter.Instance.StringToInt(Line.Substring(56, 1).Trim(), 0);
                    CurrentPayment.Nr = CConverter.Instance.StringToLong(Line.Substring(57,12).Trim(),0L);
                    CurrentPayment.AviImageMark = CConverter.Instance.StringToInt(Line.Substring(69, 1).Trim(), 0);
                }
            };

            //--------------------------------------
            //OK WITHDRAWAL LINE
            //--------------------------------------
            Dispatcher["21"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null)
                {
                    // Same layout as a payment line plus a withdrawal code at offset 70;
                    // IsWithdrawal makes the report show and total the sum as negative.
                    CurrentPayment = CurrentChapter.NewPayment();
                    CurrentPayment.IsWithdrawal = true;
                    CurrentPayment.SenderBankGiroNr = Line.Substring(2, 10).Trim();
                    CurrentPayment.Reference = Line.Substring(12, 25).Trim().Replace(" ", ""); ;
                    CurrentPayment.Sum = CConverter.Instance.StringToDecimal(Line.Substring(37, 18).Trim(), 0.0m) / 100;
                    CurrentPayment.ReferenceCode = CConverter.Instance.StringToInt(Line.Substring(55, 1).Trim(), 0);
                    CurrentPayment.PaymentChannel = CConverter.Instance.StringToInt(Line.Substring(56, 1).Trim(), 0);
                    CurrentPayment.Nr = CConverter.Instance.StringToLong(Line.Substring(57, 12).Trim(), 0L);
                    CurrentPayment.AviImageMark = CConverter.Instance.StringToInt(Line.Substring(69, 1).Trim(), 0);
                    CurrentPayment.WithdrawalCode = CConverter.Instance.StringToInt(Line.Substring(70, 1).Trim(), 0);
                }
            };

            //--------------------------------------
            //OK EXTRA REFERENCE LINE
            //--------------------------------------
            Dispatcher["22"] = delegate(String Line)
            {
                // Extra references need an open payment and are attached to it instead of becoming
                // payments of their own; the positive and negative kinds differ only in
                // IsNegative.
                if (CurrentDocument != null && CurrentChapter != null && CurrentPayment != null)
                {
                    CReference Reference = new CReference();
                    Reference.IsNegative = false;
                    Reference.SenderBankGiroNr = Line.Substring(2, 10).Trim();
                    Reference.Reference = Line.Substring(12, 25).Trim().Replace(" ", ""); ;
                    Reference.Sum = CConverter.Instance.StringToDecimal(Line.Substring(37, 18).Trim(), 0.0m) / 100;
                    Reference.ReferenceCode = CConverter.Instance.StringToInt(Line.Substring(55, 1).Trim(), 0);
                    Reference.PaymentChannel = CConverter.Instance.StringToInt(Line.Substring(56, 1).Trim(), 0);
                    Reference.Nr = CConverter.Instance.StringToLong(Line.Substring(57, 12).Trim(), 0L);
                    Reference.AviImageMark = CConverter.Instance.StringToInt(Line.Substring(69, 1).Trim(), 0);

                    CurrentPayment.ExtraReferences.Add(Reference);
                }
            };

            //--------------------------------------
            //OK EXTRA NEGATIVE REFERENCE LINE
            //--------------------------------------
            Dispatcher["23"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null && CurrentPayment != null)
                {
                    CReference Reference = new CReference();
                    Reference.IsNegative = true;
                    Reference.SenderBankGiroNr = Line.Substring(2, 10).Trim();
                    Reference.Reference = Line.Substring(12, 25).Trim().Replace(" ", ""); ;
                    Reference.Sum = CConverter.Instance.StringToDecimal(Line.Substring(37, 18).Trim(), 0.0m) / 100;
                    Reference.ReferenceCode = CConverter.Instance.StringToInt(Line.Substring(55, 1).Trim(), 0);
                    Reference.PaymentChannel = CConverter.Instance.StringToInt(Line.Substring(56, 1).Trim(), 0);
                    Reference.Nr = CConverter.Instance.StringToLong(Line.Substring(57, 12).Trim(), 0L);
                    Reference.AviImageMark = CConverter.Instance.StringToInt(Line.Substring(69, 1).Trim(), 0);

                    CurrentPayment.ExtraReferences.Add(Reference);
                }
            };

            //--------------------------------------
            //OK EXTRA TEXT LINE
            //--------------------------------------
            Dispatcher["25"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null && CurrentPayment != null)
                {
                    // Reaches the payment through the document, which is the same object as
                    // CurrentPayment while the chapter is open; a second text line overwrites the
                    // first rather than appending.
                    CurrentDocument.CurrentChapter.CurrentPayment.Info = Line.Substring(2, 50).Trim();
                }
            };

            //--------------------------------------
            //OK PAYER_NAME LINE
            //--------------------------------------
            Dispatcher["26"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null && CurrentPayment != null)
                {
                    // A later name line for the same payment overwrites both name fields.
                    CurrentPayment.Name = Line.Substring(2, 35).Trim();
                    CurrentPayment.Name2 = Line.Substring(37, 35).Trim();
                }
            };

            //--------------------------------------
            //OK PAYER_ADDRESS LINE
            //--------------------------------------
            Dispatcher["27"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null && CurrentPayment != null)
                {
                    CurrentPayment.Address = Line.Substring(2, 35).Trim();
                    CurrentPayment.ZipCode = Line.Substring(37, 9).Trim();
                }
            };

            //--------------------------------------
            //OK PAYER_ADDRESS2 LINE
            //--------------------------------------
            Dispatcher["28"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null && CurrentPayment != null)
                {
                    CurrentPayment.City = Line.Substring(2, 35).Trim();
                    CurrentPayment.Country = Line.Substring(37, 35).Trim();
                    CurrentPayment.CountryCode = Line.Substring(72, 2).Trim();
                }
            };

            //--------------------------------------
            //OK PAYER_ORGNO LINE
            //--------------------------------------
            Dispatcher["29"] = delegate(String Line)
            {
                if (CurrentDocument != null && CurrentChapter != null && CurrentPayment != null)
                {
                    CurrentPayment.OrgNr = Line.Substring(2, 12).Trim();
                }
            };

            //--------------------------------------
            //OK CLOSING LINE
            //--------------------------------------
            Dispatcher["70"] = delegate(String Line)
            {
                if (CurrentDocument != null)
                {
                    // Stores the counts from the closing record, then ends the document, which
                    // stores its last chapter.
                    CurrentDocument.NrOfPayments = CConverter.Instance.StringToInt(Line.Substring(2, 8).Trim(), 0);
                    CurrentDocument.NrOfWithdrawals = CConverter.Instance.StringToInt(Line.Substring(10, 8).Trim(), 0);
                    CurrentDocument.NrOfExtraReferences = CConverter.Instance.StringToInt(Line.Substring(18, 8).Trim(), 0);
                    CurrentDocument.NrOfChapters = CConverter.Instance.StringToInt(Line.Substring(26, 8).Trim(), 0);

                    CurrentDocument.End();
                    // Publishing the finished document and clearing all locals lets a later header
                    // start another document, in which case the last closed one is returned.
                    FinalDocument = CurrentDocument;

                    CurrentPayment = null;
                    CurrentChapter = null;
                    CurrentDocument = null;
                }
            };

            foreach (string Line in Lines)
            {
                // Lines shorter than 80 characters are skipped, which keeps every Substring above
                // inside the line, since the furthest field read ends at index 80.
                if (Line.Length >= 80)
                {
                    string LineType = Line.Substring(0, 2).ToUpper();
                    if (Dispatcher.ContainsKey(LineType))
                    {
                        Dispatcher[LineType].Invoke(Line);
                    }
                }
            }

            if (FinalDocument == null)
            {
                // Thrown when no BGMAX header was followed by a closing line, which includes an
                // empty file.
                throw new Exception("Filen \"" + FileName + "\" är inte en giltig BGMAX fil!");
            }

            return FinalDocument;
        }

        //
        // Private
        //
        private DateTime ParseYYYYMMDD(String String)
        {
            // Expects eight digits. The caller trims the field first, so a field containing blanks
            // comes out shorter and Substring throws. Parts that fail to convert become 0, and the
            // DateTime constructor then rejects a month or day of 0.
            int Year = CConverter.Instance.StringToInt(String.Substring(0, 4), 0);
            int Month = CConverter.Instance.StringToInt(String.Substring(4, 2), 0);
            int Day = CConverter.Instance.StringToInt(String.Substring(6, 2), 0);

            return new DateTime(Year, Month, Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Reads fixed offsets, e.g. the digits 123045 at offset 8 give 12:30:45.
        /// </summary>
        private DateTime ParseYYYYMMDDHHMMSSNNNNNN(String String)
        {
            int Year = CConverter.Instance.StringToInt(String.Substring(0, 4), 0);
            int Month = CConverter.Instance.StringToInt(String.Substring(4, 2), 0);
            int Day = CConverter.Instance.StringToInt(String.Substring(6, 2), 0);
            int Hour = CConverter.Instance.StringToInt(String.Substring(8, 2), 0);
            int Minute = CConverter.Instance.StringToInt(String.Substring(10, 2), 0);
            int Second = CConverter.Instance.StringToInt(String.Substring(12, 2), 0);
            // The six digits are microseconds. Dividing by 1000 gives
            // milliseconds, e.g. 123456 becomes 123.
            int MicroSeconds = CConverter.Instance.StringToInt(String.Substring(14, 6), 0);

            return new DateTime(Year, Month, Day, Hour, Minute, Second, MicroSeconds / 1000);
        }
    }
}
