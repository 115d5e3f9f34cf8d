/*
 * Sends the open Outlook mail, or its attachments, to an archive upload through
 * DirectArcUpload.upload. On load the ribbon fills the attachment menu with one button per
 * attachment file name and the archive drop-down with one item per profile from
 * DirectArcUpload.ProfileList, then restores the selection kept in Globals.ThisAddIn.nSelArchiv.
 * Every upload builds the same argument list: a flag, the selected profile name taken from the
 * drop-down item's Tag, the archive file name, and last a temporary file path. Attachments are
 * found again by file name, and the whole mail is exported as an .eml file through Redemption.
 */
using OlDirArcEx;
using Outlook = Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using Redemption;
using Solvivia.DirectArchive;
using Office = Microsoft.Office;
using System.IO;

namespace OlDirArcEx
{
    public partial class DirArcUploadRibbon
    {
        /// <summary>
        /// Runs when the ribbon loads; any exception is written to the trace, and the ribbon keeps
        /// whatever items were added before it.
        /// </summary>
        private void DirArcUploadRibbon_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
            try { 
                System.Diagnostics.Trace.TraceInformation("Loading Ribbon... " + DateTime.Now.ToLongTimeString());

                // With no open mail inspector GetMailItem returns null, so the attachment menu
                // stays empty but the profiles are still loaded.
                Outlook.MailItem mail = GetMailItem();
                if (mail != null)
                { 
                    foreach (Outlook.Attachment oAttach in mail.Attachments)
                    {
                        System.Diagnostics.Trace.TraceInformation("Add Attachment:" + oAttach.FileName);

                        Microsoft.Office.Tools.Ribbon.RibbonButton button = Factory.CreateRibbonButton();
                        // The label is the only link back to the attachment: BtnAttachment_Click
                        // passes it to ArchiveFile, which looks the attachment up by file name.
                        button.Label = oAttach.FileName;
                        button.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
                        button.OfficeImageId = "FileManageMenu";
                        button.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnAttachment_Click);
                        this.menu1.Items.Add(button);
                    }
                }
                for (int nAct = 0; nAct < DirectArcUpload.ProfileList.Count; nAct++)
                {
                    string strDescription = DirectArcUpload.ProfileList[nAct].Name;
                    string strArchive = DirectArcUpload.ProfileList[nAct].Archive;
                    // For example Name "Invoices" and Archive "FIBU" give "Invoices(FIBU)", while
                    // an empty Archive gives just "Invoices".
                    string strDisplay = strDescription + "(" + strArchive + ")";
                    if (strArchive == "")
                    {
                        strDisplay = strDescription;
                    }
                    System.Diagnostics.Trace.TraceInformation("Add Profile:" + strDisplay);
                    Microsoft.Office.Tools.Ribbon.RibbonDropDownItem dropDownItem = Factory.CreateRibbonDropDownItem();
                    dropDownItem.Label = strDisplay;
                    // The Tag keeps the bare profile name, which the upload handlers put after
                    // /PROFILE=, whatever the display text is.
                    dropDownItem.Tag = strDescription;
                    dropDownItem.OfficeImageId = "FileManageMenu";
                    this.dropDownArc.Items.Add(dropDownItem);
                    this.dropDownArc.SelectionChanged += DropDownArc_SelectionChanged;
                }
                // Restores the index last saved by DropDownArc_SelectionChanged, so a newly opened
                // mail shows the same archive as the one before.
                this.dropDownArc.SelectedItemIndex = Globals.ThisAddIn.nSelArchiv;
            }
            catch (System.Exception ex) {
                System.Diagnostics.Trace.TraceError("Exception in loading ribbon:" + ex.ToString());
            }
        }

        private void BtnAttachment_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Microsoft.Office.Tools.Ribbon.RibbonButton btn = (Microsoft.Office.Tools.Ribbon.RibbonButton)sender;
            ArchiveFile(btn.Label);
        }

        /// <summary>
        /// Saves each attachment of the current mail whose file name equals label to a temporary
        /// path and uploads it with the selected profile; a label with no match uploads nothing.
        /// </summary>
        private void ArchiveFile(string label)
        {
            System.Diagnostics.Trace.TraceInformation("Archive File:" + label);

            Outlook.MailItem mail = GetMailItem();
            if (mail != null)
            {
                foreach (Outlook.Attachment oAttach in mail.Attachments)
                {
                    if (oAttach.FileName == label)
                    {
                        List<string> args = new List<string>();
                        // On the empty list these inserts put the flag first and the profile
                        // second, ahead of the archive name and path added below.
                        args.Insert(0, "/DLTFL");
                        args.Insert(1, "/PROFILE=" + dropDownArc.SelectedItem.Tag);
                        string FileExtension = System.IO.Path.GetExtension(oAttach.FileName);
                        string TempFile = System.IO.Path.GetTempFileName();
                        // GetTempFileName creates an empty .tmp file; appending the attachment's
                        // extension gives a second name, e.g. report.pdf turns tmp12.tmp into
                        // tmp12.tmp.pdf, so the saved copy keeps its file type.
                        string FilePath = TempFile + FileExtension;
                        oAttach.SaveAsFile(FilePath);
                        // The archive entry is named after the attachment's own file name, not the
                        // temporary path passed last.
                        args.Add("/ARCHIVEFILENAME=" + oAttach.FileName);
                        args.Add(FilePath);
                        DirectArcUpload.upload(args.ToArray());
                        // Deletes the empty file that reserved the temp name.
                        File.Delete(TempFile);
                    }
                }
            }
        }

        /// <summary>
        /// select the archiv
        /// </summary>
        private void DropDownArc_SelectionChanged(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // Stored on the add-in rather than on this ribbon, so every ribbon that loads later
            // reads the same choice.
            Globals.ThisAddIn.nSelArchiv = this.dropDownArc.SelectedItemIndex; //save selection
        }

        /// <summary>
        /// Returns an unlabelled button whose click runs button_Click, which has an empty body.
        /// </summary>
        private Microsoft.Office.Tools.Ribbon.RibbonButton CreateRibbonButton()
        {
            Microsoft.Office.Tools.Ribbon.RibbonButton button = Factory.CreateRibbonButton();
            button.Click += new  Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_Click);
            return button;
        }

        /// <summary>
        /// Returns the active inspector's item as a mail; when there is no inspector or the item is
        /// not a MailItem, the resulting exception is swallowed and null is returned.
        /// </summary>
        private Outlook.MailItem GetMailItem()
        {
            try
            {
                Outlook.Inspector inspector = Globals.ThisAddIn.Application.ActiveInspector();
                return (Outlook.MailItem)inspector.CurrentItem;
            }
            catch(Exception ) {
                return null;
            }
        }

        /// <summary>
        /// archive all attachment
        /// </summary>
        private void btnAllAttachments_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Outlook.MailItem mail = GetMailItem();
            System.Diagnostics.Trace.TraceInformation("Archive All Attachments");
            if (mail != null)
            {
                // File names already handed to ArchiveFile; two attachments both named scan.pdf
                // lead to a single call.
                List<string> archived = new List<string>();
                foreach (Outlook.Attachment oAttach in mail.Attachments)
                {
                    // ArchiveFile uploads every attachment of that name, so each name is passed
                    // once and each attachment is uploaded once.
                    if (archived.Contains(oAttach.FileName)) continue;
                    archived.Add(oAttach.FileName);
                    ArchiveFile(oAttach.FileName); // one by one
                }
            }
        }

        private void gallery1_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }

        private void button_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }

        /// <summary>
        /// archive full email
        /// </summary>
        private void btnArchiveAll_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                List<string> args = new List<string>();
                // Read before the mail is fetched; any exception from here to the upload ends in
                // the message box below.
                string strDescription = (string)dropDownArc.SelectedItem.Tag;
                Outlook.MailItem mail = GetMailItem();
                if (mail != null)
                {
                    args.Insert(0, "/DLTFL");
                    args.Insert(1, "/PROFILE=" + strDescription);

                    // Logs on to a Redemption session and reopens the same message by its EntryID
                    // and the StoreID of its parent folder, so it can be written out as an .eml
                    // file.
                    RDOSession session = new RDOSession();
                    session.Logon(null, null, false, true, null, false);

                    RDOMail aMail;
                    String strEntryID = mail.EntryID;

                    aMail = session.GetMessageFromID(strEntryID, ((Outlook.MAPIFolder)mail.Parent).StoreID, null);

                    // The reserved .tmp file only supplies a unique name; the export goes to that
                    // name plus .eml with any & removed, and the reserved file is deleted after
                    // logoff.
                    string reservedFile = System.IO.Path.GetTempFileName();
                    string tempFile = reservedFile + ".eml";
                    tempFile = tempFile.Replace("&", "");

                    aMail.SaveAs(tempFile, 1024);
                    session.Logoff();
                    File.Delete(reservedFile);
                    // The archive name is the subject's first word: "Angebot für Kunde" gives
                    // "angebot.eml", "Änderung heute" gives "aenderung.eml" because umlauts are
                    // replaced after lowercasing, and a null subject gives "email.eml".
                    string strName = "Email";
                    if (mail.Subject != null)
                    {
                        strName = mail.Subject;
                        int nBlank = strName.IndexOf(' ');
                        // A subject with no blank (-1) or starting with one (0) is kept whole, and
                        // an empty subject leaves just ".eml".
                        if (nBlank > 0)
                        {
                            strName = strName.Substring(0, nBlank).Trim();
                        }
                    }
                    strName = strName + ".eml";
                    strName = strName.ToLower();
                    strName = strName.Replace("&", "");
                    strName = strName.Replace("ä", "ae");
                    strName = strName.Replace("ö", "oe");
                    strName = strName.Replace("ü", "ue");

                    args.Add("/ARCHIVEFILENAME=" + strName);
                    args.Add(tempFile);
                    DirectArcUpload.upload(args.ToArray());
                }
            }
            catch (Exception ex)
            {
               // Only the exception message is shown, with an error icon and an OK button.
               System.Windows.Forms.MessageBox.Show(ex.Message, "directarchive Upload",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
