/*
 * Lets the user edit one ProfileMapping, which says where a value comes from (a file or Outlook),
 * which PC field supplies it, which remote index field receives it, and an optional date/time
 * format. Mapping must be set before the form loads, because Load copies its values into the
 * controls and Ok writes the edited values back into the same object. The field list is rebuilt
 * from special strings plus either Outlook strings or the shell detail columns of the chosen file.
 * The first dropdown of the index combo logs on over HTTP with the public credential fields and
 * fills dict_iSeriesTypes from an XML index list; picking an entry sets the type label and shows
 * the format controls.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Net;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Solvivia.DirectArchive
{
    /// <summary>
    /// Description of FMapping.
    /// </summary>
    public partial class FMapping : Form
    {
        /// <summary>
        /// Static, so the last chosen file is shared by every instance of this form and is shown
        /// again the next time the dialog opens in the same process.
        /// </summary>
        static private string sFilename="";
        /// <summary>
        /// The caller keeps a reference to this object and sees the edits that Ok makes to it; it
        /// is dereferenced in Load, so it must not be null by then.
        /// </summary>
        ProfileMapping m_mapping ;
        /// <summary>
        /// These four values are set by the caller and read only by getiSeriesIndexandType; of the
        /// URL, only the scheme and authority are used.
        /// </summary>
        public String iSeriesArchive;
        public String iSeriesURL;
        public String iSeriesUser;
        public String iSeriesPassword;
        /// <summary>
        /// Keyed by the index name the server returns, so a repeated name keeps only its last
        /// entry.
        /// </summary>
        Dictionary<string,iSeriesTypes> dict_iSeriesTypes = new Dictionary<string,iSeriesTypes>();

        public FMapping()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }
        public ProfileMapping Mapping  
        { 
            get {return m_mapping;} 
            set {m_mapping = value;} 
        }

        void FMapping_Load(object sender, EventArgs e)
        {
            // dictTypes is static and Load runs for every new form, so it is cleared first; adding
            // an existing key again would throw.
            iSeriesTypes.dictTypes.Clear();
            //EntryTypes
            iSeriesTypes.dictTypes.Add("A","Zeichenkette");
            iSeriesTypes.dictTypes.Add("N", "Zahl");
            iSeriesTypes.dictTypes.Add("D", "Datum");
            iSeriesTypes.dictTypes.Add("T", "Zeit");
            iSeriesTypes.dictTypes.Add("4", "Zeit-Kurz");
            iSeriesTypes.dictTypes.Add("L", "Logisch");

            // Any type other than TYPE_FILE selects the Outlook button.
            if (m_mapping.Type == ProfileMapping.MappingType.TYPE_FILE) radioFile.Checked = true;
            else radioOutlook.Checked = true;
            txtPCField.Text = m_mapping.PCField;
            cbxISeriesFeld.Text=m_mapping.iSeriesField ;
            lblFileName.Text = sFilename;
            cbxTypPC.Text = m_mapping.fldTransformer ;
            lblTyp.Text = m_mapping.iSeriesFieldType; 
            // The chained assignment gives all five format controls the same visibility, true only
            // when the stored type needs a transform.
            groupPCFormat.Visible=lblTypPC.Visible=cbxTypPC.Visible=butTest.Visible=llbFormatRules.Visible = iSeriesTypes.fieldNeedsTransform(m_mapping.iSeriesFieldType);
            // With AutoValidate disabled, leaving a control does not fire its Validating handler;
            // validation runs only when Ok calls ValidateChildren.
            AutoValidate = AutoValidate.Disable;
            // Runs after the file label holds sFilename, so the list reflects the restored file.
            enableandAddOutlookFields();
        }

        void bttSelectFile_Click(object sender, EventArgs e)
        {
            // If the label text is not a usable path, the exception is ignored and the dialog
            // opens with its current settings.
            try
            {
                ofd.InitialDirectory = Path.GetDirectoryName(lblFileName.Text);
                ofd.FileName = Path.GetFileName(lblFileName.Text);
            }
            catch
            {
            }            
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                lblFileName.Text = ofd.FileName ;
                sFilename= ofd.FileName;
                // Rebuilds the list so that it shows the new file's detail columns.
                enableandAddOutlookFields();
            }
        }

        /// <summary>
        /// Calls the Windows Shell NameSpace method late-bound for the file's folder. The first
        /// loop reads the header name of each column index with a null item, and the second reads
        /// the file's value for the same index. Only columns with a non-empty header become rows of
        /// name and value. Rows are appended, so the caller clears the list first.
        /// </summary>
        private void LoadFieldsFromFile()
        {
            Type shellAppType = typeof(Shell32.ShellClass);
            object shell = Activator.CreateInstance(shellAppType);
            string Folder = System.IO.Path.GetDirectoryName(this.lblFileName.Text);
            Shell32.Folder folder = (Shell32.Folder)shellAppType.InvokeMember("NameSpace",
                System.Reflection.BindingFlags.InvokeMethod, null, shell, new object[] { Folder });
            Shell32.FolderItem folderItem = folder.ParseName(System.IO.Path.GetFileName(this.lblFileName.Text));
            string[] headers = new string[32767];
            for (int i = 0; i < 32767; i++)
            {
                headers[i] = folder.GetDetailsOf(null, i).Trim();
            }
            for (int i = 0; i < 32767; i++)
            {
                string value = folder.GetDetailsOf(folderItem, i).Trim();
                if (headers[i] != "")
                {
                    var item = listViewFields.Items.Add(headers[i]);
                    item.SubItems.Add(value);
                }
            }
        }

        void btnOk_Click(object sender, EventArgs e)
        {
           // If any Validating handler sets Cancel, the dialog stays open and the mapping is left
           // unchanged.
           if (!ValidateChildren(ValidationConstraints.Enabled)) return;
           m_mapping.PCField = txtPCField.Text;
            m_mapping.iSeriesField = cbxISeriesFeld.Text;
            if (radioFile.Checked) m_mapping.Type = ProfileMapping.MappingType.TYPE_FILE;
            else m_mapping.Type = ProfileMapping.MappingType.TYPE_OUTLOOK;
            // Stores the type label's text; the format string is kept only when
            // fieldNeedsTransform accepts that type and is otherwise stored as empty.
            m_mapping.iSeriesFieldType = lblTyp.Text;
            if (iSeriesTypes.fieldNeedsTransform(m_mapping.iSeriesFieldType))
                m_mapping.fldTransformer = cbxTypPC.Text;
            else
                m_mapping.fldTransformer = "";
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        void listViewFields_DoubleClick(object sender, EventArgs e)
        {
            // Copies only the name column of the clicked row into the PC field.
            txtPCField.Text = listViewFields.SelectedItems[0].Text;
        }

        void txtPCField_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Whitespace-only input counts as empty: it shows the error icon and blocks Ok.
            if (txtPCField.Text.Trim() == "")
            {
                errorProvider1.SetError(txtPCField, "Bitte einen Wert eingeben!");
                e.Cancel = true;
            }
        }

        void cbxISeriesFeld_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (cbxISeriesFeld.Text.Trim() == "")
            {
                errorProvider1.SetError(cbxISeriesFeld, "Bitte einen Wert eingeben!");
                e.Cancel = true;
            }
        }

        void radioFile_CheckedChanged(object sender, EventArgs e)
        {
           enableandAddOutlookFields();
        }

        void enableandAddOutlookFields()
        {
            // In Outlook mode the file button is disabled; in file mode the file's columns are
            // added only when a file name is set.
            var enableaddOutlook = !(radioFile.Checked);
            bttSelectFile.Enabled = !enableaddOutlook;
            listViewFields.Items.Clear();

            foreach (string s in ProfileMapping.m_mappingSpecialStrings.Values)
            {
                listViewFields.Items.Add(s);
            }
            if (enableaddOutlook)
            {
                foreach (string s in ProfileMapping.m_mappingoutlookStrings.Values)
                {
                    listViewFields.Items.Add(s);
                }
            }
            else
                if (lblFileName.Text != "")
                    LoadFieldsFromFile();
        }

        void button1_Click_1(object sender, EventArgs e)
        {
            getiSeriesIndexandType();
        }

        /// <summary>
        /// Makes two HTTP GET requests. The logon request sends the escaped credentials and reads
        /// up to 10000 bytes, decoded with the system default code page. The second request passes
        /// the session id and the archive and reads the whole body as the index XML. Any error is
        /// shown in a message box rather than thrown.
        /// </summary>
        void getiSeriesIndexandType()
        {
            string SESS = String.Empty;
            try
            {
                //first login with user and password and gether sess number
                if (iSeriesUser.Length == 0 || iSeriesPassword.Length == 0 || iSeriesURL.Length == 0)
                {
                    MessageBox.Show("URL, Benutzer und Kennwort muessen eingetragen werden bevor sie die Typen von der iSeries herunterladen!", "Fehlende Angaben", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A malformed URL throws here and ends in the outer catch.
                var url = new Uri(iSeriesURL);
                var logonurl = string.Format("{0}://{1}/cgi-bin/dwlogon.pgm?user={2}&password={3}&LOGON=LOGON&MODE=1", url.Scheme, url.Authority, Uri.EscapeDataString(iSeriesUser), Uri.EscapeDataString(iSeriesPassword));
                var requestlogon = WebRequest.Create(logonurl);
                using (WebResponse response = requestlogon.GetResponse())
                {
                    using (BinaryReader reader = new BinaryReader(response.GetResponseStream()))
                    {
                        // read the static html
                        Byte[] lb_Buffer = reader.ReadBytes(10000);
                        SESS = System.Text.Encoding.Default.GetString(lb_Buffer);
                        // Since '.' does not match a newline, the message shown is the text after
                        // ERROR= up to the end of its line.
                        if (Regex.IsMatch(SESS, @"(?i)(?<=ERROR=).+"))
                        {
                            Match matchmessage = Regex.Match(SESS, @"(?i)(?<=ERROR=).+");
                            MessageBox.Show(matchmessage.Groups[0].Value, "Fehler beim Laden der Typen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Takes exactly the 24 characters after SESS=; if fewer follow or the
                        // marker is missing, the match is empty and SESS becomes an empty string.
                        Match match = Regex.Match(SESS, @"(?i)(?<=SESS=).{24}");
                        SESS = match.Groups[0].Value;
                    }
                }

                //get index informations for the table
                String index = "";
                var getindexurl = string.Format("{0}://{1}/cgi-bin/dwcgi.pgm?PGM=DAARCFIL&APP=DIRARC&SESSID={2}&COMMAND=GETINDEX&Archive={3}", url.Scheme, url.Authority, SESS, iSeriesArchive);
                var request = WebRequest.Create(getindexurl);
                using (WebResponse response = request.GetResponse())
                {
                    using (BinaryReader reader = new BinaryReader(response.GetResponseStream()))
                    {
                        // read the static html
                        MemoryStream ms = new MemoryStream();
                        reader.BaseStream.CopyTo(ms);
                        Byte[] lb_Buffer = ms.ToArray();
                        index = System.Text.Encoding.Default.GetString(lb_Buffer);
                    }
                }

                // parse the xmllist and write it to the collection iSeriesTypes 
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, no external resources referenced by the document are
                    // fetched while parsing.
                    doc.XmlResolver = null;
                    doc.LoadXml(index);

                    // Expects a root indexlist with idx children, each holding n (name) and t
                    // (type code). A missing node raises NullReferenceException, caught below, and
                    // entries added before it stay in the dictionary.
                    XmlNode indexnodes = doc.SelectSingleNode("indexlist");
                    XmlNodeList indexlist = indexnodes.SelectNodes("idx");

                    foreach (XmlNode node in indexlist)
                    {
                        var iSeries = new iSeriesTypes();
                        iSeries.name = node.SelectSingleNode("n").InnerText.Trim();
                        iSeries.type = node.SelectSingleNode("t").InnerText.Trim();
                        dict_iSeriesTypes[iSeries.name] = iSeries;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception beim Laden der Indexfelder:" + ex.ToString());
            }
        }

        void cbxISeriesFeld_DropDown(object sender, EventArgs e)
        {
            //read iSeries name and type

            if (cbxISeriesFeld.Items.Count == 0)
            {
                getiSeriesIndexandType();
                foreach (iSeriesTypes x in dict_iSeriesTypes.Values)
                    cbxISeriesFeld.Items.Add(x.name);
            }
        }

        void lblTyp_Click(object sender, EventArgs e)
        {

        }

        void cbxISeriesFeld_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        void cbxISeriesFeld_SelectedValueChanged(object sender, EventArgs e)
        {
            // Acts only on names fetched from the server; the label gets the display name for the
            // type code, and a code not registered in Load raises KeyNotFoundException.
            if (dict_iSeriesTypes.ContainsKey(cbxISeriesFeld.Text))
            {
                var iSeriesType = dict_iSeriesTypes[cbxISeriesFeld.Text];
                lblTyp.Text = iSeriesTypes.dictTypes[iSeriesType.type];
                groupPCFormat.Visible=lblTypPC.Visible=cbxTypPC.Visible=butTest.Visible=llbFormatRules.Visible = iSeriesTypes.fieldNeedsTransform(iSeriesType.type);
            }
        }

        void lblFormatPC_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Formats the current time with the typed pattern under the invariant culture, so "HH:mm"
        /// at half past two in the afternoon shows 14:30; an invalid pattern raises
        /// FormatException, which is shown.
        /// </summary>
        void butTest_Click(object sender, EventArgs e)
        {
            DateTime d = DateTime.Now;
            try
            {
                string s = d.ToString(cbxTypPC.Text , System.Globalization.CultureInfo.InvariantCulture);
                MessageBox.Show(s);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message, "Fehler im Format", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Determine which link was clicked within the LinkLabel.
            e.Link.Visited = true;
            // Display the appropriate link based on the value of the  
            // LinkData property of the Link object.
            System.Diagnostics.Process.Start(e.Link.LinkData as string);
        }

        void llbFormatRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited and opens the format reference with the system's default
            // handler.
            e.Link.Visited = true;

            System.Diagnostics.Process.Start("http://www.csharp-examples.net/string-format-datetime/");
        }

        void lblTypPC_Click(object sender, EventArgs e)
        {

        }
    }
}
