using BELRATIA.Common;
using BELRATIA.Data.Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace GarveVik.Operations.EInvoice
{
    /// <summary>
    /// Singleton engine of the e-invoices; get it through Instance, since the constructor is
    /// private. The business application marks the invoices to send with a row in EInvoice_Invoices
    /// (status CanSend); a send writes them to one file for the bank, records the send in
    /// EInvoice_Sends and sets their status.
    /// </summary>
    internal sealed class COperator
    {
        #region -- Singleton --

        private COperator() {
        }

        public static COperator Instance
        {
            get {
                return CSingleton.Instance;
            }
        }

        private static class CSingleton
        {
            public static readonly COperator Instance;

            static CSingleton()
            {
                Instance = new COperator();
            }
        }

        #endregion

        private const string TableInvoices = "EInvoice_Invoices";
        private const string TableSends = "EInvoice_Sends";

        /// <summary>
        /// Creates the tables unless they are there. The types are written alike in Access and SQL
        /// Server, and ids are taken as the highest one plus one, so no identity type is needed.
        /// </summary>
        public void CreateTablesIfNeccessary(IDbConnection Connection)
        {
            CreateTableIfNeccessary(Connection, TableSends, "tfId INT NOT NULL PRIMARY KEY, tfCompanyId INT NOT NULL, tfBankType INT NOT NULL, tfDate DATETIME NOT NULL, tfFileName NVARCHAR(255), tfInvoiceCount INT NOT NULL");
            CreateTableIfNeccessary(Connection, TableInvoices, "tfCompanyId INT NOT NULL, tfInvoiceNr INT NOT NULL, tfStatus INT NOT NULL, tfSendId INT, PRIMARY KEY (tfCompanyId, tfInvoiceNr)");
        }

        private void CreateTableIfNeccessary(IDbConnection Connection, string Table, string Columns)
        {
            try {
                new CQuery(Connection, "SELECT * FROM " + Table + " WHERE 1=0").ExecuteNonQuery();
            } catch {
                new CQuery(Connection, "CREATE TABLE " + Table + " (" + Columns + ")").ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the company's invoices with status CanSend to FileName for the bank and returns
        /// the id of the send, or null when there is nothing to send (no file is written then). An
        /// invoice marked CanSend whose Faktura row is gone gets SendFailure.
        /// </summary>
        public int? SendEInvoices(IDbConnection Connection, string FileName, EBankType BankType, int CompanyId)
        {
            CreateTablesIfNeccessary(Connection);

            using (IDbTransaction Transaction = Connection.BeginTransaction()) {
                CQuery Failed = new CQuery(Transaction, "UPDATE " + TableInvoices + " SET tfStatus = ? WHERE tfCompanyId = ? AND tfStatus = ? AND NOT EXISTS (SELECT * FROM Faktura AS F WHERE F.tfFtgID = " + TableInvoices + ".tfCompanyId AND F.tfFakturaNr = " + TableInvoices + ".tfInvoiceNr)");
                Failed.AddParameter("@Status", (int)EEInvoiceStatus.SendFailure);
                Failed.AddParameter("@CompanyId", CompanyId);
                Failed.AddParameter("@CanSend", (int)EEInvoiceStatus.CanSend);
                Failed.ExecuteNonQuery();

                CQuery Select = new CQuery(Transaction, @"
                    SELECT F.tfFakturaNr, F.tfFakturadatum, F.tfFörfallodatum, F.tfKundId, F.tfKundnamn, F.tfSummaexkl, F.tfSummamoms, F.tfSummainkl, F.tfÖresutjämning
                    FROM " + TableInvoices + @" AS E INNER JOIN Faktura AS F ON F.tfFtgID = E.tfCompanyId AND F.tfFakturaNr = E.tfInvoiceNr
                    WHERE E.tfCompanyId = ? AND E.tfStatus = ? ORDER BY F.tfFakturaNr");
                Select.AddParameter("@CompanyId", CompanyId);
                Select.AddParameter("@CanSend", (int)EEInvoiceStatus.CanSend);

                List<int> InvoiceNrs = new List<int>();
                List<string> Lines = new List<string>();
                decimal Total = 0;
                using (IDataReader Reader = Select.ExecuteReader()) {
                    while (Reader.Read()) {
                        decimal Sum = Money(Reader["tfSummainkl"]) + Money(Reader["tfÖresutjämning"]);
                        InvoiceNrs.Add(CConverter.Instance.ObjectToInt(Reader["tfFakturaNr"], 0));
                        Lines.Add(Line("F", InvoiceNrs[InvoiceNrs.Count - 1], Date(Reader["tfFakturadatum"]), Date(Reader["tfFörfallodatum"]),
                            Reader["tfKundId"], Reader["tfKundnamn"], Money(Reader["tfSummaexkl"]), Money(Reader["tfSummamoms"]), Sum));
                        Total += Sum;
                    }
                }

                if (InvoiceNrs.Count == 0) {
                    Transaction.Commit();
                    return null;
                }

                if (!CConstants.CompactEInvoice)
                    Lines = AddRows(Transaction, CompanyId, InvoiceNrs, Lines);

                CQuery NextId = new CQuery(Transaction, "SELECT MAX(tfId) FROM " + TableSends);
                int Id = CConverter.Instance.ObjectToInt(NextId.ExecuteScalar(), 0) + 1;
                DateTime Now = DateTime.Now;

                CQuery Company = new CQuery(Transaction, "SELECT tfOrgNr, tfNamn, tfBankgiro FROM regEgnaUppgifter WHERE tfID = ?");
                Company.AddParameter("@CompanyId", CompanyId);
                string Header;
                using (IDataReader Reader = Company.ExecuteReader()) {
                    if (!Reader.Read()) throw new Alvimex.Exceptions.CError("Kunde inte hitta företagets uppgifter!");
                    Header = Line("H", BankType.ToString().ToUpperInvariant(), Id, Now.ToString("yyyy-MM-dd HH:mm"), Reader["tfOrgNr"], Reader["tfNamn"], Reader["tfBankgiro"]);
                }

                Lines.Insert(0, Header);
                Lines.Add(Line("T", InvoiceNrs.Count, Total));

                CQuery Send = new CQuery(Transaction, "INSERT INTO " + TableSends + " (tfId, tfCompanyId, tfBankType, tfDate, tfFileName, tfInvoiceCount) VALUES (?, ?, ?, ?, ?, ?)");
                Send.AddParameter("@Id", Id);
                Send.AddParameter("@CompanyId", CompanyId);
                Send.AddParameter("@BankType", (int)BankType);
                Send.AddParameter("@Date", Now);
                Send.AddParameter("@FileName", FileName);
                Send.AddParameter("@InvoiceCount", InvoiceNrs.Count);
                Send.ExecuteNonQuery();

                CQuery Sent = new CQuery(Transaction, "UPDATE " + TableInvoices + " SET tfStatus = ?, tfSendId = ? WHERE tfCompanyId = ? AND tfStatus = ?");
                Sent.AddParameter("@Status", (int)EEInvoiceStatus.SendSuccessful);
                Sent.AddParameter("@SendId", Id);
                Sent.AddParameter("@CompanyId", CompanyId);
                Sent.AddParameter("@CanSend", (int)EEInvoiceStatus.CanSend);
                Sent.ExecuteNonQuery();

                // The file is written last, so a failing write leaves the database as it was.
                File.WriteAllLines(FileName, Lines.ToArray(), Encoding.GetEncoding("ISO-8859-1"));

                Transaction.Commit();

                return Id;
            }
        }

        /// <summary>
        /// Puts each invoice's rows ("R" lines, from Fakturarad) after its "F" line.
        /// </summary>
        private List<string> AddRows(IDbTransaction Transaction, int CompanyId, List<int> InvoiceNrs, List<string> Lines)
        {
            List<string> Result = new List<string>();

            for (int i = 0; i < InvoiceNrs.Count; i++) {
                Result.Add(Lines[i]);

                CQuery Rows = new CQuery(Transaction, "SELECT tfArtikelnr, tfBeskrv, tfAntalenheterlev, tfPrisperenhet, tfMomssats FROM Fakturarad WHERE tfFtgID = ? AND tfFakturanr = ? ORDER BY tfFakturaradsnr");
                Rows.AddParameter("@CompanyId", CompanyId);
                Rows.AddParameter("@InvoiceNr", InvoiceNrs[i]);
                using (IDataReader Reader = Rows.ExecuteReader())
                    while (Reader.Read())
                        Result.Add(Line("R", Reader["tfArtikelnr"], Reader["tfBeskrv"], CConverter.Instance.ObjectToDouble(Reader["tfAntalenheterlev"], 0),
                            Money(Reader["tfPrisperenhet"]), CConverter.Instance.ObjectToDouble(Reader["tfMomssats"], 0)));
            }

            return Result;
        }

        /// <summary>
        /// One record: its fields joined by ";" (taken out of the texts), numbers with "." and
        /// dates as yyyy-MM-dd.
        /// </summary>
        private string Line(params object[] Fields)
        {
            string[] Texts = new string[Fields.Length];

            for (int i = 0; i < Fields.Length; i++) {
                object Field = Fields[i];
                if (Field is decimal)
                    Texts[i] = ((decimal)Field).ToString("0.00", CultureInfo.InvariantCulture);
                else if (Field is double)
                    Texts[i] = ((double)Field).ToString(CultureInfo.InvariantCulture);
                else
                    Texts[i] = CConverter.Instance.ObjectToString(Field, "").Replace(";", " ").Replace("\r", " ").Replace("\n", " ");
            }

            return string.Join(";", Texts);
        }

        private decimal Money(object Value)
        {
            return CConverter.Instance.ObjectToDecimal(Value, 0);
        }

        private string Date(object Value)
        {
            return Value is DateTime ? ((DateTime)Value).ToString("yyyy-MM-dd") : "";
        }
    }
}
