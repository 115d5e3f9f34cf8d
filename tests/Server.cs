using System;
using System.Diagnostics;
using System.IO;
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

        public Server()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            m_Process = Process.Start(new ProcessStartInfo("mono", string.Join(" ", Path.Combine(DirectArcUpload.InstallPath, "iseries.exe"),
                port, Path.Combine(DirectArcUpload.InstallPath, "iseries.txt"), Storage)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string line = m_Process.StandardOutput.ReadLine(); if (line == null) throw new Exception("no server: " + m_Process.StandardError.ReadToEnd());
        }

        /// <summary>The file stored in the archive, with its index values.</summary>
        public string Stored(string archive, string fileName)
        {
            string path = Path.Combine(Storage, archive, fileName);
            return File.Exists(path) ? File.ReadAllText(path) + "|" + File.ReadAllText(path + ".idx").Replace(Environment.NewLine, ";") : null;
        }

        public void Dispose()
        {
            m_Process.Kill();
            m_Process.WaitForExit();
            if (Directory.Exists(Storage)) Directory.Delete(Storage, true);
        }
    }
}
