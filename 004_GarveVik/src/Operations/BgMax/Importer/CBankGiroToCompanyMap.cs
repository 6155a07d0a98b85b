/*
 * Builds a lookup from bankgiro number to company by reading each company's own bankgiro and its
 * optional 'BGAutogiro' setting in one query, so one company can be found by up to two numbers.
 * The map is filled once in the constructor, inside the caller's transaction, and is only read
 * afterwards through the indexer. A number that two companies share either stops the load with an
 * exception or, when duplicates are ignored, stays with the company read first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELRATIA.Common;
using BELRATIA.Data.Query;
using BELRATIA.Exceptions;

namespace GarveVik.Operations.BgMax.Importer
{
	internal class CBankGiroToCompanyMap
	{
		private Dictionary<int, CCompany> BankGiroToCompanyMap = null;

		public CBankGiroToCompanyMap(IDbTransaction Transaction, bool IgnoreDuplicateBankGiros)
		{
			Load(Transaction, IgnoreDuplicateBankGiros);
		}

		private void Load(IDbTransaction Transaction, bool IgnoreDuplicateBankGiros)
		{
			this.BankGiroToCompanyMap = new Dictionary<int, CCompany>();

			CQuerySelect selectId = new CQuerySelect(Transaction);
			selectId.AddTable("regEgnaUppgifter AS C");
			// The LEFT JOIN keeps companies that lack the setting; their tfBg2 comes back empty
			// and is skipped below.
			selectId.AddTable("regSettings AS S", "LEFT JOIN", "C.tfID = S.tfFtg AND S.tfSection = 0 AND S.tfKey = 'BGAutogiro'");
			selectId.AddColumn("C.tfID AS tfFtgId");
			selectId.AddColumn("C.tfBankgiro AS tfBg1");
			selectId.AddColumn("S.tfValue AS tfBg2");

			using (IDataReader dr = selectId.ExecuteReader())
			{
				while (dr.Read())
				{
					int id = CConverter.Instance.ObjectToInt(dr["tfFtgId"], -1);
					if (id == -1)
						throw new CSilentException("Ogiltigt företagsid \"" + id + "\"!");

					// Dashes and spaces are stripped before parsing, so "123-4567" becomes
					// 1234567; blank or unparsable text falls back to -1 and, like zero, is never
					// added.
					int bg1 = CConverter.Instance.StringToInt(BuildProperBankGiro(CConverter.Instance.ObjectToString(dr["tfBg1"], "")), -1);
					if (bg1 > 0)
					{
						CCompany company = this.BankGiroToCompanyMap.ContainsKey(bg1) ? this.BankGiroToCompanyMap[bg1] : null;
						if (company == null)
						{
							this.BankGiroToCompanyMap[bg1] = new CCompany(id);
						}
						else
						{
							// A company that lists the same number twice is accepted either way;
							// only a number held by two different companies throws, and when
							// duplicates are ignored the first company keeps it.
							if (!IgnoreDuplicateBankGiros)
							{
								if (company.Id != id)
								{
									throw new CSilentException("Det finns dubbletter för bankgironr \"" + bg1 + "\" (företag " + company.Id + " och " + id + ")!");
								}
							}
						}
					}

					int bg2 = CConverter.Instance.StringToInt(BuildProperBankGiro(CConverter.Instance.ObjectToString(dr["tfBg2"], "")), -1);
					if (bg2 > 0)
					{
						CCompany company = this.BankGiroToCompanyMap.ContainsKey(bg2) ? this.BankGiroToCompanyMap[bg2] : null;
						if (company == null)
						{
							this.BankGiroToCompanyMap[bg2] = new CCompany(id);
						}
						else
						{
							if (!IgnoreDuplicateBankGiros)
							{
								if (company.Id != id)
								{
									throw new CSilentException("Det finns dubbletter för bankgironr \"" + bg2 + "\" (företag " + company.Id + " och " + id + ")!");
								}
							}
						}
					}
				}
			}
		}

		private string BuildProperBankGiro(string BankGiro)
		{
			return BankGiro.Replace("-", "").Replace(" ", "").Trim();
		}

		/// <summary>
		/// Returns null rather than throwing when no company has the number.
		/// </summary>
		public CCompany this[int BankGiro]
		{
			get
			{
				if (!this.BankGiroToCompanyMap.ContainsKey(BankGiro))
					return null;

				return this.BankGiroToCompanyMap[BankGiro];
			}
		}
	}
}
