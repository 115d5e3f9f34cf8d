using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace Solvivia.DirectArchive
{
    /// <summary>
    /// Start of directarchivupload.exe and the upload of files to the DirectArchiv archive server,
    /// which the Outlook add-in calls too.
    /// </summary>
    public static class DirectArcUpload
    {
        // Shows a message box at each step, set by /SHOWSTEPS.
        public static bool s_ShowSteps = false;

        /// <summary>
        /// directarchivupload.exe [/ConfigAll | /CREATE_SHORTCUT | /SHOWSTEPS]
        /// [/DLTFL] [/PROFILE=name] [/ARCHIVEFILENAME=name] file...
        /// Without a file the options window opens.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            bool bFiles = false;
            foreach (string arg in args)
            {
                if (arg.Equals("/ConfigAll", StringComparison.OrdinalIgnoreCase))
                {
                    Config.saveConfigAll();
                    return;
                }
                if (arg.Equals("/CREATE_SHORTCUT", StringComparison.OrdinalIgnoreCase))
                {
                    createSendToShortCut();
                    return;
                }
                if (arg.Equals("/SHOWSTEPS", StringComparison.OrdinalIgnoreCase))
                    s_ShowSteps = true;
                else if (!Regex.IsMatch(arg, @"(?i)^/(DLTFL$|PROFILE=|ARCHIVEFILENAME=)"))
                    bFiles = true;
            }
            Application.EnableVisualStyles();
            if (bFiles)
                upload(args);
            else
                new FOptions().ShowDialog();
        }

        /// <summary>
        /// Folder of the installed program.
        /// </summary>
        public static string InstallPath
        {
            get { return Path.GetDirectoryName(typeof(DirectArcUpload).Assembly.Location); }
        }

        /// <summary>
        /// The stored profiles.
        /// </summary>
        public static List<Profile> ProfileList
        {
            get { return Config.ProfileList; }
        }

        /// <summary>
        /// Creates one shortcut per profile in the user's SendTo folder, which uploads the files
        /// sent to it with that profile.
        /// </summary>
        public static void createSendToShortCut()
        {
            string sSendTo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                          "Microsoft", "Windows", "SendTo");
            Directory.CreateDirectory(sSendTo);
            WshShell shell = new WshShell();
            foreach (Profile profile in Config.ProfileList)
            {
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(sSendTo, profile.Name + ".lnk"));
                shortcut.TargetPath = Path.Combine(InstallPath, "directarchivupload.exe");
                shortcut.Arguments = "/PROFILE=\"" + profile.Name + "\"";
                shortcut.WorkingDirectory = InstallPath;
                if (!String.IsNullOrEmpty(profile.IconPath))
                    shortcut.IconLocation = profile.IconPath;
                shortcut.Save();
            }
        }

        /// <summary>
        /// Uploads the files of the arguments into the archive of the profile named by /PROFILE=
        /// (else the first profile), under the name /ARCHIVEFILENAME= (else the file's name),
        /// and deletes each file after its upload with /DLTFL.
        /// </summary>
        public static void upload(string[] args)
        {
            bool bDelete = false;
            string sProfile = null;
            string sArchiveFileName = null;
            List<string> files = new List<string>();
            foreach (string arg in args)
            {
                if (arg.Equals("/DLTFL", StringComparison.OrdinalIgnoreCase))
                    bDelete = true;
                else if (arg.StartsWith("/PROFILE=", StringComparison.OrdinalIgnoreCase))
                    sProfile = arg.Substring(9).Trim('"', ' ');
                else if (arg.StartsWith("/ARCHIVEFILENAME=", StringComparison.OrdinalIgnoreCase))
                    sArchiveFileName = arg.Substring(17).Trim('"');
                else if (!arg.Equals("/SHOWSTEPS", StringComparison.OrdinalIgnoreCase))
                    files.Add(arg);
            }
            if (Config.ProfileList.Count == 0)
            {
                MessageBox.Show("Es ist kein Profil eingerichtet. Bitte zuerst die Optionen einstellen.", "directarchiv Upload",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Profile profile = Config.ProfileList.Find(p => p.Name.Trim().Equals(sProfile, StringComparison.OrdinalIgnoreCase))
                              ?? Config.ProfileList[0];
            if (Config.Password.Length == 0)
            {
                using (FPassword frm = new FPassword())
                {
                    if (frm.ShowDialog() != DialogResult.OK) return;
                }
            }
            try
            {
                Uri url = new Uri(profile.URL);
                string sBase = url.Scheme + "://" + url.Authority + "/cgi-bin/";
                using (WebClient client = new WebClient())
                {
                    string answer = checkAnswer(client.DownloadString(sBase + "dwlogon.pgm?user=" + Uri.EscapeDataString(Config.User) +
                                        "&password=" + Uri.EscapeDataString(Config.Password) + "&LOGON=LOGON&MODE=1"));
                    string sSess = Regex.Match(answer, @"(?i)(?<=SESS=).{24}").Value;
                    if (s_ShowSteps) MessageBox.Show("Logon " + sSess);
                    foreach (string file in files)
                    {
                        StringBuilder sURL = new StringBuilder(sBase + "dwcgi.pgm?PGM=DAARCFIL&APP=DIRARC&SESSID=" + sSess +
                            "&COMMAND=UPLOAD&Archive=" + Uri.EscapeDataString(profile.Archive) +
                            "&FILENAME=" + Uri.EscapeDataString(sArchiveFileName ?? Path.GetFileName(file)));
                        foreach (ProfileMapping mapping in profile.Mappings)
                        {
                            string value = indexValue(mapping, file);
                            if (value != null)
                                sURL.Append("&" + Uri.EscapeDataString(mapping.iSeriesField) + "=" + Uri.EscapeDataString(mapping.Convert(value)));
                        }
                        checkAnswer(Encoding.UTF8.GetString(client.UploadData(sURL.ToString(), File.ReadAllBytes(file))));
                        if (s_ShowSteps) MessageBox.Show("Upload " + file);
                        if (bDelete) File.Delete(file);
                    }
                }
                if (!Config.Batch)
                    MessageBox.Show(String.Format("{0} Datei(en) in das Archiv {1} hochgeladen.", files.Count, profile.Archive),
                                    "directarchiv Upload", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "directarchiv Upload", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Throws the server's error text when its answer is ERROR=text.
        /// </summary>
        private static string checkAnswer(string answer)
        {
            Match error = Regex.Match(answer, @"(?i)(?<=ERROR=).+");
            if (error.Success) throw new WebException(error.Value.Trim());
            return answer;
        }

        /// <summary>
        /// The value of the mapping's PC field for the file: the shell detail whose column header
        /// is the field, or the header of an .eml file for an Outlook field; null when there is none.
        /// </summary>
        private static string indexValue(ProfileMapping mapping, string file)
        {
            if (mapping.Type == ProfileMapping.MappingType.TYPE_FILE)
            {
                Shell32.Folder folder = new Shell32.ShellClass().NameSpace(Path.GetDirectoryName(Path.GetFullPath(file)));
                Shell32.FolderItem folderItem = folder.ParseName(Path.GetFileName(file));
                for (int i = 0; i < 32767; i++)
                {
                    if (folder.GetDetailsOf(null, i).Trim() == mapping.PCField)
                        return folder.GetDetailsOf(folderItem, i).Trim();
                }
                return null;
            }
            if (!file.EndsWith(".eml", StringComparison.OrdinalIgnoreCase)) return null;
            string header = (mapping.PCField == ProfileMapping.m_mappingoutlookStrings[ProfileMapping.OutlookFieldType.TYPE_SUBJECT] ? "Subject" : mapping.PCField) + ":";
            string value = null;
            // The header ends at the first empty line; a line that starts with a blank continues
            // the header before it.
            foreach (string line in File.ReadLines(file))
            {
                if (line.Length == 0 || (value != null && !Char.IsWhiteSpace(line[0]))) break;
                if (value != null)
                    value += " " + line.Trim();
                else if (line.StartsWith(header, StringComparison.OrdinalIgnoreCase))
                    value = line.Substring(header.Length).Trim();
            }
            return value;
        }
    }
}
