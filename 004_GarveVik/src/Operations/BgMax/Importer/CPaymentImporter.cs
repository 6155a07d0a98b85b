/*
 * Imports the payments of a parsed BgMax document into the invoice ledger in two passes over one
 * transaction. The first pass maps each chapter's receiver bankgiro to a company and gives every
 * payment a status: Unpaid when it exactly settles an open invoice, Paid when the invoice is
 * already settled, and NotFound for withdrawals, unreadable references, missing invoices and
 * partial or over payments. The second pass writes one journal and one order per chapter that has
 * Unpaid payments, plus a row and two balancing account lines per payment, and raises each
 * invoice's paid amount. Results collect in sets and info maps that callers read after Import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELRATIA.Common;
using BELRATIA.Data.Query;
using GarveVik.Common;

namespace GarveVik.Operations.BgMax.Importer
{
	internal class CPaymentImporter
	{
		/// <summary>
		/// The result collections are created only here, so repeated Import calls on one instance
		/// add to the same sets.
		/// </summary>
		private HashSet<int> _AddedJournals = null;
		private HashSet<int> _AlreadyPaidInvoices = null;
		private HashSet<long> _NotFoundPayments = null;

		private List<CAddedJournalInfo> _AddedJournalInfo = null;
		/// <summary>
		/// Keyed by invoice number alone, so a later already-paid payment with the same invoice
		/// number replaces the earlier entry.
		/// </summary>
		private Dictionary<int, CAlreadyPaidInvoiceInfo> _AlreadyPaidInvoiceInfo = null;
		/// <summary>
		/// Keyed by payment number; a later payment with the same number replaces the earlier
		/// entry.
		/// </summary>
		private Dictionary<long, CNotFoundPaymentInfo> _NotFoundPaymentInfo = null;

		public CPaymentImporter()
		{
			this._AddedJournals = new HashSet<int>();
			this._AlreadyPaidInvoices = new HashSet<int>();
			this._NotFoundPayments = new HashSet<long>();

			this._AddedJournalInfo = new List<CAddedJournalInfo>();
			this._AlreadyPaidInvoiceInfo = new Dictionary<int, CAlreadyPaidInvoiceInfo>();
			this._NotFoundPaymentInfo = new Dictionary<long, CNotFoundPaymentInfo>();
		}

		/// <summary>
		/// SplitPayments must run first, because InsertPayments acts only on the Status and
		/// CompanyId values it sets; exceptions from either pass are not caught here.
		/// </summary>
		public void Import(GarveVik.Operations.BgMax.Format.CDocument Document, IDbTransaction Transaction, bool IgnoreDuplicateBankGiros)
		{
			SplitPayments(Document, Transaction, IgnoreDuplicateBankGiros);
			InsertPayments(Document, Transaction);
		}

		private void SplitPayments(GarveVik.Operations.BgMax.Format.CDocument Document, IDbTransaction Transaction, bool IgnoreDuplicateBankGiros)
		{
			// The map is rebuilt on every call, from data as seen inside this transaction.
			CBankGiroToCompanyMap bankGiroMap = new CBankGiroToCompanyMap(Transaction, IgnoreDuplicateBankGiros);
			// Invoices (company, number) that an earlier payment in this document settles; the
			// database does not show them paid until InsertPayments runs.
			HashSet<Tuple<int, int>> settledInvoices = new HashSet<Tuple<int, int>>();

			foreach (GarveVik.Operations.BgMax.Format.CChapter chapter in Document.Chapters)
			{
				// An unparsable receiver number becomes -1, which no map entry can hold since only
				// positive numbers are stored, so it ends in the exception below and aborts the
				// whole import.
				int bankGiroNr = CConverter.Instance.StringToInt(chapter.ReceiverBankGiroNr, -1);
				CCompany company = bankGiroMap[bankGiroNr];
				if (company == null)
					throw new BELRATIA.Exceptions.CSilentException("Det finns inget företag med bankgironr \"" + chapter.ReceiverBankGiroNr + "\" (\"" + bankGiroNr + "\")!");

				// Set before the payment checks, because HasInvoice, IsInvoicePaid and
				// IsPartialPayment read the company through Payment.Chapter.CompanyId.
				chapter.CompanyId = company.Id;

				foreach (GarveVik.Operations.BgMax.Format.CPayment payment in chapter.Payments)
				{
					// Withdrawals are never booked; they are reported as not found without any
					// invoice lookup.
					if (payment.IsWithdrawal)
					{
						payment.Status = GarveVik.Operations.BgMax.Format.EStatus.NotFound;

						this._NotFoundPayments.Add(payment.Nr);
						this._NotFoundPaymentInfo[payment.Nr] = new CNotFoundPaymentInfo(payment);
					}
					else
					{
						payment.InvoiceNr = GetInvoiceNr(payment);
						if (payment.InvoiceNr == -1)
						{
							payment.Status = GarveVik.Operations.BgMax.Format.EStatus.NotFound;

							this._NotFoundPayments.Add(payment.Nr);
							this._NotFoundPaymentInfo[payment.Nr] = new CNotFoundPaymentInfo(payment);
						}
						else
						{
							if (!HasInvoice(payment, Transaction))
							{
								payment.Status = GarveVik.Operations.BgMax.Format.EStatus.NotFound;

								this._NotFoundPayments.Add(payment.Nr);
								this._NotFoundPaymentInfo[payment.Nr] = new CNotFoundPaymentInfo(payment);
							}
							else
							{
								// Checked before IsPartialPayment so that a second payment for an
								// invoice already settled earlier in this document is reported as
								// paid instead of being booked twice.
								if (settledInvoices.Contains(Tuple.Create(company.Id, payment.InvoiceNr)) || IsInvoicePaid(payment, Transaction))
								{
									payment.Status = GarveVik.Operations.BgMax.Format.EStatus.Paid;

									this._AlreadyPaidInvoices.Add(payment.InvoiceNr);
									this._AlreadyPaidInvoiceInfo[payment.InvoiceNr] = new CAlreadyPaidInvoiceInfo(payment);
								}
								else
								{
									// Only a payment that brings the invoice to its total within
									// 0.01 is booked: for a 500.00 invoice with nothing paid,
									// 200.00 or 600.00 counts as partial and goes to NotFound,
									// while 500.00 becomes Unpaid.
									if (IsPartialPayment(payment, Transaction))
									{
										payment.Status = GarveVik.Operations.BgMax.Format.EStatus.NotFound;

										this._NotFoundPayments.Add(payment.Nr);
										this._NotFoundPaymentInfo[payment.Nr] = new CNotFoundPaymentInfo(payment);
									}
									else
									{
										payment.Status = GarveVik.Operations.BgMax.Format.EStatus.Unpaid;
										settledInvoices.Add(Tuple.Create(company.Id, payment.InvoiceNr));
									}
								}
							}
						}
					}
				}
			}
		}

		private void InsertPayments(GarveVik.Operations.BgMax.Format.CDocument Document, IDbTransaction Transaction)
		{
			foreach (GarveVik.Operations.BgMax.Format.CChapter chapter in Document.Chapters)
			{
				// Counted first so that a chapter with nothing to book creates no journal or order
				// and GetNextNr is not called for it.
				int unpaidCount = 0;
				foreach (GarveVik.Operations.BgMax.Format.CPayment payment in chapter.Payments)
				{
					if (payment.Status == GarveVik.Operations.BgMax.Format.EStatus.Unpaid)
					{
						unpaidCount++;
					}
				}

				//------------------------------------------------------------------
				// Endast om det finns obetalda fakturor med
				// detta företagsid.
				//------------------------------------------------------------------
				if (unpaidCount > 0)
				{
					// The journal number ties the order to its journal, and the order id ties each
					// payment row to the order.
					int journalNr = CCommon.Instance.GetNextNr(Transaction, "Inbetalningsjournal", "tfInbetalningsjournalnr", chapter.CompanyId, 101);
					int orderId = CCommon.Instance.GetNextNr(Transaction, "Inbetalningsorder", "tfInbetalningsId", chapter.CompanyId, 101);

					// Standard account: the company's account with status AccountSet, used as the
					// order's payment account and the positive side of each row, with "" as the
					// fallback when none is found.
					CQuerySelect selectStd = new CQuerySelect(Transaction);
					selectStd.AddTable("regKontoNr");
					selectStd.AddColumn("tfKontoNr");
					selectStd.AddCondition("tfFtgID = " + chapter.CompanyId);
					selectStd.AddCondition("tfStatus = " + (int)CCommon.EAccountStatus.AccountSet);
					string stdAccountNr = CConverter.Instance.ObjectToString(selectStd.ExecuteScalar(), "");

					// Receivable account: the company's DefaultDebetAccount account, which takes
					// the negative side of each row.
					CQuerySelect selectRec = new CQuerySelect(Transaction);
					selectRec.AddTable("regKontoNr");
					selectRec.AddColumn("tfKontoNr");
					selectRec.AddCondition("tfFtgID = " + chapter.CompanyId);
					selectRec.AddCondition("tfStatus = " + (int)CCommon.EAccountStatus.DefaultDebetAccount);
					string recAccountNr = CConverter.Instance.ObjectToString(selectRec.ExecuteScalar(), "");

					CQueryInsert insertJournal = new CQueryInsert(Transaction, "Inbetalningsjournal");
					insertJournal.AddValue("tfInbetalningsjournalnr", journalNr);
					// PayDay is written as yyyy-MM-dd HH:mm:ss text for both the journal and the
					// order.
					insertJournal.AddValue("tfInbetalningsjournaldatum", chapter.PayDay.ToString("yyyy-MM-dd HH:mm:ss"));
					insertJournal.AddValue("tfFtgID", chapter.CompanyId);
					insertJournal.ExecuteNonQuery();

					CQueryInsert insertOrder = new CQueryInsert(Transaction, "Inbetalningsorder");
					insertOrder.AddValue("tfInbetalningsId", orderId);
					insertOrder.AddValue("tfInbetalningsjournalnr", journalNr);
					insertOrder.AddValue("tfInbetalningsdatum", chapter.PayDay.ToString("yyyy-MM-dd HH:mm:ss"));
					insertOrder.AddValue("tfAnteckning", "OCR-Fil");
					insertOrder.AddValue("tfBetalsättkonto", stdAccountNr);
					insertOrder.AddValue("tfFtgID", chapter.CompanyId);
					insertOrder.ExecuteNonQuery();

					CAddedJournalInfo info = new CAddedJournalInfo(journalNr, chapter);
					foreach (GarveVik.Operations.BgMax.Format.CPayment payment in chapter.Payments)
					{
						if (payment.Status == GarveVik.Operations.BgMax.Format.EStatus.Unpaid)
						{
							CQueryInsert insertRow = new CQueryInsert(Transaction, "Inbetrader");
							insertRow.AddValue("tfFakturanr", payment.InvoiceNr);
							insertRow.AddValue("tfInbetalningsId", orderId);
							insertRow.AddValue("tfAnnanInbetInfo", "OCR");
							insertRow.AddValue("tfFtgID", chapter.CompanyId);
							insertRow.ExecuteNonQuery();

							decimal properSum = ProperSum(payment.Sum, payment.IsWithdrawal);

							// Read right after the Inbetrader insert and before any other insert;
							// both account lines below use it as their tfInbetradid.
							int rowId = CCommon.Instance.GetLastAddedId(Transaction);

							// The two account lines carry +sum and -sum, so each booked payment
							// nets to zero across the standard and receivable accounts.
							CQueryInsert insertStd = new CQueryInsert(Transaction, "InbetKontoRad");
							insertStd.NamedParameters = false;
							insertStd.AddValue("tfInbetradid", rowId);
							insertStd.AddValue("tfKontoNr", stdAccountNr);
							insertStd.AddValue("tfBelopp", properSum);
							insertStd.ExecuteNonQuery();

							CQueryInsert insertRec = new CQueryInsert(Transaction, "InbetKontoRad");
							insertRec.NamedParameters = false;
							insertRec.AddValue("tfInbetradid", rowId);
							insertRec.AddValue("tfKontoNr", recAccountNr);
							insertRec.AddValue("tfBelopp", -properSum);
							insertRec.ExecuteNonQuery();

							CQueryUpdate updateInvoice = new CQueryUpdate(Transaction, "Faktura");
							// The fully-paid flag compares the total including rounding with the
							// stored tfBetalt plus this sum, the paid amount after the update:
							// tfSummaInkl 999.60, tfÖresutjämning 0.40, tfBetalt 0 and a 1000.00
							// payment leave a gap of 0 and set it to 1.
							updateInvoice.AddRawValue("tfSlutbetald", "CASE WHEN ABS((tfSummaInkl + tfÖresutjämning) - (tfBetalt + " + properSum.ToString(BELRATIA.CConstants.NumberFormat) + ")) < 0.01 THEN 1 ELSE 0 END");
							updateInvoice.AddValue("tfBetaldatum", chapter.PayDay.ToString("yyyy-MM-dd HH:mm:ss"));
							// Every booked invoice gets the Printed status value, whether or not
							// it ends fully paid.
							updateInvoice.AddValue("tfFakturastatus", (int)CCommon.EInvoiceStatus.Printed);
							updateInvoice.AddRawValue("tfBetalt", "(tfBetalt + " + properSum.ToString(BELRATIA.CConstants.NumberFormat) + ")");
							updateInvoice.AddCondition("tfFtgID = " + chapter.CompanyId);
							updateInvoice.AddCondition("tfFakturaNr = " + payment.InvoiceNr);
							updateInvoice.ExecuteNonQuery();

							// Once the loop ends, info.Sum holds the total booked in this journal.
							info.Sum += properSum;
						}
					}

					this._AddedJournals.Add(journalNr);
					this._AddedJournalInfo.Add(info);
				}
			}
		}

		/// <summary>
		/// Reference code 2 returns the main reference; code 3 returns the first extra reference
		/// that is not negative and has code 2. Any other code, or no such extra reference, gives
		/// an empty string.
		/// </summary>
		private string GetOCRNr(GarveVik.Operations.BgMax.Format.CPayment Payment)
		{
			switch (Payment.ReferenceCode)
			{
				case 2:
					return Payment.Reference;

				case 3:
					foreach (GarveVik.Operations.BgMax.Format.CReference reference in Payment.ExtraReferences)
					{
						if (!reference.IsNegative && reference.ReferenceCode == 2)
						{
							return reference.Reference;
						}
					}
					break;
			}

			return "";
		}

		private int GetInvoiceNr(GarveVik.Operations.BgMax.Format.CPayment Payment)
		{
			string ocr = this.GetOCRNr(Payment);
			// Drops the last two characters of the OCR and any spaces, so "1234575" gives 12345;
			// an OCR of two characters or fewer gives an empty string, which is parsed with -1 as
			// the fallback.
			string ocrClean = ocr.Length > 2 ? ocr.Remove(ocr.Length - 2).Trim().Replace(" ", "") : "";

			return CConverter.Instance.StringToInt(ocrClean, -1);
		}

		private bool HasInvoice(GarveVik.Operations.BgMax.Format.CPayment Payment, IDbTransaction Transaction)
		{
			CQuerySelect select = new CQuerySelect(Transaction);
			select.AddTable("Faktura");
			select.AddColumn("COUNT(*)");
			// Matches on invoice number and the chapter's company; one matching invoice is enough.
			select.AddCondition("tfFakturaNr = " + Payment.InvoiceNr);
			select.AddCondition("tfFtgID = " + Payment.Chapter.CompanyId);

			int cnt = CConverter.Instance.ObjectToInt(select.ExecuteScalar(), 0);
			return cnt > 0;
		}

		private bool IsInvoicePaid(GarveVik.Operations.BgMax.Format.CPayment Payment, IDbTransaction Transaction)
		{
			CQuerySelect select = new CQuerySelect(Transaction);
			select.AddTable("Faktura");
			select.AddColumn("COUNT(*)");
			select.AddCondition("tfFakturaNr = " + Payment.InvoiceNr);
			select.AddCondition("tfFtgID = " + Payment.Chapter.CompanyId);
			// Paid means the total including rounding differs from tfBetalt by less than 0.01
			// either way, so a 100.00 total with 99.995 paid counts as paid.
			select.AddCondition("ABS((tfSummaInkl + tfÖresutjämning) - tfBetalt) < 0.01");

			int cnt = CConverter.Instance.ObjectToInt(select.ExecuteScalar(), 0);
			return cnt > 0;
		}

		private bool IsPartialPayment(GarveVik.Operations.BgMax.Format.CPayment Payment, IDbTransaction Transaction)
		{
			CQuerySelect select = new CQuerySelect(Transaction);
			select.AddTable("Faktura");
			select.AddColumn("COUNT(*)");
			select.AddCondition("tfFakturaNr = " + Payment.InvoiceNr);
			select.AddCondition("tfFtgID = " + Payment.Chapter.CompanyId);
			// Because of ABS, both underpayment and overpayment leave a gap of at least 0.01 and
			// count as partial.
			select.AddCondition("ABS((tfSummaInkl + tfÖresutjämning) - (tfBetalt + " + ProperSum(Payment.Sum, Payment.IsWithdrawal).ToString(BELRATIA.CConstants.NumberFormat) + ")) >= 0.01");

			int cnt = CConverter.Instance.ObjectToInt(select.ExecuteScalar(), 0);
			return cnt > 0;
		}

		/// <summary>
		/// Returns Sum negated when Negative is set, otherwise unchanged.
		/// </summary>
		private decimal ProperSum(decimal Sum, bool Negative)
		{
			if (!Negative)
				return Sum;

			return -Sum;
		}

		public HashSet<int> AddedJournals
		{
			get
			{
				return this._AddedJournals;
			}
		}

		public HashSet<int> AlreadyPaidInvoices
		{
			get
			{
				return this._AlreadyPaidInvoices;
			}
		}

		public HashSet<long> NotFoundPayments
		{
			get
			{
				return this._NotFoundPayments;
			}
		}

		public List<CAddedJournalInfo> AddedJournalInfo
		{
			get
			{
				return this._AddedJournalInfo;
			}
		}

		public Dictionary<int, CAlreadyPaidInvoiceInfo> AlreadyPaidInvoiceInfo
		{
			get
			{
				return this._AlreadyPaidInvoiceInfo;
			}
		}

		public Dictionary<long, CNotFoundPaymentInfo> NotFoundPaymentInfo
		{
			get
			{
				return this._NotFoundPaymentInfo;
			}
		}

		/// <summary>
		/// Describes one written journal: its number, the chapter it came from and the total booked
		/// in it.
		/// </summary>
		public class CAddedJournalInfo
		{
			public GarveVik.Operations.BgMax.Format.CChapter Chapter;
			public int Nr = -1;
			public decimal Sum = 0.0m;

			public CAddedJournalInfo(int Nr, GarveVik.Operations.BgMax.Format.CChapter Chapter)
			{
				this.Nr = Nr;
				this.Chapter = Chapter;
			}
		}

		public class CAlreadyPaidInvoiceInfo
		{
			public GarveVik.Operations.BgMax.Format.CPayment Payment;

			public CAlreadyPaidInvoiceInfo(GarveVik.Operations.BgMax.Format.CPayment Payment)
			{
				this.Payment = Payment;
			}
		}

		public class CNotFoundPaymentInfo
		{
			public GarveVik.Operations.BgMax.Format.CPayment Payment;

			public CNotFoundPaymentInfo(GarveVik.Operations.BgMax.Format.CPayment Payment)
			{
				this.Payment = Payment;
			}
		}
	}
}
