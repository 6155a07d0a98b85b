// Test helper: starts the SQL Server stand-in (stubs/SqlServer) on a free loopback port with a new
// SQLite file (optionally laid by an init script) and stops it at Dispose. Use it as an xunit class
// fixture, or derive one that passes the script, e.g. base("004_GarveVik/Database/Schema.sql").
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    public class CSqlServerFixture : IDisposable
    {
        #region Private Members

        private static readonly object BuildLock = new object();
        private readonly Process Server;

        #endregion

        #region Properties

        public int Port { get; private set; }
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

        #endregion

        #region Constructors

        public CSqlServerFixture() : this(null) { }

        /// <summary>InitScript is a T-SQL file, relative to the repository root, run on the new database.</summary>
        protected CSqlServerFixture(string InitScript, string Catalog = "meldabex")
        {
            this.Catalog = Catalog;
            string Root = FindRoot();
            string Project = Path.Combine(Root, "stubs", "SqlServer", "SqlServer.csproj");
            string Dll = Path.Combine(Root, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
            lock (BuildLock) {
                if (!File.Exists(Dll)) {
                    using (Process Build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + Project + "\"") { UseShellExecute = false, WorkingDirectory = Root })) {
                        Build.WaitForExit();
                    }
                }
            }
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            DatabaseFile = Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid().ToString("N") + ".db");
            string Arguments = "\"" + Dll + "\" --port " + Port + " --db \"" + DatabaseFile + "\"";
            if (InitScript != null) Arguments += " --init \"" + Path.Combine(Root, InitScript) + "\"";
            Server = Process.Start(new ProcessStartInfo("dotnet", Arguments) { UseShellExecute = false });
            for (DateTime Until = DateTime.Now.AddSeconds(30); ; Thread.Sleep(100)) {
                try {
                    using (TcpClient Client = new TcpClient()) Client.Connect(IPAddress.Loopback, Port);
                    return;
                }
                catch (SocketException) {
                    if (Server.HasExited || DateTime.Now > Until) throw new InvalidOperationException("The SQL Server stand-in did not start on port " + Port + ".");
                }
            }
        }

        #endregion

        #region Methods

        private static string FindRoot()
        {
            DirectoryInfo Directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (Directory != null && !File.Exists(Path.Combine(Directory.FullName, "EnterpriseApplications.sln"))) Directory = Directory.Parent;
            if (Directory == null) throw new DirectoryNotFoundException("EnterpriseApplications.sln not found above " + AppDomain.CurrentDomain.BaseDirectory);
            return Directory.FullName;
        }

        public void Dispose()
        {
            if (!Server.HasExited) Server.Kill();
            Server.WaitForExit();
            Server.Dispose();
            File.Delete(DatabaseFile);
        }

        #endregion
    }
}
