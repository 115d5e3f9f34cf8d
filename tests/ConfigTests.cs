/*
 * Checks that what Config.save writes reads back after Ui.ReloadConfig, and that the program's
 * /ConfigAll and /CREATE_SHORTCUT switches carry the stored profiles into another user's hive and
 * into SendTo shortcuts. Each test calls Ui.DeleteConfig in its constructor and again in Dispose.
 * Profiles builds the two profiles that these tests and the options window tests save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Solvivia.DirectArchive;
using Xunit;

namespace DirectArchivUpload.Tests
{
    public class ConfigTests : IDisposable
    {
        public ConfigTests()
        {
            Ui.DeleteConfig();
        }

        public void Dispose()
        {
            Ui.DeleteConfig();
        }

        /// <summary>
        /// Standard has an empty archive and no mappings; Rechnungen targets RECHNUNG with a file
        /// mapping from Änderungsdatum to DATUM of type Datum in the format dd.MM.yyyy HH:mm, and
        /// an Outlook mapping from From to KUNDE. As the joined strings in the save test show, the
        /// ProfileMapping arguments run ID, source kind, PC field, archive field, archive field
        /// type, transformer.
        /// </summary>
        internal static List<Profile> Profiles(string url)
        {
            Profile invoices = new Profile("Rechnungen", url, "RECHNUNG", "");
            invoices.addMapping(new ProfileMapping(1, ProfileMapping.MappingType.TYPE_FILE, "Änderungsdatum", "DATUM", "Datum", "dd.MM.yyyy HH:mm"));
            invoices.addMapping(new ProfileMapping(2, ProfileMapping.MappingType.TYPE_OUTLOOK, "From", "KUNDE", "Zeichenkette", ""));
            return new List<Profile> { new Profile("Standard", url, "", ""), invoices };
        }

        [Fact]
        public void SaveStoresTheSettingsAndProfilesForTheNextStart()
        {
            // With both flags true, user, password, Batch and IsSavePassword must all read back as
            // saved, and the profiles must come back in the order given.
            Config.save("demo", "geheim", true, true, Profiles("http://127.0.0.1:1"));
            Ui.ReloadConfig();
            Assert.Equal("demo", Config.User);
            Assert.True(Config.Batch);
            Assert.Equal("geheim", Config.Password);
            Assert.True(Config.IsSavePassword);
            Assert.Equal(new[] { "Standard", "Rechnungen" }, Config.ProfileList.Select(p => p.Name));
            Profile invoices = Config.ProfileList[1];
            Assert.Equal(new[] { "http://127.0.0.1:1", "RECHNUNG" }, new[] { invoices.URL, invoices.Archive });
            // Each mapping is joined as archive field, PC field, kind, field type and transformer;
            // an empty transformer leaves a trailing bar.
            Assert.Equal(new[] { "DATUM|Änderungsdatum|TYPE_FILE|Datum|dd.MM.yyyy HH:mm", "KUNDE|From|TYPE_OUTLOOK|Zeichenkette|" },
                         invoices.Mappings.Select(m => string.Join("|", m.iSeriesField, m.PCField, m.Type, m.iSeriesFieldType, m.fldTransformer)));

            // A password that is not to be saved serves this run only.
            Config.save("demo", "geheim", false, false, Profiles("http://127.0.0.1:1"));
            // Until a reload, Config.Password still holds the value just passed; only after
            // reading back does it become empty, with both flags false.
            Assert.Equal("geheim", Config.Password);
            Ui.ReloadConfig();
            Assert.Equal("", Config.Password);
            Assert.False(Config.IsSavePassword);
            Assert.False(Config.Batch);
        }

        [Fact]
        public void ConfigAllWritesTheProfilesAndTheShortcutRunIntoEveryUsersHive()
        {
            // The test makes a key under HKEY_USERS named like a user SID, holding an empty
            // RunOnce key, and expects /ConfigAll to fill it; finally removes it again.
            const string sid = "S-1-5-21-4711";
            const string runOnce = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";
            Registry.Users.CreateSubKey(sid + @"\" + runOnce).Close();
            try
            {
                Config.save("demo", "", false, false, Profiles("http://127.0.0.1:1"));
                DirectArcUpload.Main(new[] { "/ConfigAll" });
                using (RegistryKey user = Registry.Users.OpenSubKey(sid))
                using (RegistryKey profile = user.OpenSubKey(Config.R_DIRECTARCHIVE + @"\Profile1"))
                {
                    // Assert.Equal compares ProfileCount with a boxed int, so the value must be
                    // stored as a DWORD; ProfileMappingCount goes through ToString and may be a
                    // string or a number. Profile1 holds Rechnungen, the second profile, so
                    // profile keys count from 0.
                    Assert.Equal(2, user.OpenSubKey(Config.R_DIRECTARCHIVE).GetValue("ProfileCount"));
                    Assert.Equal("Rechnungen", profile.GetValue("Name"));
                    Assert.Equal("2", profile.GetValue("ProfileMappingCount").ToString());
                    // A RunOnce value runs its command once, at that user's next logon, so the
                    // shortcuts are expected to be made then with /CREATE_SHORTCUT.
                    Assert.Equal(Path.Combine(DirectArcUpload.InstallPath, "directarchivupload.exe") + " /CREATE_SHORTCUT",
                                 user.OpenSubKey(runOnce).GetValue("directArchiveUpload"));
                }
            }
            finally
            {
                // With false as its second argument, DeleteSubKeyTree does not throw when the key
                // is already gone.
                Registry.Users.DeleteSubKeyTree(sid, false);
            }
        }

        [Fact]
        public void CreateShortcutPutsOneSendToShortcutPerProfile()
        {
            string sendTo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Windows", "SendTo");
            Config.save("demo", "", false, false, Profiles("http://127.0.0.1:1"));
            try
            {
                // One link per profile, named after it, is expected; the Rechnungen link is read
                // as text lines holding TargetPath= with the installed exe and Arguments=/PROFILE=
                // with the quoted profile name.
                DirectArcUpload.Main(new[] { "/CREATE_SHORTCUT" });
                Assert.True(File.Exists(Path.Combine(sendTo, "Standard.lnk")));
                string[] link = File.ReadAllLines(Path.Combine(sendTo, "Rechnungen.lnk"));
                Assert.Contains("TargetPath=" + Path.Combine(DirectArcUpload.InstallPath, "directarchivupload.exe"), link);
                Assert.Contains("Arguments=/PROFILE=\"Rechnungen\"", link);
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this cleanup also works when a
                // link was never made.
                File.Delete(Path.Combine(sendTo, "Standard.lnk"));
                File.Delete(Path.Combine(sendTo, "Rechnungen.lnk"));
            }
        }
    }
}
