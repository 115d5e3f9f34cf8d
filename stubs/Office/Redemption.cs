// Stand-in for Redemption (RDOSession, RDOMail): finds the mails of the Outlook stand-in by
// entry ID and writes one as an RFC 822 .eml file with its attachments.
using System;
using System.IO;
using System.Text;
using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOSession
    {
        private bool m_LoggedOn;

        public void Logon(object profileName, object password, object showDialog, object newSession, object parentWindowHandle, object noMailDialog)
        {
            // All arguments are ignored here, and logon always succeeds, unlike Redemption, which
            // opens a MAPI profile and can fail.
            m_LoggedOn = true;
        }

        public void Logoff()
        {
            m_LoggedOn = false;
        }

        public RDOMail GetMessageFromID(string entryID, object entryIDStore, object flags)
        {
            MailItem mail;
            if (!m_LoggedOn || !MAPIFolder.s_Messages.TryGetValue(entryID, out mail) || !((MAPIFolder)mail.Parent).StoreID.Equals(entryIDStore))
                throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND");
            return new RDOMail(mail);
        }
    }

    public class RDOMail
    {
        private const int olRFC822 = 1024;
        private readonly MailItem m_Mail;

        internal RDOMail(MailItem mail)
        {
            m_Mail = mail;
        }

        public void SaveAs(string path, object type)
        {
            // Only olRFC822 is written here, unlike Redemption's SaveAs, which takes other formats
            // as well.
            if (!olRFC822.Equals(type)) throw new NotSupportedException("Only olRFC822 (1024).");
            string boundary = "----=_Part_" + m_Mail.EntryID;
            StringBuilder eml = new StringBuilder();
            eml.Append("From: " + m_Mail.SenderEmailAddress + "\r\n");
            foreach (string[] header in new[] { new[] { "To", m_Mail.To }, new[] { "CC", m_Mail.CC }, new[] { "BCC", m_Mail.BCC } })
                if (!String.IsNullOrEmpty(header[1])) eml.Append(header[0] + ": " + header[1] + "\r\n");
            eml.Append("Subject: " + m_Mail.Subject + "\r\nMIME-Version: 1.0\r\n");
            eml.Append("Content-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
            eml.Append("--" + boundary + "\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n" + m_Mail.Body + "\r\n");
            foreach (Attachment attachment in m_Mail.Attachments)
            {
                eml.Append("--" + boundary + "\r\nContent-Type: application/octet-stream; name=\"" + attachment.FileName + "\"\r\n");
                eml.Append("Content-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"" + attachment.FileName + "\"\r\n\r\n");
                eml.Append(Convert.ToBase64String(attachment.Content, Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            }
            eml.Append("--" + boundary + "--\r\n");
            File.WriteAllText(path, eml.ToString(), new UTF8Encoding(false));
        }
    }
}
