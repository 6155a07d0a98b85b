// Stands in for the SQL Server database server: listens on 127.0.0.1:PORT, speaks TDS to
// System.Data.SqlClient and keeps the data in a SQLite file.
// Usage: SqlServer --port 14330 --db data.db [--init schema.sql]
using System.Net;
using System.Net.Sockets;

namespace SqlServer
{
    static class Program
    {
        static int Main(string[] Args)
        {
            int Port = 14330;
            string File = "data.db", Init = null;
            for (int I = 0; I + 1 < Args.Length; I += 2) {
                switch (Args[I]) {
                    case "--port": Port = int.Parse(Args[I + 1]); break;
                    case "--db": File = Args[I + 1]; break;
                    case "--init": Init = Args[I + 1]; break;
                    default: Console.Error.WriteLine("Usage: SqlServer --port N --db FILE [--init FILE]"); return 2;
                }
            }
            // The init script lays the schema on a new database only.
            bool IsNew = !System.IO.File.Exists(File) || new FileInfo(File).Length == 0;
            if (Init != null && IsNew) {
                using (CDatabase Database = new CDatabase(File)) {
                    Database.Execute(System.IO.File.ReadAllText(Init), new Dictionary<string, object>(), Result => { }, (Type, Id) => { });
                }
            }
            TcpListener Listener = new TcpListener(IPAddress.Loopback, Port);
            Listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + Port + ", data in " + Path.GetFullPath(File));
            while (true) {
                TcpClient Client = Listener.AcceptTcpClient();
                Client.NoDelay = true;
                new Thread(() => new CTdsSession(Client, File).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
