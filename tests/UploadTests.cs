using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solvivia.DirectArchive;
using Xunit;

namespace DirectArchivUpload.Tests
{
    public class UploadTests : IDisposable, IClassFixture<Server>
    {
        private readonly Server m_Server;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes and deletes its own
        /// uniquely named file.
        /// </summary>
        private readonly string m_File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");

        public UploadTests(Server server)
        {
            m_Server = server;
            // Clears any profiles left by an earlier test or run before this test saves its own.
            Ui.DeleteConfig();
            // The Subject header is folded onto a second line, and the first test expects it back
            // as the one value "Angebot Nr. 7".
            File.WriteAllText(m_File, "From: Anna Muster <anna@example.org>\r\nTo: archiv@example.org\r\nSubject: Angebot\r\n Nr. 7\r\n\r\nText\r\n");
            // A fixed write time gives the DATUM mapping a known value: 01.12.2026 09:30 read with
            // dd.MM.yyyy HH:mm is stored as 20261201.
            File.SetLastWriteTime(m_File, new DateTime(2026, 12, 1, 9, 30, 0));
        }

        public void Dispose()
        {
            File.Delete(m_File);
            Ui.DeleteConfig();
        }

        /// <summary>
        /// Gives two profiles: "Standard" with no archive, and "Post" for archive MAIL, which fills
        /// three index fields from two mail headers and the file's write date.
        /// </summary>
        private static List<Profile> MailProfile(string url)
        {
            Profile mail = new Profile("Post", url, "MAIL", "");
            mail.addMapping(new ProfileMapping(1, ProfileMapping.MappingType.TYPE_OUTLOOK, "From", "ABSENDER", "Zeichenkette", ""));
            mail.addMapping(new ProfileMapping(2, ProfileMapping.MappingType.TYPE_OUTLOOK, "Betreff", "BETREFF", "Zeichenkette", ""));
            mail.addMapping(new ProfileMapping(3, ProfileMapping.MappingType.TYPE_FILE, "Änderungsdatum", "DATUM", "Datum", "dd.MM.yyyy HH:mm"));
            return new List<Profile> { new Profile("Standard", url, "", ""), mail };
        }

        [Fact]
        public void UploadSendsTheFileWithItsIndexValuesAndDeletesIt()
        {
            Config.save("demo", "geheim", true, true, MailProfile(m_Server.Url));
            using (Ui ui = new Ui())
            {
                // The test expects /ARCHIVEFILENAME to set the stored name and /DLTFL to delete
                // the local file after the upload.
                DirectArcUpload.upload(new[] { "/DLTFL", "/PROFILE=Post", "/ARCHIVEFILENAME=angebot.eml", m_File });
                Assert.Empty(ui.Messages);
            }
            // Stored joins the content and the index lines with "|", and turns each line break
            // into ";", so the last index line ends with ";".
            Assert.Equal("From: Anna Muster <anna@example.org>\r\nTo: archiv@example.org\r\nSubject: Angebot\r\n Nr. 7\r\n\r\nText\r\n" +
                         "|ABSENDER=Anna Muster <anna@example.org>;BETREFF=Angebot Nr. 7;DATUM=20261201;", m_Server.Stored("MAIL", "angebot.eml"));
            Assert.False(File.Exists(m_File));
        }

        [Fact]
        public void WithoutAStoredPasswordItAsksForOneAndAWrongOneEndsWithTheServersError()
        {
            Config.save("demo", "", false, false, MailProfile(m_Server.Url));
            string asked = null;
            using (Ui ui = new Ui(() =>
            {
                // The step runs once the upload has opened the password dialog, then types a wrong
                // password and confirms it.
                Form password = Application.OpenForms.OfType<FPassword>().Single();
                asked = password.Text;
                Ui.Get<TextBox>(password, "txbPassword").Text = "falsch";
                Ui.Get<Button>(password, "bttOK").PerformClick();
            }))
            {
                DirectArcUpload.upload(new[] { "/DLTFL", m_File });
                // The server's refusal reaches the user as a single message box with the server's
                // own text.
                Assert.Equal(new[] { "Benutzer oder Kennwort falsch" }, ui.Messages);
            }
            Assert.Equal("Kennwort - directarchiv Upload", asked);
            Assert.True(File.Exists(m_File));
            // Nothing was stored, so the server never created its storage folder.
            Assert.False(Directory.Exists(m_Server.Storage));
        }

        [Fact]
        public void ConvertWritesDatesTimesAndLogicalsTheWayTheArchiveTakesThem()
        {
            Func<string, string, string, string> convert = (type, format, value) =>
                new ProfileMapping(1, ProfileMapping.MappingType.TYPE_FILE, "", "", type, format).Convert(value);
            Assert.Equal("20261201", convert("Datum", "dd.MM.yyyy HH:mm", "01.12.2026 09:30"));
            Assert.Equal("093005", convert("Zeit", "HH:mm:ss", "09:30:05"));
            // Zeit-Kurz keeps only the hour and minute of a value parsed with the format.
            Assert.Equal("0930", convert("Zeit-Kurz", "dd.MM.yyyy HH:mm", "01.12.2026 09:30"));
            // Any nonzero Logisch value becomes 1, and 0 stays 0.
            Assert.Equal("1", convert("Logisch", "", "7"));
            Assert.Equal("0", convert("Logisch", "", "0"));
            Assert.Equal("01.12.2026", convert("Zeichenkette", "", "01.12.2026"));
        }

        [Fact]
        public void TheMappingWindowListsTheArchivesIndexFieldsFromTheServerWithTheirTypes()
        {
            FMapping form = new FMapping { iSeriesURL = m_Server.Url, iSeriesArchive = "RECHNUNG", iSeriesUser = "muster", iSeriesPassword = "Kenn&Wort",
                                           Mapping = new ProfileMapping(1, ProfileMapping.MappingType.TYPE_FILE, "", "", "", "") };
            string[] fields = null;
            string format = null;
            string[] formats = null;
            using (Ui ui = new Ui(() =>
            {
                ComboBox box = Ui.Get<ComboBox>(form, "cbxISeriesFeld");
                box.DroppedDown = true;
                fields = box.Items.Cast<string>().ToArray();
                box.DroppedDown = false;
                box.SelectedItem = "DATUM";
                format = Ui.Get<Label>(form, "lblTyp").Text + " " + Ui.Get<Button>(form, "butTest").Visible;
                formats = Ui.Get<ComboBox>(form, "cbxTypPC").Items.Cast<string>().ToArray();
                // Setting DialogResult closes the modal window, so ShowDialog returns and the test
                // goes on.
                form.DialogResult = DialogResult.Cancel;
            }))
            {
                form.ShowDialog();
                Assert.Empty(ui.Messages);
            }
            Assert.Equal(new[] { "KUNDE", "BELEGNR", "DATUM", "ZEIT", "UHRZEIT", "ERLEDIGT" }, fields);
            // A date field gets a format, with its Test button.
            Assert.Equal("Datum True", format);
            // Each offered format with a time keeps an afternoon time apart from the morning.
            DateTime afternoon = new DateTime(2026, 12, 1, 15, 30, 5);
            // Formats each listed pattern at 15:30:05 and converts the result back: a 12-hour
            // pattern such as hh:mm would give 03:30 and fail with 0330.
            Assert.All(formats.Where(f => f.Contains("mm")), f => Assert.Equal("1530",
                new ProfileMapping(1, ProfileMapping.MappingType.TYPE_FILE, "", "", "Zeit-Kurz", f).Convert(afternoon.ToString(f, System.Globalization.CultureInfo.InvariantCulture))));
        }
    }
}
