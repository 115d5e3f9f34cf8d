/*
 * Drives the options window FOptions, the profile name window FProfileName and the mapping window
 * FMapping, mostly as modal dialogs. A test saves a configuration, passes the steps to take while
 * the dialog is open, in order, to the Ui constructor, and calls ShowDialog. Afterwards it checks
 * ui.Messages, control values, or the configuration as read back after Ui.ReloadConfig. Most
 * sessions end with a step that sets DialogResult, which closes a modal WinForms form and lets
 * ShowDialog return. Two tests work without a dialog, on mapping IDs and on registry export and
 * import.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solvivia.DirectArchive;
using Solvivia.DirectArchive.Properties;
using Xunit;

namespace DirectArchivUpload.Tests
{
    public class OptionsTests : IDisposable
    {
        private static readonly string s_SendTo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Windows", "SendTo");
        /// <summary>
        /// Holds the files already in SendTo when the test object is built; xUnit builds one object
        /// per test, so Dispose deletes only the shortcuts this test added.
        /// </summary>
        private readonly string[] m_Shortcuts = Directory.Exists(s_SendTo) ? Directory.GetFiles(s_SendTo) : new string[0];

        public OptionsTests()
        {
            Ui.DeleteConfig();
        }

        /// <summary>Removes the registry key and the shortcuts that OK makes.</summary>
        public void Dispose()
        {
            Ui.DeleteConfig();
            foreach (string file in Directory.Exists(s_SendTo) ? Directory.GetFiles(s_SendTo).Except(m_Shortcuts) : new string[0])
                File.Delete(file);
        }

        private static void Click(Form form, string button)
        {
            Ui.Get<Button>(form, button).PerformClick();
        }

        /// <summary>Types a name into the open profile name window and presses OK.</summary>
        private static Action Name(string name)
        {
            // Last picks the most recently opened name window, should an earlier one still be
            // listed among the open forms.
            return () =>
            {
                Form frm = Application.OpenForms.OfType<FProfileName>().Last();
                Ui.Get<TextBox>(frm, "tbxProfileName").Text = name;
                Click(frm, "bttOK");
            };
        }

        [Fact]
        public void TheWindowShowsTheStoredValuesAndTheInstalledVersion()
        {
            // With both flags true, the password is expected in the password box and in its
            // confirmation box, and the URL box is expected to show the URL saved with the
            // profiles.
            Config.save("demo", "geheim", true, true, ConfigTests.Profiles("http://127.0.0.1:1"));
            using (FOptions form = new FOptions())
            {
                form.Show();
                Assert.Equal(new[] { "demo", "geheim", "geheim", "http://127.0.0.1:1" },
                             new[] { "tbxUser", "tbxPassword", "tbxConfirmPassword", "tbxURL" }.Select(f => Ui.Get<TextBox>(form, f).Text));
                Assert.True(Ui.Get<CheckBox>(form, "chbSavePassword").Checked);
                Assert.True(Ui.Get<CheckBox>(form, "cbxBatch").Checked);
                Assert.Equal(new[] { "Standard", "Rechnungen" }, Ui.Get<ComboBox>(form, "cbxProfile").Items.Cast<Profile>().Select(p => p.Name));
                // The label is expected to join the fixed text "Version 1.0.0" with the assembly
                // version in parentheses.
                Assert.Equal("Version 1.0.0 (" + typeof(FOptions).Assembly.GetName().Version + ")", Ui.Get<Label>(form, "labVersion").Text);
                form.Close();
            }
        }

        [Fact]
        public void OkWithAnEmptyUserKeepsTheWindowOpenWithTheWarning()
        {
            Config.save("demo", "", false, false, ConfigTests.Profiles("http://127.0.0.1:1"));
            FOptions form = new FOptions();
            bool open = false;
            // A single blank counts as no user: the click is expected to raise only
            // wrnIndicateUser and to leave the form visible, which the second step records before
            // cancelling.
            using (Ui ui = new Ui(() => { Ui.Get<TextBox>(form, "tbxUser").Text = " "; Click(form, "bttOK"); },
                                  () => { open = form.Visible; form.DialogResult = DialogResult.Cancel; }))
            {
                form.ShowDialog();
                Assert.Equal(new[] { Resources.wrnIndicateUser }, ui.Messages);
            }
            Assert.True(open);
            Ui.ReloadConfig();
            // The stored user is still demo, so the refused OK saved nothing.
            Assert.Equal("demo", Config.User);
        }

        [Fact]
        public void OkChecksTheUrlOfEveryProfileNotOnlyTheSelectedOne()
        {
            var profiles = ConfigTests.Profiles("http://127.0.0.1:1");
            // The second profile's URL lacks the colon after http, while the first one stays
            // valid.
            profiles[1].URL = "http//127.0.0.1";
            Config.save("demo", "", false, false, profiles);
            FOptions form = new FOptions();
            using (Ui ui = new Ui(() => Click(form, "bttOK"), () => form.DialogResult = DialogResult.Cancel))
            {
                form.ShowDialog();
                Assert.Single(ui.Messages);
                // Removing {0} and comparing the start matches when the placeholder ends the
                // resource text.
                Assert.StartsWith(Resources.wrnChkUrl.Replace("{0}", ""), ui.Messages[0]);
            }
            // After the refusal the window is expected to show Rechnungen, the profile whose URL
            // failed the check.
            Assert.Equal("Rechnungen", Ui.Get<ComboBox>(form, "cbxProfile").Text);
        }

        [Fact]
        public void NewRenameDeleteAndOkStoreTheProfiles()
        {
            Config.save("demo", "", false, false, ConfigTests.Profiles("http://127.0.0.1:1"));
            FOptions form = new FOptions();
            // The steps work on the profile tab. A new profile Post gets archive MAIL. POST is
            // refused as a duplicate, so names are expected to compare without case, and its
            // window is cancelled. /ab is refused for its slash and cancelled too. From the list
            // Standard, Rechnungen, Post, index 1 deletes Rechnungen; index 1 is then Post, which
            // is renamed Mail before OK.
            using (Ui ui = new Ui(() => Ui.Get<TabControl>(form, "tcnOptions").SelectedIndex = 1,
                                  () => Click(form, "bttNewProfile"), Name("Post"),
                                  () => Ui.Get<TextBox>(form, "tbxArchive").Text = "MAIL",
                                  () => Click(form, "bttNewProfile"), Name("POST"),
                                  () => Ui.Get<Button>(Application.OpenForms.OfType<FProfileName>().Single(), "bttCancel").PerformClick(),
                                  () => Click(form, "bttNewProfile"), Name("/ab"),
                                  () => Ui.Get<Button>(Application.OpenForms.OfType<FProfileName>().Single(), "bttCancel").PerformClick(),
                                  () => Ui.Get<ComboBox>(form, "cbxProfile").SelectedIndex = 1,
                                  () => Click(form, "bttDeleteProfile"),
                                  () => Ui.Get<ComboBox>(form, "cbxProfile").SelectedIndex = 1,
                                  () => Click(form, "bttRename"), Name("Mail"),
                                  () => Click(form, "bttOK")))
            {
                form.ShowDialog();
                // The duplicate refusal comes first and the bad-name one second, with no other
                // message.
                Assert.Equal(new[] { Resources.expProfileNameDuplicate, Resources.expProfileName }, ui.Messages);
            }
            Ui.ReloadConfig();
            // Only Standard and the renamed profile remain, and the archive typed in for Post
            // stays with it under the new name.
            Assert.Equal(new[] { "Standard||http://127.0.0.1:1", "Mail|MAIL|http://127.0.0.1:1" },
                         Config.ProfileList.Select(p => p.Name + "|" + p.Archive + "|" + p.URL));
        }

        [Fact]
        public void TheProfileNameWindowRefusesANameWithABadCharacterOrALeadingBlank()
        {
            // a/b holds a refused character and " ab" begins with a blank; each is expected to
            // give expProfileName exactly once, after which the window is cancelled.
            foreach (string name in new[] { "a/b", " ab" })
            {
                FProfileName frm = new FProfileName(new List<Profile>(), null);
                using (Ui ui = new Ui(Name(name), () => frm.DialogResult = DialogResult.Cancel))
                {
                    frm.ShowDialog();
                    Assert.Equal(new[] { Resources.expProfileName }, ui.Messages);
                }
            }
        }

        /// <summary>Picks the file in the open file dialog.</summary>
        private static void Choose(FileDialog dialog, string file)
        {
            Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
            Ui.Get<Button>(dialog, "openSaveButton").PerformClick();
        }

        [Fact]
        public void TheChosenIconIsShownAndAFileThatIsNoImageShowsNone()
        {
            Config.save("demo", "", false, false, ConfigTests.Profiles("http://127.0.0.1:1"));
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            string text = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            // A real 16 by 16 PNG and a text file that is no image, both under random names in the
            // temp folder.
            using (Bitmap bitmap = new Bitmap(16, 16)) bitmap.Save(image, ImageFormat.Png);
            File.WriteAllText(text, "kein Bild");
            FOptions form = new FOptions();
            Exception error = null;
            // Exceptions from the click are kept instead of escaping inside the dialog; the test
            // expects none, so choosing a file that is no image must not throw.
            Action chooseIcon = () => { try { Click(form, "bttSelectIcon"); } catch (Exception ex) { error = ex; } };
            // Records the path box and the picture width as "path|16"; with no image the
            // null-conditional gives null, which the concatenation turns into nothing, so the text
            // file gives "path|".
            Func<string> shown = () => Ui.Get<TextBox>(form, "tbxIconPath").Text + "|" + Ui.Get<PictureBox>(form, "pbxIcon").Image?.Width;
            string[] icons = new string[2];
            try
            {
                using (new Ui(() => Ui.Get<TabControl>(form, "tcnOptions").SelectedIndex = 1,
                              () => Ui.Get<ComboBox>(form, "cbxProfile").SelectedIndex = 1,
                              chooseIcon, () => Choose(Ui.Get<OpenFileDialog>(form, "ofd"), image), () => icons[0] = shown(),
                              chooseIcon, () => Choose(Ui.Get<OpenFileDialog>(form, "ofd"), text), () => icons[1] = shown(),
                              () => form.DialogResult = DialogResult.Cancel))
                    form.ShowDialog();
            }
            finally
            {
                // The files are removed even when the dialog session fails.
                File.Delete(image);
                File.Delete(text);
            }
            Assert.Null(error);
            Assert.Equal(new[] { image + "|16", text + "|" }, icons);
        }

        [Fact]
        public void CancellingTheImportKeepsTheWindowWithItsEdits()
        {
            Config.save("demo", "", false, false, ConfigTests.Profiles("http://127.0.0.1:1"));
            FOptions form = new FOptions();
            string user = null;
            Exception restart = null;
            // The user box is changed first so the test can see whether the edit survives. The
            // import click's exception is caught. The next step cancels the newest open form, the
            // dialog the import opened. The last step reads the user box only while the options
            // window is still visible.
            using (new Ui(() => Ui.Get<TextBox>(form, "tbxUser").Text = "neu",
                          // A restart here in the test host throws.
                          () => { try { Click(form, "btnImport"); } catch (Exception ex) { restart = ex; } },
                          () => Application.OpenForms.Cast<Form>().Last().DialogResult = DialogResult.Cancel,
                          () => { user = form.Visible ? Ui.Get<TextBox>(form, "tbxUser").Text : null; form.DialogResult = DialogResult.Cancel; }))
                form.ShowDialog();
            // No exception means no restart was tried after the cancel, and "neu" means the window
            // stayed open with its edit.
            Assert.Null(restart);
            Assert.Equal("neu", user);
        }

        [Fact]
        public void ANewMappingAfterADeleteTakesAnIdThatNoOtherMappingHas()
        {
            Profile profile = new Profile("Post", "http://127.0.0.1:1", "MAIL", "");
            // Three mappings are added with IDs from getMappingNewID; after the first is deleted,
            // one more is added, and all three mappings left must have different IDs, so the new
            // ID may match neither survivor.
            foreach (string field in new[] { "ABSENDER", "BETREFF", "DATUM" })
                profile.addMapping(new ProfileMapping(profile.getMappingNewID(), ProfileMapping.MappingType.TYPE_OUTLOOK, "From", field, "Zeichenkette", ""));
            profile.deleteMapping(profile.Mappings[0]);
            profile.addMapping(new ProfileMapping(profile.getMappingNewID(), ProfileMapping.MappingType.TYPE_OUTLOOK, "To", "EMPFAENGER", "Zeichenkette", ""));
            Assert.Equal(3, profile.Mappings.Select(m => m.ID).Distinct().Count());
        }

        [Fact]
        public void ExportAndImportBringBackTheProfilesWithTheirMappings()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".reg");
            Environment.CurrentDirectory = DirectArcUpload.InstallPath;
            Config.save("demo", "", false, false, ConfigTests.Profiles("http://127.0.0.1:1"));
            try
            {
                using (FOptions form = new FOptions())
                using (Ui ui = new Ui())
                {
                    // Between export and import the configuration is deleted and the profile list
                    // reads empty, so the profiles seen after the reload can only come from the
                    // file; the whole round trip is expected to show just one message.
                    form.ExportKey(@"HKEY_CURRENT_USER\" + Config.R_DIRECTARCHIVE, file);
                    Ui.DeleteConfig();
                    Assert.Empty(Config.ProfileList);
                    form.ImportKey(file);
                    Assert.Equal(new[] { "Export abgeschlossen" }, ui.Messages);
                }
                Ui.ReloadConfig();
                Assert.Equal(new[] { "Standard", "Rechnungen" }, Config.ProfileList.Select(p => p.Name));
                Assert.Equal(new[] { "DATUM|Änderungsdatum|TYPE_FILE|dd.MM.yyyy HH:mm", "KUNDE|From|TYPE_OUTLOOK|" },
                             Config.ProfileList[1].Mappings.Select(m => string.Join("|", m.iSeriesField, m.PCField, m.Type, m.fldTransformer)));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EditingAMappingKeepsItsSource()
        {
            // For both source kinds, pressing OK on an unchanged mapping must return
            // DialogResult.OK and leave Type as it was.
            foreach (ProfileMapping.MappingType type in new[] { ProfileMapping.MappingType.TYPE_FILE, ProfileMapping.MappingType.TYPE_OUTLOOK })
            {
                ProfileMapping mapping = new ProfileMapping(1, type, "Name", "KUNDE", "Zeichenkette", "");
                FMapping form = new FMapping { Mapping = mapping, iSeriesURL = "http://127.0.0.1:1", iSeriesArchive = "RECHNUNG", iSeriesUser = "demo", iSeriesPassword = "x" };
                using (new Ui(() => Ui.Get<Button>(form, "btnOk").PerformClick()))
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(type, mapping.Type);
            }
        }
    }
}
