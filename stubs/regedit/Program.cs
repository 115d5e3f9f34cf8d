// Stand-in for regedit.exe, with the switches that the options window uses:
//   regedit.exe /e FILE KEY   writes KEY with all its subkeys and values as a REGEDIT5 .reg file
//   regedit.exe /i FILE       reads such a file back into the registry
// Value kinds: strings and dwords.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace regedit
{
    public static class Program
    {
        private const string HEADER = "Windows Registry Editor Version 5.00";

        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[0].Equals("/e", StringComparison.OrdinalIgnoreCase))
            {
                using (RegistryKey key = Open(args[2], false))
                {
                    if (key == null) return 1;
                    StringBuilder reg = new StringBuilder(HEADER + "\r\n");
                    Export(key, args[2].TrimEnd('\\'), reg);
                    File.WriteAllText(args[1], reg.ToString(), Encoding.Unicode);
                }
                return 0;
            }
            if (args.Length == 2 && args[0].Equals("/i", StringComparison.OrdinalIgnoreCase))
            {
                RegistryKey key = null;
                foreach (string line in File.ReadAllLines(args[1]))
                {
                    Match m;
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        if (key != null) key.Close();
                        key = Open(line.Substring(1, line.Length - 2), true);
                    }
                    else if (key != null && (m = Regex.Match(line, "^\"((?:[^\"\\\\]|\\\\.)*)\"=(?:\"((?:[^\"\\\\]|\\\\.)*)\"|dword:([0-9a-fA-F]{8}))$")).Success)
                    {
                        string name = Unescape(m.Groups[1].Value);
                        if (m.Groups[3].Success)
                            key.SetValue(name, unchecked((int)Convert.ToUInt32(m.Groups[3].Value, 16)));
                        else
                            key.SetValue(name, Unescape(m.Groups[2].Value));
                    }
                }
                if (key != null) key.Close();
                return 0;
            }
            Console.Error.WriteLine("regedit.exe /e FILE KEY | /i FILE");
            return 2;
        }

        /// <summary>Opens a key given with its hive's name; creates it when asked to write.</summary>
        private static RegistryKey Open(string path, bool write)
        {
            int slash = path.IndexOf('\\');
            string hive = slash < 0 ? path : path.Substring(0, slash);
            string sub = slash < 0 ? "" : path.Substring(slash + 1);
            // Any hive name other than HKEY_LOCAL_MACHINE and HKEY_USERS, HKEY_CLASSES_ROOT for
            // one, opens HKEY_CURRENT_USER in this stub, whereas regedit.exe works on the hive
            // that is named.
            RegistryKey root = hive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine
                             : hive == "HKEY_USERS" ? Registry.Users : Registry.CurrentUser;
            return write ? root.CreateSubKey(sub) : root.OpenSubKey(sub);
        }

        private static void Export(RegistryKey key, string path, StringBuilder reg)
        {
            reg.Append("\r\n[" + path + "]\r\n");
            foreach (string name in key.GetValueNames())
            {
                object value = key.GetValue(name);
                reg.Append("\"" + Escape(name) + "\"=");
                // Every value that is not an int is written as its ToString text in quotes, and
                // the default value as "", whereas regedit.exe writes binary, expandable and
                // multi-string values in hex forms and the default value as @=.
                if (value is int)
                    reg.Append("dword:" + ((int)value).ToString("x8") + "\r\n");
                else
                    reg.Append("\"" + Escape(value.ToString()) + "\"\r\n");
            }
            foreach (string name in key.GetSubKeyNames())
            {
                using (RegistryKey sub = key.OpenSubKey(name))
                    Export(sub, path + "\\" + name, reg);
            }
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\(.)", "$1");
        }
    }
}
