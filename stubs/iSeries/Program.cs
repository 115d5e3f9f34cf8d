// Stand-in for the DirectArchiv CGI programs of the iSeries archive server.
// iseries.exe PORT DATAFILE STORAGEFOLDER: HTTP on 127.0.0.1:PORT, users and archives from DATAFILE,
// uploads stored under STORAGEFOLDER\ARCHIVE\FILENAME with their index values in FILENAME.idx.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace iSeries
{
    public static class Program
    {
        private static readonly Dictionary<string, string> s_Users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Archive name -> index name -> type.
        private static readonly Dictionary<string, Dictionary<string, string>> s_Archives =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> s_Sessions = new HashSet<string>();
        private static readonly Random s_Random = new Random();
        private static readonly string[] s_Keys = { "PGM", "APP", "SESSID", "COMMAND", "Archive", "FILENAME" };
        private static string s_Storage;

        public static void Main(string[] args)
        {
            foreach (string line in File.ReadAllLines(args[1]))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 3 && words[0] == "user")
                    s_Users[words[1]] = words[2];
                else if (words.Length >= 2 && words[0] == "archive")
                {
                    Dictionary<string, string> index = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 2; i < words.Length; i++)
                        index[words[i].Split(':')[0]] = words[i].Split(':')[1];
                    s_Archives[words[1]] = index;
                }
            }
            s_Storage = args[2];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("iseries listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer;
                try
                {
                    answer = Answer(context.Request);
                }
                catch (Exception ex)
                {
                    answer = "ERROR=" + ex.Message;
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + answer);
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = answer.StartsWith("<") ? "text/xml" : "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static string Answer(HttpListenerRequest request)
        {
            Dictionary<string, string> query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in request.Url.Query.TrimStart('?').Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    query[Unescape(pair.Substring(0, eq))] = Unescape(pair.Substring(eq + 1));
            }
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            if (path == "/cgi-bin/dwlogon.pgm")
            {
                string password;
                if (!query.ContainsKey("user") || !s_Users.TryGetValue(query["user"], out password) || Get(query, "password") != password)
                    return "ERROR=Benutzer oder Kennwort falsch";
                StringBuilder sess = new StringBuilder();
                while (sess.Length < 24)
                    sess.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"[s_Random.Next(36)]);
                s_Sessions.Add(sess.ToString());
                return "SESS=" + sess;
            }
            if (path != "/cgi-bin/dwcgi.pgm")
                return "ERROR=Unbekanntes Programm " + request.Url.AbsolutePath;
            if (!s_Sessions.Contains(Get(query, "SESSID")))
                return "ERROR=Sitzung ungültig";
            string archive = Get(query, "Archive").Length == 0 ? "INBOX" : Get(query, "Archive");
            Dictionary<string, string> fields;
            if (!s_Archives.TryGetValue(archive, out fields))
                return "ERROR=Archiv " + archive + " unbekannt";
            string command = Get(query, "COMMAND").ToUpperInvariant();
            if (command == "GETINDEX")
            {
                StringBuilder xml = new StringBuilder("<indexlist>");
                foreach (KeyValuePair<string, string> field in fields)
                    xml.Append("<idx><n>" + field.Key + "</n><t>" + field.Value + "</t></idx>");
                return xml.Append("</indexlist>").ToString();
            }
            if (command != "UPLOAD")
                return "ERROR=Unbekanntes Kommando " + command;
            string fileName = Path.GetFileName(Get(query, "FILENAME"));
            if (fileName.Length == 0)
                return "ERROR=Dateiname fehlt";
            StringBuilder values = new StringBuilder();
            foreach (KeyValuePair<string, string> value in query)
            {
                if (Array.Exists(s_Keys, k => k.Equals(value.Key, StringComparison.OrdinalIgnoreCase)))
                    continue;
                string type;
                if (!fields.TryGetValue(value.Key, out type))
                    return "ERROR=Indexfeld " + value.Key + " gibt es im Archiv " + archive + " nicht";
                if (!Fits(value.Value, type))
                    return "ERROR=Wert " + value.Value + " passt nicht zum Typ " + type + " des Indexfelds " + value.Key;
                values.AppendLine(value.Key.ToUpperInvariant() + "=" + value.Value);
            }
            string folder = Path.Combine(s_Storage, archive.ToUpperInvariant());
            Directory.CreateDirectory(folder);
            using (FileStream file = File.Create(Path.Combine(folder, fileName)))
                request.InputStream.CopyTo(file);
            File.WriteAllText(Path.Combine(folder, fileName + ".idx"), values.ToString());
            return "OK";
        }

        private static string Get(Dictionary<string, string> query, string key)
        {
            string value;
            return query.TryGetValue(key, out value) ? value : "";
        }

        private static string Unescape(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        private static bool Fits(string value, string type)
        {
            DateTime t;
            switch (type)
            {
                case "N": return Regex.IsMatch(value, @"^\d+$");
                case "D": return DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out t);
                case "T": return DateTime.TryParseExact(value, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t);
                case "4": return DateTime.TryParseExact(value, "HHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out t);
                case "L": return value == "0" || value == "1";
                default: return true;
            }
        }
    }
}
