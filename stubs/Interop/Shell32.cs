// Stand-in for the Windows shell (Shell.Application, Shell32 interop): the detail columns of
// a folder with German headers, and each file's real values.
using System;
using System.IO;

namespace Shell32
{
    public class ShellClass
    {
        public Folder NameSpace(object dir)
        {
            return new Folder(dir.ToString());
        }
    }

    public class FolderItem
    {
        internal FileInfo File;
    }

    public class Folder
    {
        private static readonly string[] Headers =
            { "Name", "Größe", "Elementtyp", "Änderungsdatum", "Erstelldatum", "Letzter Zugriff", "Attribute" };
        private readonly string m_Path;

        internal Folder(string path)
        {
            m_Path = path;
        }

        public FolderItem ParseName(string name)
        {
            FileInfo file = new FileInfo(Path.Combine(m_Path, name));
            return file.Exists ? new FolderItem { File = file } : null;
        }

        /// <summary>The column's header for a null item, else the item's value in that column.</summary>
        public string GetDetailsOf(object item, int column)
        {
            if (column < 0 || column >= Headers.Length) return "";
            FileInfo f = item == null ? null : ((FolderItem)item).File;
            if (f == null) return Headers[column];
            switch (column)
            {
                case 0: return f.Name;
                case 1: return ((f.Length + 1023) / 1024) + " KB";
                case 2: return f.Extension.TrimStart('.').ToUpperInvariant() + "-Datei";
                case 3: return f.LastWriteTime.ToString("dd.MM.yyyy HH:mm");
                case 4: return f.CreationTime.ToString("dd.MM.yyyy HH:mm");
                case 5: return f.LastAccessTime.ToString("dd.MM.yyyy HH:mm");
                default: return ((f.Attributes & FileAttributes.ReadOnly) != 0 ? "R" : "") + ((f.Attributes & FileAttributes.Archive) != 0 ? "A" : "");
            }
        }
    }
}
