/*
 * Gathers the values the GarveVik code shares: the version string, file names for a database id
 * and temporary documents, BgMax and inventory switches, file-dialog filters and table names. It
 * derives from BELRATIA.CConstants and is abstract, so it only serves as a holder of static
 * members.
 */
using System.Text;

namespace GarveVik
{
    abstract class CConstants : BELRATIA.CConstants
    {
        /// <summary>
        /// As a const, this string is copied into any assembly compiled against it;
        /// COperator.Version hands it to COM callers.
        /// </summary>
        public const string Version = "1.2.6";
        public const string AlvimexUrl = "http://www.alvimex.example";

        public const int SpecialAccountIn = 17;
        public const int SpecialAccountOut = 7;

        public const string PathDatabaseId = "DBID.txt";
        public const string PathTemporaryPdf = "TemporaryDocument.pdf";
        public const string PathTemporaryXls = "TemporaryDocument.xls";

        public static readonly bool CompactEInvoice = true;
        public static readonly bool AllowBgMaxZeroSum = true;
        public static readonly bool ShowNewInventoryDialog = true;
        public static readonly bool ShowOldInventoryDialog = false;
        /// <summary>
        /// Encoding.Default depends on the runtime and the machine, so the same BgMax file can
        /// decode differently elsewhere.
        /// </summary>
        public static readonly Encoding BgMaxEncoding = Encoding.Default;

        /// <summary>
        /// Each filter is a description|pattern pair as file dialogs expect; the _All variants
        /// chain two pairs so the specific type comes first and all files second.
        /// </summary>
        public const string Filter_All = "Alla Filer (*.*)|*.*";
        public const string Filter_BgMax = "BgMax Filer (*.txt)|*.txt";
        public const string Filter_Excel = "Excel Filer (*.xls)|*.xls";
        public const string Filter_BgMax_All = "BgMax Filer (*.txt)|*.txt|Alla Filer (*.*)|*.*";
        public const string Filter_Excel_All = "Excel Filer (*.xls)|*.xls|Alla Filer (*.*)|*.*";

        public const string TableUsers = "regAnvandare";
        public const string TableArticles = "regArtiklar";
        public const string TableOlfTransactions = "OLF_Transactions";
        public const string TableOlfInventory = "OLF_Inventory";
    }
}
