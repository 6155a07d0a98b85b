// Test helper: starts the SQL Server stand-in (stubs/SqlServer) on a free loopback port with a new
// SQLite file (optionally laid by an init script) and stops it at Dispose. Use it as an xunit class
// fixture, or derive one that passes the script, e.g. base("004_GarveVik/Database/Schema.sql").
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;

namespace Tests
{
    public class CSqlServerFixture : CStandIn
    {
        #region Properties

        public string DatabaseFile { get; private set; }
        public string Catalog { get; private set; }

        /// <summary>The SqlClient connection string (LINQ to SQL, SqlConnection).</summary>
        public string ConnectionString
        {
            get { return "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + Catalog + ";User ID=sa;Password=x"; }
        }

        /// <summary>The OLE DB connection string the COM client hands to GarveVik.</summary>
        public string OleDbConnectionString
        {
            get { return "Provider=SQLOLEDB;" + ConnectionString; }
        }

        private static string OdbcDriver;

        /// <summary>
        /// The ODBC connection string through FreeTDS's driver: by the name Debian registers in
        /// /etc/odbcinst.ini or, where that does not load, by its library in /usr/lib/MACHINE/odbc (x86_64-linux-gnu,
        /// aarch64-linux-gnu, ...).
        /// </summary>
        public string OdbcConnectionString
        {
            get
            {
                if (OdbcDriver == null) {
                    OdbcDriver = "{FreeTDS}";
                    try { using (var Connection = new OdbcConnection(OdbcConnectionString)) Connection.Open(); }
                    catch (OdbcException) { OdbcDriver = Directory.GetDirectories("/usr/lib").Select(Folder => Path.Combine(Folder, "odbc", "libtdsodbc.so")).First(File.Exists); }
                }
                return "Driver=" + OdbcDriver + ";Server=127.0.0.1;Port=" + Port + ";Database=" + Catalog + ";UID=sa;PWD=x;TDS_Version=7.4";
            }
        }

        #endregion

        #region Constructors

        public CSqlServerFixture() : this(null) { }

        /// <summary>InitScript is a T-SQL file, relative to the repository root, run on the new database.</summary>
        protected CSqlServerFixture(string InitScript, string Catalog = "meldabex")
            : this(InitScript, Catalog, Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid().ToString("N") + ".db")) { }

        private CSqlServerFixture(string InitScript, string Catalog, string DatabaseFile)
            : base("dotnet", "\"" + StubDll("SqlServer") + "\" --port {0} --db \"" + DatabaseFile + "\""
                + (InitScript == null ? "" : " --init \"" + Path.Combine(Root, InitScript) + "\""))
        {
            this.Catalog = Catalog;
            this.DatabaseFile = DatabaseFile;
        }

        #endregion

        #region Methods

        public override void Dispose()
        {
            base.Dispose();
            File.Delete(DatabaseFile);
        }

        #endregion
    }
}
