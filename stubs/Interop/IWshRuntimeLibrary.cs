// Stand-in for the Windows Script Host's shortcuts (WScript.Shell, IWshRuntimeLibrary interop):
// Save writes the shortcut's properties as text at its path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string path)
        {
            return new Shortcut { m_Path = path };
        }

        private class Shortcut : IWshShortcut
        {
            internal string m_Path;
            public string TargetPath { get; set; }
            public string Arguments { get; set; }
            public string WorkingDirectory { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                // Writes the properties as plain text lines, unlike WSH's Save, which writes a
                // binary .lnk shell link.
                File.WriteAllLines(m_Path, new[] { "TargetPath=" + TargetPath, "Arguments=" + Arguments,
                    "WorkingDirectory=" + WorkingDirectory, "IconLocation=" + IconLocation });
            }
        }
    }
}
