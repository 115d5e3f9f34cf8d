/*
 * Options dialog for user credentials, a batch flag and a list of upload profiles, each with a
 * URL, an archive name, an icon path and field mappings. On load, the stored settings and clones
 * of the stored profiles go into the controls. From then on, the combo box of clones is the
 * working state, and m_SelectedProfile points to the clone whose values are on screen. Switching
 * profiles first writes the text boxes back into the old clone through saveProfileValues, then
 * loads the new clone and its mapping rows. Closing with OK or the all-users button runs
 * saveValues, which validates and then passes everything to Config.save. Other buttons export or
 * import the settings registry key through regedit, and the info tab reads installed product
 * versions through the Windows Installer API.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Solvivia.DirectArchive.Properties;
using System.Diagnostics;
using System.IO;

namespace Solvivia.DirectArchive
{
    public class FOptions : Form
    {
       /// <summary>
       /// Reads one property of an installed product into valueBuf. len carries the buffer capacity
       /// in and the value length out. Unicode marshalling binds to the wide-character entry point.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("msi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
       private static extern Int32 MsiGetProductInfo(string product, string property, [System.Runtime.InteropServices.Out] System.Text.StringBuilder valueBuf, ref Int32 len);
       /// <summary>
       /// Fills sbProductCode with the product code at position iIndex among the products
       /// registered under the upgrade code. The reserved argument is passed as 0.
       /// </summary>
       [System.Runtime.InteropServices.DllImport("msi.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
       static extern Int32 MsiEnumRelatedProducts(string strUpgradeCode, Int32 reserved, Int32 iIndex, StringBuilder sbProductCode);
       private Button bttOK;
        private Button bttCancel;
        private Button bttForAll;
        private ImageList ilsButtons;
        private TabControl tcnOptions;
        private TabPage tpgArchive;
        private Button bttNewProfile;
        private Button bttDeleteProfile;
        private TextBox tbxArchive;
        private Label label4;
        private ComboBox cbxProfile;
        private Label lblProfile;
        private Label label7;
        private TextBox tbxConfirmPassword;
        private Label lblConfirmPassword;
        private CheckBox chbSavePassword;
        private TextBox tbxPassword;
        private Label lblPassword;
        private TextBox tbxUser;
        private Label lblUser;
        private TabPage tpgUser;
        private TextBox tbxURL;
        private Button bttSelectIcon;
        private TextBox tbxIconPath;
        private Label lblIcon;
        private OpenFileDialog ofd;
        private PictureBox pbxIcon;
        private Button bttRename;
        private TabPage tpgInfo;
        private TabPage tpgSupport;
        private LinkLabel llbNetviewer;
        private LinkLabel llbFAQ;
        private LinkLabel llbEmail;
        private LinkLabel llbSolvivia;
        private PictureBox pbo;
        private Label labVersion;
        private Label labCopyright;
        private Label labProductName;
        /// <summary>
        /// The clone whose URL, archive and icon values are shown in the text boxes. It stays null
        /// until the first selection change, so the first call to saveProfileValues writes nothing.
        /// </summary>
        private Profile m_SelectedProfile = null;
        private LinkLabel llbSupport;
        private ListView listMapping;
        private Button btnEditMapping;
        private Button btnNewMapping;
        private Button btnDeleteMapping;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader lblFeldTyp;
        private ColumnHeader lblTransform;
        private ToolTip toolTip1;
        private CheckBox cbxBatch;
        private Button btnImport;
        private Button btnExport;
        /// <summary>
        /// The last profile index accepted by cbxProfile_SelectedIndexChanged, which restores it
        /// when a switch is refused. It starts at 0, the index FOptions_Load selects first.
        /// </summary>
        private int OldSelection = 0;
        /// <summary>
        /// Owns the image list and the tooltip, and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FOptions()
        {
            InitializeComponent();
            // The designer text of labCopyright holds a {0} placeholder that is filled with the
            // current year.
            labCopyright.Text = string.Format(labCopyright.Text, DateTime.Now.Year);
            // Asks Windows Installer for every product registered under this upgrade code. Only
            // the first version string found is shown.
            List<string> installedVersions = GetInstalledVersions("{C671180F-25F7-4717-844F-C465AA8A54F9}");
            // Without an installed product with this upgrade code, only the assembly version is shown.
            string version = (installedVersions.Count > 0 ? installedVersions[0] + " (" : "(") + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + ")";
            // The designer text of labVersion is used as a format string. For example, an
            // installed version V and an assembly version W give "V (W)"; with no installed
            // product the result is just "(W)".
            labVersion.Text = string.Format(labVersion.Text, version);

            // LinkData holds each target. All five link labels share llbSolvivia_LinkClicked,
            // which passes it to Process.Start.
            llbSolvivia.Links.Add(0, llbSolvivia.Text.Length, Resources.LinkSolvivia);
            llbFAQ.Links.Add(0, llbFAQ.Text.Length, Resources.LinkFAQ);
            llbNetviewer.Links.Add(0, llbNetviewer.Text.Length, Resources.LinkNetviewer);
            llbSupport.Links.Add(0, llbSupport.Text.Length, Resources.LinkSupport);
            llbEmail.Links.Add(0, llbEmail.Text.Length, Resources.LinkEmail);
        }

        /// <summary>
        /// Copies the stored credentials and flags into the User tab. When the value changes,
        /// setting chbSavePassword.Checked raises chbSavePassword_CheckedChanged, so the password
        /// boxes are enabled or disabled to match.
        /// </summary>
        private void FOptions_Load(object sender, EventArgs e)
        {
            tbxPassword.Text = Config.Password;
            tbxConfirmPassword.Text = Config.Password;
            chbSavePassword.Checked = Config.IsSavePassword;
            tbxUser.Text = Config.User;
            cbxBatch.Checked = Config.Batch;

            // The combo box holds clones. Edits stay local until saveValues passes these items to
            // Config.save, and Cancel leaves Config.ProfileList untouched.
            foreach (Profile item in Config.ProfileList) 
                cbxProfile.Items.Add(item.Clone());
            // An empty stored list still gets one profile, because index 0 must exist for the
            // selection below and for the default-profile rules in
            // cbxProfile_SelectedIndexChanged.
            if (cbxProfile.Items.Count == 0) 
                cbxProfile.Items.Add(new Profile());
            ((Profile)cbxProfile.Items[0]).Name = Resources.DefaultProfile;
            // The combo box moves from -1 to 0 here, so cbxProfile_SelectedIndexChanged runs with
            // OldSelection equal to the new index and loads profile 0. m_SelectedProfile is still
            // null, so nothing is written back.
            cbxProfile.SelectedIndex = 0;

            // New profiles and profile switching stay disabled until a URL is entered.
            // tbxURL_TextChanged keeps this rule afterwards.
            bttNewProfile.Enabled = cbxProfile.Enabled = tbxURL.Text.Length > 0;
        }

        /// <summary>
        /// Runs for every close. Only an OK result is validated and saved; any other result closes
        /// without calling saveValues.
        /// </summary>
        private void FOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Failed validation cancels the close, so an OK click keeps the dialog open until the
            // input is valid.
            if (DialogResult == DialogResult.OK) 
                e.Cancel = !saveValues();
        }

        /// <summary>
        /// Returns false after showing all warnings at once, or stores everything through
        /// Config.save, updates the SendTo shortcut and returns true. The finally block restores
        /// the cursor even when validation or saving throws.
        /// </summary>
        private bool saveValues()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Writes the visible fields into the selected profile first, so validation and
                // saving see the latest edits.
                saveProfileValues();
                // Warnings are collected and joined with newlines, so the user sees every problem
                // in one message box.
                string errMessage = string.Empty;
                #region  --- prüft username
                // A user name made only of spaces counts as empty.
                if (tbxUser.Text.Trim().Length == 0)
                {
                    if (errMessage.Length > 0) errMessage += "\n";
                    errMessage += Resources.wrnIndicateUser;
                }
                #endregion
                #region  --- prüft Passwort
                // The password checks apply only while the password is to be saved. Otherwise both
                // password boxes are disabled and their content is not checked.
                if (chbSavePassword.Checked)
                {
                    if (tbxPassword.Text.Trim().Length == 0)
                    {
                        if (errMessage.Length > 0) errMessage += "\n";
                        errMessage += Resources.wrnIndicatePassword;
                    }
                    else
                    {
                        // The comparison is exact and untrimmed, so a trailing space in only one
                        // box counts as a mismatch.
                        if (!tbxConfirmPassword.Text.Equals(tbxPassword.Text))
                        {
                            if (errMessage.Length > 0) errMessage += "\n";
                            errMessage += Resources.wrnPasswordNotMatch;
                        }
                    }
                }
                #endregion
                #region ---prüft URL
                // Stops at the first profile with an empty URL and selects it, so the user sees
                // which profile needs fixing.
                foreach (Profile profile in cbxProfile.Items)
                {
                    if (profile.URL.Trim().Length == 0)
                    {
                        cbxProfile.SelectedItem = profile;
                        if (errMessage.Length > 0) errMessage += "\n";
                        errMessage += Resources.wrnIndicateURLAddress;
                        break;
                    }
                    try
                    {
                        // Built from each profile's URL; saveProfileValues has written the text
                        // box into the selected one. WebRequest.Create only parses the address and
                        // sends nothing. A malformed URI or unsupported scheme throws and lands in
                        // the catch below.
                        string sURL = profile.URL +
                                 "/cgi-bin/DWCGI.PGM?OPCODE=CHECKSESS&SESSID=AAAAAAAAAAAAAAAAAAAAAA==";
                        WebRequest wreq = WebRequest.Create(sURL);
                   
                        // Only when DirectArcUpload.s_ShowSteps is true does a message box appear
                        // for each profile whose URL passes.
                        if (DirectArcUpload.s_ShowSteps) MessageBox.Show("Check URL");
                    }
                    catch (Exception ex)
                    {
                        cbxProfile.SelectedItem = profile;
                        if (errMessage.Length > 0) errMessage += "\n";
                        errMessage += string.Format(Resources.wrnChkUrl, ex.Message);
                        break;
                    }
                }
                #endregion
               
                // Config has not been written at this point, so a refused save leaves the stored
                // settings unchanged. Only the clones in the combo box hold the edits.
                if (errMessage.Length > 0)
                {
                    MessageBox.Show(errMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            
                // The cloned combo items become the stored profile list.
                Config.save(tbxUser.Text, tbxPassword.Text, chbSavePassword.Checked, cbxBatch.Checked, cbxProfile.Items);
                DirectArcUpload.createSendToShortCut();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// The password boxes can be edited only while the password is to be saved.
        /// </summary>
        private void chbSavePassword_CheckedChanged(object sender, EventArgs e)
        {
            tbxConfirmPassword.Enabled = chbSavePassword.Checked;
            tbxPassword.Enabled = chbSavePassword.Checked;
        }

        /// <summary>
        /// Removes only the clone from the combo box. The profile disappears from storage when
        /// saveValues passes the remaining items to Config.save.
        /// </summary>
        private void bttDeleteProfile_Click(object sender, EventArgs e)
        {
            object selected = cbxProfile.SelectedItem;
            // Delete is only enabled on non-default profiles, so index 0 always exists after
            // removal. It is selected first: on Mono, removing the selected item raises
            // SelectedIndexChanged with no item selected.
            cbxProfile.SelectedIndex = 0;
            cbxProfile.Items.Remove(selected);
        }

        /// <summary>
        /// Runs on every selection change, including those caused by FOptions_Load,
        /// bttNewProfile_Click, bttDeleteProfile_Click and by this method itself. It refuses a
        /// switch while the URL box is empty. Otherwise it saves the screen into the old profile,
        /// loads the new one, chooses its preview image and rebuilds the mapping rows.
        /// </summary>
        private void cbxProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The user cannot switch profiles while the URL box is empty. Setting SelectedIndex
            // back to OldSelection raises this event again. That second call has equal indices, so
            // it runs the else branch and reloads the old profile.
            if (tbxURL.Text == "" && OldSelection != cbxProfile.SelectedIndex)
            {
                MessageBox.Show("Bitte eine gültige URL-Adresse eingeben!","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
                cbxProfile.SelectedIndex = OldSelection;
            }
            else
            {
                OldSelection = cbxProfile.SelectedIndex;
                // Index 0 is always the default profile. Its archive, icon, rename, delete and
                // mapping controls stay disabled, so only the profiles the user added can be
                // edited.
                bool enabled = cbxProfile.SelectedIndex != 0;

                // Enable/Disable all controls that needs for non default profile
                tbxArchive.Enabled = enabled;
                bttDeleteProfile.Enabled = enabled;
                tbxIconPath.Enabled = enabled;
                bttRename.Enabled = enabled;
                btnDeleteMapping.Enabled = enabled;
                btnNewMapping.Enabled = enabled;
                btnEditMapping.Enabled = enabled;
                // Taken before the text boxes are overwritten, so that a profile without a URL can
                // inherit it further down.
                string sActURL = tbxURL.Text;
                // This must run before m_SelectedProfile is reassigned. It writes the text boxes
                // into the profile that was selected until now; if it ran later, the edits would
                // go into the newly selected profile.
                saveProfileValues();
                // The as cast yields null when no item is selected, and the block below then
                // leaves the text boxes as they are.
                m_SelectedProfile = cbxProfile.SelectedItem as Profile;
                if (m_SelectedProfile != null)
                {
                    tbxURL.Text     = m_SelectedProfile.URL;
                    // A profile with no URL of its own takes the URL that was on screen. A new
                    // profile therefore starts with the previous profile's address.
                    if (tbxURL.Text.Length == 0) tbxURL.Text = sActURL;
                    tbxArchive.Text = m_SelectedProfile.Archive;
                    tbxIconPath.Text = m_SelectedProfile.IconPath;
                    // Each branch below sets a new image, so the old one is released here.
                    if (pbxIcon.Image != null) pbxIcon.Image.Dispose();
                    // For a non-default profile, its own icon file is used if it loads; otherwise
                    // a coloured image from ilsButtons is chosen.
                    if (enabled)
                    {
                        bool picloaded = false;
                        if (m_SelectedProfile.IconPath != null && m_SelectedProfile.IconPath.Length > 0)
                        {
                            try
                            {
                                // An unreadable icon file is ignored here and the fallback index
                                // below takes over.
                                pbxIcon.Image = new Bitmap(m_SelectedProfile.IconPath);
                                picloaded = true;
                            }
                            catch (Exception ex)
                            {}
                        }
                        if (!picloaded)
                        {
                            // Fallback icon for a non-default profile without a loadable image.
                            // The index starts at 5 and goes up once for each earlier profile
                            // whose icon file is missing. It wraps from 10 to 6, so it cycles
                            // through images 6 to 9. Example: the default profile and one added
                            // profile have no icon, so the third profile gets 5 -> 6 -> 7, which
                            // is image 7.
                            int iIconIndex = 5;
                            foreach (Profile profile in cbxProfile.Items)
                            {
                                if (profile == m_SelectedProfile) break;
                                // Profiles whose icon file exists do not advance the colour index.
                                if (profile.IconPath == null || !File.Exists(profile.IconPath)) 
                                    iIconIndex++;
                                if (iIconIndex > 9) iIconIndex = 6;
                            }
                            pbxIcon.Image = ilsButtons.Images[iIconIndex];
                        }
                    }
                    else
                        pbxIcon.Image = ilsButtons.Images[3];
                }

                // Runs after the block above, so a default profile with an icon path replaces
                // image 3. If loading fails, image 3 stays.
                if (!enabled && m_SelectedProfile.IconPath != null && m_SelectedProfile.IconPath.Length > 0)
                {
                    try{
                        pbxIcon.Image = new Bitmap(m_SelectedProfile.IconPath);
                    }
                   catch(Exception ex)
                    { }
                }
                LoadMappingItems();
            }
        }

        /// <summary>
        /// FProfileName receives the current items and null for the profile, because a new profile
        /// has no name yet. On OK, the new profile is appended and selected.
        /// </summary>
        private void bttNewProfile_Click(object sender, EventArgs e)
        {
            FProfileName frm = new FProfileName(cbxProfile.Items, null);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // A new profile copies the default profile's URL and starts with an empty archive
                // and icon path.
                Profile profile = new Profile(frm.ProfileName, ((Profile)cbxProfile.Items[0]).URL, 
                                              string.Empty, string.Empty);
                cbxProfile.Items.Add(profile);
                // Selecting the new last index raises cbxProfile_SelectedIndexChanged. That saves
                // the previous profile's text boxes and enables the profile-specific controls,
                // because the index is not 0.
                cbxProfile.SelectedIndex = cbxProfile.Items.Count - 1;
            }
        }

        /// <summary>
        /// Writes only the URL, archive and icon boxes into m_SelectedProfile. Mappings need no
        /// copy here, because the mapping buttons change the profile object directly.
        /// </summary>
        private void saveProfileValues()
        {     
            if (null != m_SelectedProfile)
            {
                m_SelectedProfile.URL = tbxURL.Text;
                m_SelectedProfile.Archive = tbxArchive.Text;
                m_SelectedProfile.IconPath = tbxIconPath.Text;
            }
        }

        /// <summary>
        /// Opens the file dialog at the folder and file of the current icon path, then stores and
        /// previews the chosen file.
        /// </summary>
        private void bttSelectIcon_Click(object sender, EventArgs e)
        {
            try
            {
                // The shared dialog keeps its file name between uses. Clearing it first means that
                // a failure in the next lines leaves no stale name from an earlier pick.
                ofd.FileName = "";
                // The try block guards against an empty or invalid path in the icon text box. The
                // dialog still opens with its defaults.
                ofd.InitialDirectory = Path.GetDirectoryName(tbxIconPath.Text);
                ofd.FileName = Path.GetFileName(tbxIconPath.Text);
            }
            catch{}

            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // Only the text box changes here. The profile receives the path the next time
                // saveProfileValues runs, on a profile switch or on save.
                tbxIconPath.Text = ofd.FileName;
                // Disposes the old bitmap before replacing it, which releases the image resources.
                if (pbxIcon.Image != null) pbxIcon.Image.Dispose();
                try
                {
                    pbxIcon.Image = new Bitmap(tbxIconPath.Text);
                }
                catch (Exception)
                {
                    // A file that is no readable image shows no picture.
                    pbxIcon.Image = null;
                }
                pbxIcon.Refresh();
            }
        }

        /// <summary>
        /// FProfileName receives the items and the selected profile. On OK the name is changed on
        /// that clone itself; no new object replaces it.
        /// </summary>
        private void bttRename_Click(object sender, EventArgs e)
        {
            FProfileName frm = new FProfileName(cbxProfile.Items, cbxProfile.SelectedItem as Profile);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                Profile profile = cbxProfile.SelectedItem as Profile;
                profile.Name = frm.ProfileName;
                // Putting the same object back into Items makes the combo box redraw the changed
                // name.
                cbxProfile.Items[cbxProfile.SelectedIndex] = profile;
            }
        }

        private void bttForAll_Click(object sender, EventArgs e)
        {
            // Nothing is launched if validation fails. This button's DialogResult is OK, so
            // closing the form runs saveValues a second time through FormClosing.
            if (saveValues())
            {
                ProcessStartInfo info = new ProcessStartInfo();

                info.Arguments = "/ConfigAll";
                info.FileName = "directarchivupload.exe";
                info.WorkingDirectory = DirectArcUpload.InstallPath;
                // The "runas" verb asks for elevation before the /ConfigAll run starts.
                info.Verb = "runas";
                // Error 1223 is the Windows code for an operation cancelled by the user. Any other
                // start failure is not caught here and leaves the click handler as an exception.
                try
                {
                    Process.Start(info);
                }
                catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
                {
                    // The user declined the elevation; the settings stay saved for this user.
                }
            }
        }
       /// <summary>
       /// Collects the VersionString property of every product under the upgrade code, in
       /// enumeration order. If no product matches, the list is empty.
       /// </summary>
       private static List<string> GetInstalledVersions(string upgradeCode)
       {
           List<string> installedKeys = new List<string>();
           // 39 characters holds a braced GUID product code (38) plus the terminating null.
           StringBuilder sb = new StringBuilder(39);
           // The post-increment passes the current position to the call and moves on to the next
           // position for the following pass.
           int index = 0;

           // MsiEnumRelatedProducts returns 0 while products remain. Any other code, including the
           // end of the list, ends the loop.
           while (0 == MsiEnumRelatedProducts(upgradeCode, 0, index++, sb))
           {
               // The length is passed by ref and overwritten by the call, so it is reset to the
               // buffer size on each pass.
               int sbCapacity = 512;
               StringBuilder sbVersion = new StringBuilder(sbCapacity);
               MsiGetProductInfo(sb.ToString(), "VersionString", sbVersion, ref sbCapacity);

               installedKeys.Add(sbVersion.ToString());
           }
           return installedKeys;
       }

       /// <summary>
       /// Shared by all five link labels. Marking the link as visited makes it draw in the visited
       /// colour.
       /// </summary>
       private void llbSolvivia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
       {
           e.Link.Visited = true;
           // With the shell default, Process.Start opens a web address or a mailto link with the
           // associated program.
           Process.Start(e.Link.LinkData as string);
       }

       /// <summary>
       /// Requires a URL and an archive name. It builds an empty file-type mapping with a fresh ID
       /// and opens FMapping with the values typed in this dialog. On OK, the mapping is added to
       /// the selected profile and a row is appended.
       /// </summary>
       private void btnNewMapping_Click(object sender, EventArgs e)
       {
            #region  --- Fehlerprüfung
            if (tbxURL.Text == "" || tbxArchive.Text == "")
            {
                MessageBox.Show("Bitte zuerst Archivnamen und URL angeben");
                return;
            }
            #endregion

            Profile profile = m_SelectedProfile;
            
            FMapping frmMap = new FMapping();
            // The new mapping takes its ID from the profile so that the ID is unique within that
            // profile.
            frmMap.Mapping = new ProfileMapping(profile.getMappingNewID(), ProfileMapping.MappingType.TYPE_FILE, "", "", "", "");
            // New mappings use the credentials typed in this dialog; EditMapping uses the stored
            // Config values.
            frmMap.iSeriesURL = tbxURL.Text;
            frmMap.iSeriesArchive = tbxArchive.Text;
            frmMap.iSeriesUser = tbxUser.Text;
            frmMap.iSeriesPassword = tbxPassword.Text;
            #region  --- Fehlerprüfung 2
            // An empty password box ends the method here with a message, before FMapping is shown.
            if (frmMap.iSeriesPassword == "")
            {
                MessageBox.Show("Bitte erst ein Kennwort eingeben da eine Verbindung zur iSeries stattfinden wird!", 
                                "Zusatzangabe erforderlich", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (frmMap.iSeriesURL == "")
            {
                MessageBox.Show("Bitte erst eine URL eingeben da eine Verbindung zur iSeries stattfinden wird!",
                                "Zusatzangabe erforderlich", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
                #endregion
            else if (frmMap.ShowDialog() == DialogResult.OK)
            {
                // The mapping is added to the clone right away. It is stored once saveValues
                // passes the profiles to Config.save.
                profile.addMapping(frmMap.Mapping);
                // The sub-item order must match the column order: field, type, PC field, field
                // type, transformer.
                ListViewItem item = listMapping.Items.Add(frmMap.Mapping.iSeriesField);
                item.SubItems.Add(ProfileMapping.m_mappingtypeStrings[frmMap.Mapping.Type]);
                item.SubItems.Add(frmMap.Mapping.PCField);
                item.SubItems.Add(frmMap.Mapping.iSeriesFieldType);
                item.SubItems.Add(frmMap.Mapping.fldTransformer);
                // Tag links the row to its mapping object. btnDeleteMapping_Click and EditMapping
                // rely on it to reach the profile's mapping.
                item.Tag = frmMap.Mapping;
            }
       }

       private void btnDeleteMapping_Click(object sender, EventArgs e)
       {
           Profile profile = m_SelectedProfile;
           // With no row selected, nothing is removed.
           if (listMapping.SelectedItems.Count > 0)
           {
               ListViewItem item = listMapping.SelectedItems[0];
               // Tag holds the ProfileMapping object, so the profile and the list row are removed
               // together.
               profile.deleteMapping(item.Tag as ProfileMapping);
               listMapping.Items.Remove(item);
           }
       }
      
       /// <summary>
       /// Takes the same path as a double-click on a row.
       /// </summary>
       private void btnEditMapping_Click(object sender, EventArgs e)
         {
             EditMapping();
       }

       /// <summary>
       /// Opens FMapping on the mapping of the selected row. On OK, it writes the result into the
       /// profile and into the row's text and four sub-items.
       /// </summary>
       private void EditMapping()
       {
            #region  --- Fehlerprüfung
            if (tbxURL.Text == "" || tbxArchive.Text == "")
            {
                MessageBox.Show("Bitte zuerst Archivnamen und URL angeben");
                return;
            }
            #endregion

           Profile profile = m_SelectedProfile;
           // Double-click can reach this point with no row selected.
           if (listMapping.SelectedItems.Count == 0) return;
           ProfileMapping m = listMapping.SelectedItems[0].Tag as ProfileMapping;
           FMapping frmMap = new FMapping();
           frmMap.Mapping = m;
           frmMap.iSeriesURL = tbxURL.Text;
           frmMap.iSeriesArchive = tbxArchive.Text;
            frmMap.iSeriesUser = Config.User;
            frmMap.iSeriesPassword = Config.Password;
          
          if (frmMap.ShowDialog() == DialogResult.OK)
            {
                // SubItems[1..4] exist because every row is built with four sub-items.
                listMapping.SelectedItems[0].Tag = frmMap.Mapping;
                profile.updateMapping(frmMap.Mapping);
                listMapping.SelectedItems[0].Text = frmMap.Mapping.iSeriesField;
                listMapping.SelectedItems[0].SubItems[1].Text = ProfileMapping.m_mappingtypeStrings[frmMap.Mapping.Type];
                listMapping.SelectedItems[0].SubItems[2].Text = frmMap.Mapping.PCField;
                listMapping.SelectedItems[0].SubItems[3].Text = frmMap.Mapping.iSeriesFieldType;
                listMapping.SelectedItems[0].SubItems[4].Text = frmMap.Mapping.fldTransformer;
            }
       }

        private void listMapping_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listMapping_DoubleClick(object sender, EventArgs e)
        {
            EditMapping();
        }

        /// <summary>
        /// Clears the list and refills it with one row per mapping, in the order the profile
        /// returns them. Each row holds the field as its text, four sub-items and the mapping in
        /// Tag.
        /// </summary>
        private void LoadMappingItems()
        {
            listMapping.Items.Clear();
            // Called on every profile change, so the list always shows only the mappings of
            // m_SelectedProfile.
            foreach (ProfileMapping edt in m_SelectedProfile.Mappings)
            {
                ListViewItem item = listMapping.Items.Add(edt.iSeriesField);
                item.SubItems.Add(ProfileMapping.m_mappingtypeStrings[edt.Type]);
                item.SubItems.Add(edt.PCField);
                item.SubItems.Add(edt.iSeriesFieldType);
                item.SubItems.Add(edt.fldTransformer);
                item.Tag = edt;
            }
        }

        private void bttOK_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This also fires when cbxProfile_SelectedIndexChanged fills the box for a newly selected
        /// profile, so both controls follow the loaded URL.
        /// </summary>
        private void tbxURL_TextChanged(object sender, EventArgs e)
        {
            bttNewProfile.Enabled = cbxProfile.Enabled = tbxURL.Text.Length > 0;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // A new dialog is created on each click, so this filter and title do not affect the
            // shared ofd used for icons.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Registry Datei|*.reg";
            dlg.Title = "Importieren der Profile";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ImportKey(dlg.FileName);
                // The application restarts, so the settings are reloaded from the registry.
                System.Windows.Forms.Application.Restart();
            }
        }

        /// <summary>
        /// Exports the settings key under HKEY_CURRENT_USER into a .reg file chosen by the user,
        /// with profiles.reg proposed as the name.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Registry Datei|*.reg";
            dlg.Title = "Exportieren der Profile";
            dlg.FileName = "profiles.reg";
            if (dlg.ShowDialog() == DialogResult.OK)
                ExportKey(@"HKEY_CURRENT_USER\" + Config.R_DIRECTARCHIVE, dlg.FileName);
        }

        /// <summary>
        /// Runs regedit with /e, which writes the given key and its subkeys to the file. The method
        /// blocks until regedit exits and then reports completion.
        /// </summary>
        public void ExportKey(string RegKey, string SavePath)
        {
            // The quotes keep paths with spaces as a single regedit argument.
            string save_path = "\"" + SavePath + "\"";
            string reg_key = "\"" + RegKey + "\"";
            Process reg = null;
            try
            {
                //handles the export of the key
                reg = Process.Start("regedit.exe", "/e " + save_path + " " + reg_key);
                // Waits so that the completion message appears only after regedit has finished
                // writing.
                if (reg != null) reg.WaitForExit();
            }
            finally
            {
                // Dispose releases only the process handle; it does not stop regedit.
                if (reg != null) reg.Dispose();
            }
            MessageBox.Show("Export abgeschlossen");
        } 
         /// <summary>
         /// Passes the quoted file to regedit with the /i switch and blocks until regedit exits, so
         /// the caller continues only afterwards.
         /// </summary>
         public void ImportKey(string LoadPath) 
         { 
             string load_path = "\"" + LoadPath + "\""; 
             Process reg = null; 
             try
             {
                 //handles the import of the .reg file 
                 reg = Process.Start("regedit.exe", "/i " + load_path); 
                 // Waits for regedit so that the restart in btnImport_Click reads the imported
                 // values.
                 if (reg != null) reg.WaitForExit(); 
             }
             finally
             {
                 if (reg != null) reg.Dispose(); 
             }
         } 
        /// <summary>
        /// Releases the designer container, which owns the image list and the tooltip, and then the
        /// form itself through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies localized texts and positions from the form's resources,
        /// and wires the event handlers. bttOK and bttForAll both set DialogResult.OK, so
        /// FOptions_FormClosing validates after either button. The order of the ilsButtons images
        /// defines the indices 3 and 5 to 9 used for the profile preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOptions));
            this.bttOK = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.bttForAll = new System.Windows.Forms.Button();
            this.ilsButtons = new System.Windows.Forms.ImageList(this.components);
            this.tcnOptions = new System.Windows.Forms.TabControl();
            this.tpgUser = new System.Windows.Forms.TabPage();
            this.cbxBatch = new System.Windows.Forms.CheckBox();
            this.tbxConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.chbSavePassword = new System.Windows.Forms.CheckBox();
            this.tbxPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbxUser = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.tpgArchive = new System.Windows.Forms.TabPage();
            this.btnEditMapping = new System.Windows.Forms.Button();
            this.btnNewMapping = new System.Windows.Forms.Button();
            this.btnDeleteMapping = new System.Windows.Forms.Button();
            this.listMapping = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblFeldTyp = new System.Windows.Forms.ColumnHeader();
            this.lblTransform = new System.Windows.Forms.ColumnHeader();
            this.bttRename = new System.Windows.Forms.Button();
            this.pbxIcon = new System.Windows.Forms.PictureBox();
            this.lblIcon = new System.Windows.Forms.Label();
            this.tbxIconPath = new System.Windows.Forms.TextBox();
            this.bttSelectIcon = new System.Windows.Forms.Button();
            this.bttNewProfile = new System.Windows.Forms.Button();
            this.bttDeleteProfile = new System.Windows.Forms.Button();
            this.tbxArchive = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxProfile = new System.Windows.Forms.ComboBox();
            this.lblProfile = new System.Windows.Forms.Label();
            this.tbxURL = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tpgSupport = new System.Windows.Forms.TabPage();
            this.llbSupport = new System.Windows.Forms.LinkLabel();
            this.llbNetviewer = new System.Windows.Forms.LinkLabel();
            this.llbFAQ = new System.Windows.Forms.LinkLabel();
            this.llbEmail = new System.Windows.Forms.LinkLabel();
            this.llbSolvivia = new System.Windows.Forms.LinkLabel();
            this.tpgInfo = new System.Windows.Forms.TabPage();
            this.labVersion = new System.Windows.Forms.Label();
            this.labCopyright = new System.Windows.Forms.Label();
            this.labProductName = new System.Windows.Forms.Label();
            this.pbo = new System.Windows.Forms.PictureBox();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.tcnOptions.SuspendLayout();
            this.tpgUser.SuspendLayout();
            this.tpgArchive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).BeginInit();
            this.tpgSupport.SuspendLayout();
            this.tpgInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbo)).BeginInit();
            this.SuspendLayout();
            // 
            // bttOK
            // 
            resources.ApplyResources(this.bttOK, "bttOK");
            this.bttOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttOK.Name = "bttOK";
            this.bttOK.UseVisualStyleBackColor = true;
            this.bttOK.Click += new System.EventHandler(this.bttOK_Click);
            // 
            // bttCancel
            // 
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.UseVisualStyleBackColor = true;
            // 
            // bttForAll
            // 
            resources.ApplyResources(this.bttForAll, "bttForAll");
            this.bttForAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttForAll.Name = "bttForAll";
            this.bttForAll.UseVisualStyleBackColor = true;
            this.bttForAll.Click += new System.EventHandler(this.bttForAll_Click);
            // 
            // ilsButtons
            // 
            this.ilsButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsButtons.ImageStream")));
            this.ilsButtons.TransparentColor = System.Drawing.Color.Fuchsia;
            this.ilsButtons.Images.SetKeyName(0, "DeleteTable.bmp");
            this.ilsButtons.Images.SetKeyName(1, "OpenFolder.bmp");
            this.ilsButtons.Images.SetKeyName(2, "NewDocument.bmp");
            this.ilsButtons.Images.SetKeyName(3, "SendToArchive.bmp");
            this.ilsButtons.Images.SetKeyName(4, "No SendToArchiveMaske .bmp");
            this.ilsButtons.Images.SetKeyName(5, "EditTable.bmp");
            this.ilsButtons.Images.SetKeyName(6, "SendToArchive green.bmp");
            this.ilsButtons.Images.SetKeyName(7, "SendToArchive blue.bmp");
            this.ilsButtons.Images.SetKeyName(8, "SendToArchive red.bmp");
            this.ilsButtons.Images.SetKeyName(9, "SendToArchive_yellow.bmp");
            // 
            // tcnOptions
            // 
            this.tcnOptions.Controls.Add(this.tpgUser);
            this.tcnOptions.Controls.Add(this.tpgArchive);
            this.tcnOptions.Controls.Add(this.tpgSupport);
            this.tcnOptions.Controls.Add(this.tpgInfo);
            resources.ApplyResources(this.tcnOptions, "tcnOptions");
            this.tcnOptions.Name = "tcnOptions";
            this.tcnOptions.SelectedIndex = 0;
            // 
            // tpgUser
            // 
            this.tpgUser.Controls.Add(this.btnImport);
            this.tpgUser.Controls.Add(this.btnExport);
            this.tpgUser.Controls.Add(this.cbxBatch);
            this.tpgUser.Controls.Add(this.tbxConfirmPassword);
            this.tpgUser.Controls.Add(this.lblConfirmPassword);
            this.tpgUser.Controls.Add(this.chbSavePassword);
            this.tpgUser.Controls.Add(this.tbxPassword);
            this.tpgUser.Controls.Add(this.lblPassword);
            this.tpgUser.Controls.Add(this.tbxUser);
            this.tpgUser.Controls.Add(this.lblUser);
            resources.ApplyResources(this.tpgUser, "tpgUser");
            this.tpgUser.Name = "tpgUser";
            this.tpgUser.UseVisualStyleBackColor = true;
            // 
            // cbxBatch
            // 
            resources.ApplyResources(this.cbxBatch, "cbxBatch");
            this.cbxBatch.Name = "cbxBatch";
            this.cbxBatch.UseVisualStyleBackColor = true;
            // 
            // tbxConfirmPassword
            // 
            resources.ApplyResources(this.tbxConfirmPassword, "tbxConfirmPassword");
            this.tbxConfirmPassword.Name = "tbxConfirmPassword";
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.Name = "lblConfirmPassword";
          
            // 
            // chbSavePassword
            // 
            resources.ApplyResources(this.chbSavePassword, "chbSavePassword");
            this.chbSavePassword.Name = "chbSavePassword";
            this.chbSavePassword.UseVisualStyleBackColor = true;
            this.chbSavePassword.CheckedChanged += new System.EventHandler(this.chbSavePassword_CheckedChanged);
            // 
            // tbxPassword
            // 
            resources.ApplyResources(this.tbxPassword, "tbxPassword");
            this.tbxPassword.Name = "tbxPassword";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // tbxUser
            // 
            resources.ApplyResources(this.tbxUser, "tbxUser");
            this.tbxUser.Name = "tbxUser";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            // 
            // tpgArchive
            // 
            this.tpgArchive.Controls.Add(this.btnEditMapping);
            this.tpgArchive.Controls.Add(this.btnNewMapping);
            this.tpgArchive.Controls.Add(this.btnDeleteMapping);
            this.tpgArchive.Controls.Add(this.listMapping);
            this.tpgArchive.Controls.Add(this.bttRename);
            this.tpgArchive.Controls.Add(this.pbxIcon);
            this.tpgArchive.Controls.Add(this.lblIcon);
            this.tpgArchive.Controls.Add(this.tbxIconPath);
            this.tpgArchive.Controls.Add(this.bttSelectIcon);
            this.tpgArchive.Controls.Add(this.bttNewProfile);
            this.tpgArchive.Controls.Add(this.bttDeleteProfile);
            this.tpgArchive.Controls.Add(this.tbxArchive);
            this.tpgArchive.Controls.Add(this.label4);
            this.tpgArchive.Controls.Add(this.cbxProfile);
            this.tpgArchive.Controls.Add(this.lblProfile);
            this.tpgArchive.Controls.Add(this.tbxURL);
            this.tpgArchive.Controls.Add(this.label7);
            resources.ApplyResources(this.tpgArchive, "tpgArchive");
            this.tpgArchive.Name = "tpgArchive";
            this.tpgArchive.UseVisualStyleBackColor = true;
            // 
            // btnEditMapping
            // 
            resources.ApplyResources(this.btnEditMapping, "btnEditMapping");
            this.btnEditMapping.ImageList = this.ilsButtons;
            this.btnEditMapping.Name = "btnEditMapping";
            this.btnEditMapping.UseVisualStyleBackColor = true;
            this.btnEditMapping.Click += new System.EventHandler(this.btnEditMapping_Click);
            // 
            // btnNewMapping
            // 
            resources.ApplyResources(this.btnNewMapping, "btnNewMapping");
            this.btnNewMapping.ImageList = this.ilsButtons;
            this.btnNewMapping.Name = "btnNewMapping";
            this.btnNewMapping.UseVisualStyleBackColor = true;
            this.btnNewMapping.Click += new System.EventHandler(this.btnNewMapping_Click);
            // 
            // btnDeleteMapping
            // 
            resources.ApplyResources(this.btnDeleteMapping, "btnDeleteMapping");
            this.btnDeleteMapping.ImageList = this.ilsButtons;
            this.btnDeleteMapping.Name = "btnDeleteMapping";
            this.btnDeleteMapping.UseVisualStyleBackColor = true;
            this.btnDeleteMapping.Click += new System.EventHandler(this.btnDeleteMapping_Click);
            // 
            // listMapping
            // 
            this.listMapping.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.lblFeldTyp,
            this.lblTransform});
            this.listMapping.FullRowSelect = true;
            resources.ApplyResources(this.listMapping, "listMapping");
            this.listMapping.Name = "listMapping";
            this.listMapping.UseCompatibleStateImageBehavior = false;
            this.listMapping.View = System.Windows.Forms.View.Details;
            this.listMapping.SelectedIndexChanged += new System.EventHandler(this.listMapping_SelectedIndexChanged);
            this.listMapping.DoubleClick += new System.EventHandler(this.listMapping_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // lblFeldTyp
            // 
            resources.ApplyResources(this.lblFeldTyp, "lblFeldTyp");
            // 
            // lblTransform
            // 
            resources.ApplyResources(this.lblTransform, "lblTransform");
            // 
            // bttRename
            // 
            resources.ApplyResources(this.bttRename, "bttRename");
            this.bttRename.ImageList = this.ilsButtons;
            this.bttRename.Name = "bttRename";
            this.bttRename.UseVisualStyleBackColor = true;
            this.bttRename.Click += new System.EventHandler(this.bttRename_Click);
            // 
            // pbxIcon
            // 
            resources.ApplyResources(this.pbxIcon, "pbxIcon");
            this.pbxIcon.Name = "pbxIcon";
            this.pbxIcon.TabStop = false;
            // 
            // lblIcon
            // 
            resources.ApplyResources(this.lblIcon, "lblIcon");
            this.lblIcon.Name = "lblIcon";
            // 
            // tbxIconPath
            // 
            resources.ApplyResources(this.tbxIconPath, "tbxIconPath");
            this.tbxIconPath.Name = "tbxIconPath";
            // 
            // bttSelectIcon
            // 
            resources.ApplyResources(this.bttSelectIcon, "bttSelectIcon");
            this.bttSelectIcon.ImageList = this.ilsButtons;
            this.bttSelectIcon.Name = "bttSelectIcon";
            this.bttSelectIcon.UseVisualStyleBackColor = true;
            this.bttSelectIcon.Click += new System.EventHandler(this.bttSelectIcon_Click);
            // 
            // bttNewProfile
            // 
            resources.ApplyResources(this.bttNewProfile, "bttNewProfile");
            this.bttNewProfile.ImageList = this.ilsButtons;
            this.bttNewProfile.Name = "bttNewProfile";
            this.toolTip1.SetToolTip(this.bttNewProfile, resources.GetString("bttNewProfile.ToolTip"));
            this.bttNewProfile.UseVisualStyleBackColor = true;
            this.bttNewProfile.Click += new System.EventHandler(this.bttNewProfile_Click);
            // 
            // bttDeleteProfile
            // 
            resources.ApplyResources(this.bttDeleteProfile, "bttDeleteProfile");
            this.bttDeleteProfile.ImageList = this.ilsButtons;
            this.bttDeleteProfile.Name = "bttDeleteProfile";
            this.bttDeleteProfile.UseVisualStyleBackColor = true;
            this.bttDeleteProfile.Click += new System.EventHandler(this.bttDeleteProfile_Click);
            // 
            // tbxArchive
            // 
            resources.ApplyResources(this.tbxArchive, "tbxArchive");
            this.tbxArchive.Name = "tbxArchive";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbxProfile
            // 
            this.cbxProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProfile.FormattingEnabled = true;
            resources.ApplyResources(this.cbxProfile, "cbxProfile");
            this.cbxProfile.Name = "cbxProfile";
            this.cbxProfile.SelectedIndexChanged += new System.EventHandler(this.cbxProfile_SelectedIndexChanged);
            // 
            // lblProfile
            // 
            resources.ApplyResources(this.lblProfile, "lblProfile");
            this.lblProfile.Name = "lblProfile";
            // 
            // tbxURL
            // 
            resources.ApplyResources(this.tbxURL, "tbxURL");
            this.tbxURL.Name = "tbxURL";
            this.tbxURL.TextChanged += new System.EventHandler(this.tbxURL_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tpgSupport
            // 
            this.tpgSupport.Controls.Add(this.llbSupport);
            this.tpgSupport.Controls.Add(this.llbNetviewer);
            this.tpgSupport.Controls.Add(this.llbFAQ);
            this.tpgSupport.Controls.Add(this.llbEmail);
            this.tpgSupport.Controls.Add(this.llbSolvivia);
            resources.ApplyResources(this.tpgSupport, "tpgSupport");
            this.tpgSupport.Name = "tpgSupport";
            this.tpgSupport.UseVisualStyleBackColor = true;
            // 
            // llbSupport
            // 
            resources.ApplyResources(this.llbSupport, "llbSupport");
            this.llbSupport.Name = "llbSupport";
            this.llbSupport.TabStop = true;
            this.llbSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbSolvivia_LinkClicked);
            // 
            // llbNetviewer
            // 
            resources.ApplyResources(this.llbNetviewer, "llbNetviewer");
            this.llbNetviewer.Name = "llbNetviewer";
            this.llbNetviewer.TabStop = true;
            this.llbNetviewer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbSolvivia_LinkClicked);
            // 
            // llbFAQ
            // 
            resources.ApplyResources(this.llbFAQ, "llbFAQ");
            this.llbFAQ.Name = "llbFAQ";
            this.llbFAQ.TabStop = true;
            this.llbFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbSolvivia_LinkClicked);
            // 
            // llbEmail
            // 
            resources.ApplyResources(this.llbEmail, "llbEmail");
            this.llbEmail.Name = "llbEmail";
            this.llbEmail.TabStop = true;
            this.llbEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbSolvivia_LinkClicked);
            // 
            // llbSolvivia
            // 
            resources.ApplyResources(this.llbSolvivia, "llbSolvivia");
            this.llbSolvivia.Name = "llbSolvivia";
            this.llbSolvivia.TabStop = true;
            this.llbSolvivia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbSolvivia_LinkClicked);
            // 
            // tpgInfo
            // 
            this.tpgInfo.BackColor = System.Drawing.Color.White;
            this.tpgInfo.Controls.Add(this.labVersion);
            this.tpgInfo.Controls.Add(this.labCopyright);
            this.tpgInfo.Controls.Add(this.labProductName);
            this.tpgInfo.Controls.Add(this.pbo);
            resources.ApplyResources(this.tpgInfo, "tpgInfo");
            this.tpgInfo.Name = "tpgInfo";
            this.tpgInfo.UseVisualStyleBackColor = true;
            // 
            // labVersion
            // 
            this.labVersion.BackColor = System.Drawing.Color.White;
            this.labVersion.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labVersion, "labVersion");
            this.labVersion.Name = "labVersion";
            // 
            // labCopyright
            // 
            this.labCopyright.BackColor = System.Drawing.Color.White;
            this.labCopyright.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labCopyright, "labCopyright");
            this.labCopyright.Name = "labCopyright";
            // 
            // labProductName
            // 
            this.labProductName.BackColor = System.Drawing.Color.White;
            this.labProductName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labProductName, "labProductName");
            this.labProductName.Name = "labProductName";
            // 
            // pbo
            // 
            resources.ApplyResources(this.pbo, "pbo");
            this.pbo.Name = "pbo";
            this.pbo.TabStop = false;
            // 
            // ofd
            // 
            resources.ApplyResources(this.ofd, "ofd");
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // FOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcnOptions);
            this.Controls.Add(this.bttForAll);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.bttOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FOptions";
            this.Load += new System.EventHandler(this.FOptions_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOptions_FormClosing);
            this.tcnOptions.ResumeLayout(false);
            this.tpgUser.ResumeLayout(false);
            this.tpgUser.PerformLayout();
            this.tpgArchive.ResumeLayout(false);
            this.tpgArchive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).EndInit();
            this.tpgSupport.ResumeLayout(false);
            this.tpgSupport.PerformLayout();
            this.tpgInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
