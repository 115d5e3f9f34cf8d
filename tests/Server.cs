using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Solvivia.DirectArchive;

namespace DirectArchivUpload.Tests
{
    /// <summary>
    /// The archive server stand-in bin/iseries.exe on a free port of 127.0.0.1, with its own
    /// storage folder.
    /// </summary>
    public sealed class Server : IDisposable
    {
        public readonly string Url;
        public readonly string Storage = Path.Combine(Path.GetTempPath(), "iseries-" + Guid.NewGuid().ToString("N"));
        private readonly Process m_Process;
        private readonly List<string> m_Log = new List<string>();

        public Server()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            m_Process = Process.Start(new ProcessStartInfo("mono", string.Join(" ", Path.Combine(DirectArcUpload.InstallPath, "iseries.exe"),
                port, Path.Combine(DirectArcUpload.InstallPath, "iseries.txt"), Storage)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            new System.Threading.Thread(() =>
            {
                for (string line; (line = m_Process.StandardOutput.ReadLine()) != null; )
                    lock (m_Log) m_Log.Add(line);
            }) { IsBackground = true }.Start();
            if (!Wait("listening")) throw new Exception("iseries.exe: " + m_Process.StandardError.ReadToEnd());
        }

        /// <summary>The file stored in the archive, with its index values.</summary>
        public string Stored(string archive, string fileName)
        {
            string path = Path.Combine(Storage, archive, fileName);
            return File.Exists(path) ? File.ReadAllText(path) + "|" + File.ReadAllText(path + ".idx").Replace(Environment.NewLine, ";") : null;
        }

        /// <summary>The server's log line of each upload it has answered so far.</summary>
        public string[] Uploads()
        {
            // The server answers one request after the other and logs each: once this request is
            // in the log, so are all before it.
            string marker = Guid.NewGuid().ToString("N");
            new WebClient().DownloadString(Url + "/cgi-bin/dwlogon.pgm?user=" + marker);
            Wait(marker);
            lock (m_Log) return m_Log.Where(l => l.Contains("COMMAND=UPLOAD")).ToArray();
        }

        private bool Wait(string text)
        {
            for (int i = 0; i < 200; i++, System.Threading.Thread.Sleep(50))
                lock (m_Log) if (m_Log.Any(l => l.Contains(text))) return true;
            return false;
        }

        public void Dispose()
        {
            m_Process.Kill();
            m_Process.WaitForExit();
            if (Directory.Exists(Storage)) Directory.Delete(Storage, true);
        }
    }
}
