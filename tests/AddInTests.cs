/*
 * Exercises the Outlook add-in's ribbon against the Server fixture: each test builds a mail with
 * attachment files, opens its window through Host, picks a profile and clicks a button, then
 * checks the uploads and stored files that the fixture reports. The constructor writes a fresh
 * configuration with two profiles before the add-in is started: Standard with an empty archive,
 * and Post on archive MAIL with two mappings. Dispose removes the attachment folders and the
 * configuration again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using OutlookHost;
using Solvivia.DirectArchive;
using Xunit;

namespace DirectArchivUpload.Tests
{
    public class AddInTests : IDisposable, IClassFixture<Server>
    {
        // Outlook starts the add-in once.
        private static readonly Lazy<bool> s_Started = new Lazy<bool>(() => { Host.StartAddIn(); return true; });
        private readonly Server m_Server;
        private readonly List<string> m_Folders = new List<string>();

        public AddInTests(Server server)
        {
            m_Server = server;
            Ui.DeleteConfig();
            Profile post = new Profile("Post", server.Url, "MAIL", "");
            // The two mappings take the mail's From and Betreff into the index fields ABSENDER and
            // BETREFF; the archive-all test expects both values at the end of the stored mail.
            post.addMapping(new ProfileMapping(1, ProfileMapping.MappingType.TYPE_OUTLOOK, "From", "ABSENDER", "Zeichenkette", ""));
            post.addMapping(new ProfileMapping(2, ProfileMapping.MappingType.TYPE_OUTLOOK, "Betreff", "BETREFF", "Zeichenkette", ""));
            // Standard keeps an empty archive name, which is why the attachment test counts
            // uploads by an empty Archive parameter.
            Config.save("demo", "geheim", true, true, new List<Profile> { new Profile("Standard", server.Url, "", ""), post });
            Assert.True(s_Started.Value);
        }

        public void Dispose()
        {
            m_Folders.ForEach(f => Directory.Delete(f, true));
            Ui.DeleteConfig();
        }

        private MailItem Mail(params string[] attachments)
        {
            MailItem mail = Host.Inbox.CreateMail();
            mail.Subject = "Änderung am Angebot";
            mail.SenderEmailAddress = "Anna Muster <anna@example.org>";
            mail.To = "archiv@example.org";
            mail.Body = "Guten Tag";
            foreach (string name in attachments)
            {
                // Each attachment gets its own temporary folder, so two attachments with the same
                // name can both exist; the file's text is its name plus the number of folders made
                // so far in this test, so the first file is "angebot.pdf 0".
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
                File.WriteAllText(Path.Combine(folder, name), name + " " + m_Folders.Count);
                m_Folders.Add(folder);
                mail.Attachments.Add(Path.Combine(folder, name));
            }
            return mail;
        }

        private RibbonBase Open(MailItem mail)
        {
            return Host.OpenWindow(mail).Single();
        }

        [Fact]
        public void LoadListsTheProfilesAndAttachmentsAndTheNextWindowKeepsTheChosenProfile()
        {
            RibbonBase ribbon = Open(Mail("angebot.pdf", "plan.txt"));
            // Index 0 is Standard; the printed drop-down is expected to mark the chosen profile
            // with an asterisk and to show Post with its archive in parentheses.
            Host.Select(ribbon, 0);
            Assert.Contains("  dropDownArc: *Standard | Post(MAIL)", Host.Print(ribbon));
            Assert.Contains("  Anhänge: angebot.pdf | plan.txt", Host.Print(ribbon));
            // After Post is chosen here, a new window for a mail without attachments is expected
            // to open with Post already marked.
            Host.Select(ribbon, 1);
            Assert.Contains("  dropDownArc: Standard | *Post(MAIL)", Host.Print(Open(Mail())));
        }

        [Fact]
        public void ArchiveAllUploadsTheWholeMailNamedAfterTheSubjectsFirstWord()
        {
            RibbonBase ribbon = Open(Mail("angebot.pdf"));
            // Profile 1 is Post, so the whole mail goes to archive MAIL under the name
            // aenderung.eml: the subject's first word, lower-cased, with Ä written as ae.
            Host.Select(ribbon, 1);
            Host.Click(ribbon, "btnArchiveAll");
            string stored = m_Server.Stored("MAIL", "aenderung.eml");
            Assert.StartsWith("From: Anna Muster <anna@example.org>\r\nTo: archiv@example.org\r\nSubject: Änderung am Angebot\r\n", stored);
            Assert.Contains("filename=\"angebot.pdf\"", stored);
            // The stored text ends, after a bar, with the Post profile's index values as
            // NAME=value pairs, each closed by a semicolon.
            Assert.EndsWith("|ABSENDER=Anna Muster <anna@example.org>;BETREFF=Änderung am Angebot;", stored);
        }

        [Fact]
        public void AllAttachmentsUploadsEachAttachmentOnceAndTheMenuOneAttachment()
        {
            RibbonBase ribbon = Open(Mail("angebot.pdf", "plan.txt", "plan.txt"));
            Host.Select(ribbon, 0);
            Host.Click(ribbon, "btnAllAttachments");
            // Each upload for Standard carries an empty Archive parameter followed by another one,
            // so "Archive=&" counts them: three, one for each attachment, the repeated plan.txt
            // included.
            Assert.Equal(3, m_Server.Uploads().Count(u => u.Contains("Archive=&")));
            // The expected text is the first attachment's content, "angebot.pdf 0", then a bar
            // with nothing after it, since Standard has no mappings; its empty archive is expected
            // to be stored under INBOX.
            Assert.Equal("angebot.pdf 0|", m_Server.Stored("INBOX", "angebot.pdf"));

            // The first mail made folders 0 to 2, so rechnung.pdf holds "rechnung.pdf 3"; clicking
            // the menu entry with that name is expected to add exactly one upload, the fourth.
            ribbon = Open(Mail("rechnung.pdf", "plan.txt"));
            Host.Click(ribbon, "rechnung.pdf");
            Assert.Equal(4, m_Server.Uploads().Count(u => u.Contains("Archive=&")));
            Assert.Equal("rechnung.pdf 3|", m_Server.Stored("INBOX", "rechnung.pdf"));
        }
    }
}
