// Test helper: the SQL Server stand-in with GarveVik's schema, the operator as the host joins it,
// and the rows of the business application (companies, customers, invoices, users) the jobs read.
using System;
using System.Data.SqlClient;
using System.IO;
using GarveVik;
using Tests;

namespace GarveVikTests
{
    public class CMeldabexDatabase : CSqlServerFixture
    {
        public CMeldabexDatabase() : base("004_GarveVik/Database/Schema.sql") { }

        /// <summary>A new, empty folder for the files a job writes.</summary>
        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "garvevik-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public COperator Operator(int CompanyId = 1)
        {
            return new COperator { ConnectionString = OleDbConnectionString, CompanyId = CompanyId, DisplayErrorMessage = false };
        }

        /// <summary>Runs Sql with Values as @p0, @p1, ... and returns the first value of its answer.</summary>
        public object Scalar(string Sql, params object[] Values)
        {
            using (var Connection = new SqlConnection(ConnectionString))
            using (var Command = new SqlCommand(Sql, Connection)) {
                Connection.Open();
                for (int I = 0; I < Values.Length; I++) Command.Parameters.AddWithValue("@p" + I, Values[I] ?? DBNull.Value);
                object Value = Command.ExecuteScalar();
                return Value == DBNull.Value ? null : Value;
            }
        }

        /// <summary>An own company (regEgnaUppgifter) with its bank giro and its two special accounts.</summary>
        public void Company(int Id, string BankGiro)
        {
            Scalar("INSERT INTO regEgnaUppgifter (tfID, tfNamn, tfOrgNr, tfBankgiro, tfProvision, tfArtAngeFarg, tfArtAngeStorlek, tfKanSankaPris, tfFarGeRabatt, tfFskatt, tfLandkod) VALUES (@p0, @p1, '556000-1234', @p2, 0, 0, 0, 0, 0, 0, 'SE')", Id, "Företag " + Id, BankGiro);
            Scalar("INSERT INTO regKontoNr (tfKontoNr, tfFtgID, tfStatus) VALUES (1930, @p0, 17)", Id);
            Scalar("INSERT INTO regKontoNr (tfKontoNr, tfFtgID, tfStatus) VALUES (1510, @p0, 7)", Id);
        }

        public void Invoice(int CompanyId, int Nr, decimal Total, decimal Paid)
        {
            Scalar("INSERT INTO Faktura (tfFakturaNr, tfFtgID, tfFakturadatum, tfFörfallodatum, tfKundId, tfKundnamn, tfSummaexkl, tfSummamoms, tfSummainkl, tfÖresutjämning, tfBetalt, tfFakturastatus, tfFakturajournalförd, tfInbetalningsjournalförd, tfSlutbetald, tfUtredning, tfAvtal, tfAutogiro, tfAntalFoljesedlar) " +
                "VALUES (@p0, @p1, '2026-01-02', '2026-02-01', 'K1', 'Kund; Ett', @p2, @p3, @p4, 0, @p5, 3, 0, 0, 0, 0, 0, 0, 0)", Nr, CompanyId, Total * 0.8m, Total * 0.2m, Total, Paid);
        }

        /// <summary>A customer (regForetag) and its id.</summary>
        public int Customer(string FirstName, string LastName, string CardCode, int? ParentId = null)
        {
            return Convert.ToInt32(Scalar("INSERT INTO regForetag (tfNamn, tfNamn2, tfGammaltNr, tfLankTill, tfAtgardas, tfEfterKrav, tfFakturaAvg, tfPaminnelseAvg, tfRanteFaktureras, tfRinglistaBehandlad, tfSaljbar, tfLandkod, tfAutogiro, tfSamfakturering, tfExpedAvg) " +
                "VALUES (@p0, @p1, @p2, @p3, 0, 0, 0, 0, 0, 0, 0, 'SE', 0, 0, 0); SELECT SCOPE_IDENTITY()", FirstName, LastName, CardCode, ParentId));
        }

        public void User(string Id, string UserName, string Password)
        {
            Scalar("INSERT INTO regAnvandare (tfId, tfENamn, tfLösenord, tfProvisionsLon, tfAdmin, tfLjudVidMeddelande, tfInaktiverad, tfFtgID, tfGruppID, tfSpecialBehorigheter, tfReceivesAttestEmail, tfReceivesResultUnitEmail) VALUES (@p0, @p1, @p2, 0, 0, 0, 0, 1, 1, 0, 0, 0)", Id, UserName, Password);
        }
    }
}
