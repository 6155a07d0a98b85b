// Test helper: starts a stand-in server (stubs/SqlServer, stubs/Camera, stubs/CodeGen, aiosmtpd) on a free loopback
// port, waits until it listens, and stops it at Dispose.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    public class CStandIn : IDisposable
    {
        /// <summary>
        /// The started server process; Dispose stops it.
        /// </summary>
        private readonly Process Server;

        /// <summary>
        /// Chosen in the constructor before the process starts, and passed to it through {0}.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>The repository's root folder, where EnterpriseApplications.sln is.</summary>
        public static string Root
        {
            get
            {
                // Walks up from the test binaries' folder until it finds a folder that holds the
                // solution file.
                DirectoryInfo Directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(Directory.FullName, "EnterpriseApplications.sln"))) Directory = Directory.Parent;
                return Directory.FullName;
            }
        }

        /// <summary>A stand-in built by the solution: stubs/NAME/bin/Debug/net10.0/NAME.dll.</summary>
        public static string StubDll(string Name)
        {
            string Dll = Path.Combine(Root, "stubs", Name, "bin", "Debug", "net10.0", Name + ".dll");
            // Fails with a build hint instead of a start-up timeout when the stub has not been
            // built.
            if (!File.Exists(Dll)) throw new FileNotFoundException("Build the solution first: " + Dll);
            return Dll;
        }

        /// <summary>Arguments: {0} is the port.</summary>
        public CStandIn(string FileName, string Arguments)
        {
            // Port 0 lets the OS pick a free loopback port; the listener is stopped at once so the
            // server can bind that port.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            Server = Process.Start(new ProcessStartInfo(FileName, string.Format(Arguments, Port)) { UseShellExecute = false });
            // Polls every 100 ms for up to 30 seconds and returns on the first successful connect.
            for (DateTime Until = DateTime.Now.AddSeconds(30); ; Thread.Sleep(100)) {
                try {
                    using (new TcpClient("127.0.0.1", Port)) return;
                }
                catch (SocketException) {
                    // A refused connect is expected while the server starts; an exited process or
                    // a passed deadline ends the wait with an error.
                    if (Server.HasExited || DateTime.Now > Until) throw new InvalidOperationException(FileName + " " + Arguments + " did not start on port " + Port + ".");
                }
            }
        }

        public virtual void Dispose()
        {
            // Only a running process is killed; WaitForExit then waits until it is gone before the
            // handle is disposed.
            if (!Server.HasExited) Server.Kill();
            Server.WaitForExit();
            Server.Dispose();
        }
    }

    /// <summary>Debian's aiosmtpd with a Maildir mailbox.</summary>
    public class CSmtpServer : CStandIn
    {
        private readonly string Mailbox;

        /// <summary>
        /// Each instance gets a new mailbox folder under the temp path.
        /// </summary>
        public CSmtpServer() : this(Path.Combine(Path.GetTempPath(), "smtp-" + Guid.NewGuid().ToString("N"))) { }

        /// <summary>
        /// Runs the aiosmtpd module on the chosen port, with its Mailbox handler writing into that
        /// folder.
        /// </summary>
        private CSmtpServer(string Mailbox) : base("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox " + Mailbox) { this.Mailbox = Mailbox; }

        /// <summary>The delivered messages.</summary>
        public string[] Messages
        {
            // Delivered messages are the files in the mailbox's new folder.
            get { return Directory.GetFiles(Path.Combine(Mailbox, "new")).Select(File.ReadAllText).ToArray(); }
        }

        /// <summary>The one delivered message with this subject.</summary>
        public string Message(string Subject)
        {
            // Single throws unless exactly one message has that subject header line.
            return Messages.Single(Text => Text.Contains("Subject: " + Subject + "\n"));
        }

        public override void Dispose()
        {
            base.Dispose();
            // The mailbox is deleted only after the server has stopped.
            Directory.Delete(Mailbox, true);
        }
    }
}
