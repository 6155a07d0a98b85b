 /*
  * Writes a one-line agreement file for a customer into a folder named in the Karma.Settings
  * table. UpdateCustomerAgreement reads the customer's name, card code and agreement status, and
  * rejects a customer that has no agreed or exported status, no name or no numeric card code.
  * Unless the IgnoreMeldabexDeals setting is "1", it then looks up an active deal for the top
  * company of the customer's parent chain, found by GetDealCustomerId. The deal's end date caps
  * the access period, and no deal turns the line into a removal. The file is written either
  * directly or through a share connected with credentials taken from the settings.
  */
 using Alvimex;
using Alvimex.Common;
using Alvimex.Data;
using Alvimex.Exceptions;
using Alvimex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace GarveVik.Operations.Karma
{
    /// <summary>
    /// Its only field is the SafeString expression, so one shared instance reached through Instance
    /// serves all callers.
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

        /// <summary>
        /// The CLR runs this holder's static constructor once, on first access to
        /// CSingleton.Instance, so the COperator is created lazily and only once per application
        /// domain.
        /// </summary>
        private static class CSingleton
        {
            public static readonly COperator Instance;

            static CSingleton()
            {
                Instance = new COperator();
            }
        }

        #endregion

        /// <summary>
        /// Validates the customer and writes the agreement file, and every failure throws CError.
        /// The one exception is a status other than agreed or exported when IgnoreInvalidCustomers
        /// is true: the method then returns without writing anything. All settings and the deal are
        /// read through the same Connection.
        /// </summary>
        public void UpdateCustomerAgreement(
            IDbConnection Connection,
            int CustomerId,
            int CompanyId,
            bool IgnoreInvalidCustomers)
        {
            string Select = string.Join(", ", new List<string>() {
                "C.[tfNamn] AS [FirstName]", "C.[tfNamn2] AS [LastName]", "C.[tfGammaltNr] AS [Code]", "U.[AgreementStatus] AS [Status]"
            });

            // Name and code come from regForetag, and the status comes from the joined Karma.Users
            // row whose MeldabexCustomerId matches. A null result is treated below as an unknown
            // customer.
            var Customer = CConnection.ExecuteObject(Connection, string.Format(@"
                SELECT TOP 1 {0}
                FROM [regForetag] AS C
                LEFT JOIN [Karma.Users] AS U ON C.[tfID] = U.[MeldabexCustomerId]
                WHERE C.[tfID] = {1}
            ", Select, CustomerId), Reader => {
                // The ?? fallbacks keep these fields non-null for the emptiness checks and for
                // Regex.Replace below.
                string FirstName = Reader["FirstName"].ToSafeString() ?? "";
                string LastName = Reader["LastName"].ToSafeString() ?? "";
                string CardCode = Reader["Code"].ToSafeString() ?? "";
                // A missing Karma.Users row (LEFT JOIN) gives a null status, which maps to Idle
                // and so fails the agreement check below.
                int? StatusValue = Reader["Status"].ToSafeInt32();
                EAgreementStatus Status = StatusValue.HasValue ? (EAgreementStatus)StatusValue.Value : EAgreementStatus.Idle;

                return new { 
                    FirstName, LastName, Code = CardCode, Status
                };
            });

            if (Customer == null) throw new CError("Kunde inte hitta kunden!");

            // Only Agreed and Exported pass; any other status, including the Idle fallback for a
            // missing row, is rejected.
            if (!Customer.Status.ContainedIn(new[] { EAgreementStatus.Agreed, EAgreementStatus.Exported })) {
                if (IgnoreInvalidCustomers) return;

                throw new CError("Kunden saknar accepterat avtal!");
            }

            // Empty parts are skipped when joining, so a customer with only a last name still gets
            // a name; with both parts empty the check below throws.
            string Name = Alvimex.CCommon.Instance.JoinNonEmpty(" ", Customer.FirstName, Customer.LastName);

            if (string.IsNullOrEmpty(Name)) throw new CError("Kunden saknar namn!");

            // Keeps only digits, so a card code such as "AB-0012 34" becomes "001234"; a code with
            // no digits throws below.
            string Code = Regex.Replace(Customer.Code, "[^0-9]+", "");

            if (string.IsNullOrEmpty(Code)) throw new CError("Kunden saknar RFID-kort!");

            bool Remove = false;
            DateTime Now = DateTime.Now;

            // Only the exact value "1" skips the deal lookup; a missing setting leaves the lookup
            // on.
            bool IgnoreMeldabexDeals = GetKarmaSetting(Connection, "IgnoreMeldabexDeals") == "1";
            // The deal is looked up on the root company of the customer's parent chain, not on the
            // customer itself.
            int? CustomerIdFromDeal = GetDealCustomerId(Connection, CustomerId);
            DateTime? MaximumToDate = null;

            if (!IgnoreMeldabexDeals) {
                // Picks an active deal that has not ended. The ordering puts open-ended deals before
                // dated ones, and the latest end date first.
                var Deal = CConnection.ExecuteObject(Connection, string.Format(@"
                    SELECT TOP 1 {0} FROM [AvtalHuvud] AS D WHERE {1} ORDER BY {2}
                ", string.Join(", ", new[] {
                    "D.[tfSlutDatum]"
                }), string.Join(" AND ", new[] {
                    string.Format("D.[tfKundNr] = {0}", CustomerIdFromDeal), 
                    string.Format("D.[tfStatus] = {0}", (int)EDealStatus.Active), 
                    string.Format("(D.[tfSlutDatum] IS NULL OR '{0:yyyy-MM-dd HH:mm:ss}' <= D.[tfSlutDatum])", Now.Date)
                }), string.Join(", ", new[] {
                    "(CASE WHEN D.[tfSlutDatum] IS NOT NULL THEN 0 ELSE 1 END) DESC",
                    "D.[tfSlutDatum] DESC"
                })), Reader => {
                    return new { 
                        ToDate = Reader["tfSlutDatum"].ToSafeDateTime()
                    };
                });

                // With an active deal, its end date passed through ToUpperBound caps the period;
                // with no deal, the customer is written as a removal.
                if (Deal != null) {
                    MaximumToDate = Deal.ToDate.ToUpperBound();
                } else {
                    Remove = true;
                }
            }

            DateTime FromDate = Now.StripTime();
            // Without a capping date, the period runs from today to 100 years later.
            DateTime ToDate = MaximumToDate ?? FromDate.AddYears(100);
            string Access = "karma";
            // ISO-8859-1 stores å, ä and ö as single bytes in the file.
            Encoding Encoding = Encoding.GetEncoding("ISO-8859-1");
            string AgreementFilePath = GetKarmaSetting(Connection, "AgreementFilePath", "");
            string AgreementFileDomain = GetKarmaSetting(Connection, "AgreementFileDomain", "");
            string AgreementFileUserName = GetKarmaSetting(Connection, "AgreementFileUserName", "");
            string AgreementFilePassword = GetKarmaSetting(Connection, "AgreementFilePassword", "");
            // The name is built before the path checks below but used only after them. It has
            // one-second resolution, so two calls for the same customer within one second hit the
            // exists check and throw.
            string FileName = Path.Combine(AgreementFilePath, string.Format("KarmaZO-{0}-{1:yyyyMMddHHmmss}.vaka", CustomerId, Now));

            if (string.IsNullOrEmpty(AgreementFilePath)) throw new CError("Sökvägen till mappen saknas!");

            if (!Directory.Exists(AgreementFilePath)) throw new CError("Kunde inte hitta sökvägen till mappen!");

            if (File.Exists(FileName)) throw new CError("En fil med samma namn existerar redan!");

            // Writes one comma-separated line: A or D, the digit code fitted by CropLeftAndPadLeft
            // with '0' to length 13, then access, from, to and name. A removal line keeps only the
            // flag and the code and leaves the other four fields empty. SafeString removes commas
            // so that each value stays in its own field.
            Action Action = () => {
                File.WriteAllLines(FileName, new [] { 
                    string.Join(",", new[] {
                        !Remove ? "A" : "D", SafeString(Code, null, false).CropLeftAndPadLeft(13, '0'), 
                        !Remove ? SafeString(Access, 32, false) : "", !Remove ? FromDate.ToString("yyyy-MM-dd HH:mm") : "", 
                        !Remove ? ToDate.ToString("yyyy-MM-dd HH:mm") : "", !Remove ? SafeString(Name, 32, true) : ""
                    })
                }, Encoding);
            };

            // Credentials are used only when domain, user name and password are all set; otherwise
            // the folder is written with the process's own rights. A failed connection throws with
            // the share's LastError code.
            if (
                !string.IsNullOrEmpty(AgreementFileDomain) && 
                !string.IsNullOrEmpty(AgreementFileUserName) && 
                !string.IsNullOrEmpty(AgreementFilePassword)
            ) {
                using (var Share = new External.UNCAccessWithCredentials()) {
                    if (Share.NetUseWithCredentials(AgreementFilePath, AgreementFileUserName, AgreementFileDomain, AgreementFilePassword)) {
                        Action();
                    } else {
                        throw new CError(string.Format("Kunde inte komma åt avtalsmappen (fel #{0})!", Share.LastError));
                    }
                }
            } else {
                Action();
            }
        }

        /// <summary>
        /// Follows the tfLankTill links from the customer up to its topmost parent and returns that
        /// id, or the customer's own id when it has no parent. Visited stops a loop: if A links to
        /// B and B links back to A, the walk goes A, then B, finds A already visited and returns A.
        /// A null CustomerId returns null.
        /// </summary>
        private int? GetDealCustomerId(IDbConnection Connection, int? CustomerId) {
            if (CustomerId == null) return null;
            
            int Id = CustomerId.Value;
            var Visited = new HashSet<int>();

            while (!Visited.Contains(Id)) {
                var ParentCompany = CConnection.ExecuteObject(Connection, string.Format(@"
                    SELECT TOP 1 PC.[tfID] FROM [regForetag] AS C INNER JOIN [regForetag] AS PC ON C.[tfLankTill] = PC.[tfID] WHERE C.[tfID] = {0}
                ", Id), Reader => {
                    return new {
                       Id = Reader["tfID"].ToSafeInt32().Value
                    };
                });

                if (ParentCompany == null) break;

                Visited.Add(Id);

                Id = ParentCompany.Id;
            }

            return Id;
        }

        /// <summary>
        /// Returns the Value of the first Karma.Settings row with that Name, or DefaultValue when
        /// the query yields null. The name passes through SqlValue before it is placed in the SQL
        /// text.
        /// </summary>
        private string GetKarmaSetting(IDbConnection Connection, string Name, string DefaultValue = null) {
            return (string)Connection.ExecuteScalar(string.Format(@"
                SELECT TOP 1 S.[Value] FROM [Karma.Settings] AS S WHERE S.[Name] = {0}
            ", Name.SqlValue(true))) ?? DefaultValue;
        }

        /// <summary>
        /// Matches runs of anything other than ASCII letters, å, ä, ö, digits and whitespace.
        /// </summary>
        private Regex SafeStringExpression = new Regex(@"[^a-zåäöA-ZÅÄÖ0-9\s]+");

        /// <summary>
        /// Always drops commas, since the file line is comma-separated. With VerySafe it also turns
        /// á, é, ó and ú into plain vowels and strips everything else the expression matches, so
        /// "José, Ñandú" becomes "Jose andu". MaxLength crops before the final trim, so the result
        /// can be shorter than MaxLength.
        /// </summary>
        private string SafeString(string String, int? MaxLength, bool VerySafe) {
            String = (String ?? "").Replace(",", "");

            if (VerySafe) {
                String = String.Replace("á", "a");
                String = String.Replace("é", "e");
                String = String.Replace("ó", "o");
                String = String.Replace("ú", "u");

                String = SafeStringExpression.Replace(String, "").Trim();
            }

            return (MaxLength != null ? String.Crop(MaxLength.Value) : String).Trim();
        }
    }
}
